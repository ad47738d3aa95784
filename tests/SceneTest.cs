/*
 * Base for the scene tests. The constructor resets Host and registers the scenes, and the helpers
 * find components by object name, run frames and compare within tolerance. Tests run one at a
 * time, since they share Host, CurrentSettings and PlayerPrefs.
 */
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene, with the example's scenes registered.
public abstract class SceneTest
{
    protected SceneTest()
    {
        Host.Reset();
        Scenes.Register();
    }

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Host.Frame();
    }

    // Pressed for one frame, released in the next.
    protected static void Tap(KeyCode key)
    {
        Host.Press(key);
        Host.Frame();
        Host.Release(key);
        Host.Frame();
    }

    /// <summary>
    /// Sums the absolute differences of the three components and requires under 0.001.
    /// </summary>
    protected static void Near(Vector3 expected, Vector3 actual) =>
        Assert.True(Math.Abs(expected.x - actual.x) + Math.Abs(expected.y - actual.y) + Math.Abs(expected.z - actual.z) < 1e-3, $"{expected} != {actual}");

    protected static void Near(Quaternion expected, Quaternion actual)
    {
        // Forward and up together fix a rotation, so q and -q compare equal.
        Near(expected * Vector3.forward, actual * Vector3.forward);
        Near(expected * new Vector3(0, 1, 0), actual * new Vector3(0, 1, 0));
    }
}
