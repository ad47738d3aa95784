/*
 * Checks the car selection scene. Each test loads the scene itself and clicks buttons by name
 * through Scenes.clicks. It then reads the labels, sprites, rotations and the static
 * CurrentSettings, LoadingScene and Host fields the scene writes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CarSelectionTests : SceneTest
{
    [Fact]
    public void FirstCarShowsAndSpinsAndSelectLoadsTheTrack()
    {
        Host.Load("CarSelection");
        Frames(2);
        Assert.True(PersistentObject.instance != null);
        Assert.Equal("Rally", Find<UILabel>("Title").text);
        Assert.Equal("Four-wheel drive for gravel.", Find<UILabel>("Description").text);
        Assert.Equal(0.9f, Find<UISlider>("Accel").value);
        Assert.Equal("500px-Mitsubishi_logo.svg", Find<UISprite>("Logo").spriteName);
        // Two frames give 1 degree here, and one frame gives 0.5 in the next test, so the spin
        // grows by 0.5 degrees a frame; the third argument compares to three decimals.
        Assert.Equal(1f, GameObject.Find("Rally").transform.rotation.eulerAngles.y, 3);
        Scenes.clicks["Next"]();
        Scenes.clicks["Select"]();
        Host.Frame();
        // Next moved off the first car before Select, so the stored index is 1.
        Assert.Equal(1, CurrentSettings.vehicleSelected);
        Assert.Equal("Track", LoadingScene.levelToLoad);
        Assert.Equal("LoadingScene", Host.level);
    }

    [Fact]
    public void NextAndPreviousWrapAndTheNewCarKeepsTheSpin()
    {
        Host.Load("CarSelection");
        Host.Frame();
        Scenes.clicks["Next"]();
        Assert.Equal(0.5f, GameObject.Find("Coupe").transform.rotation.eulerAngles.y, 3);
        // The car shown before Next can no longer be found by name.
        Assert.True(GameObject.Find("Rally") == null);
        // A second Next returns from Coupe to Rally, and Previous goes from Rally back to Coupe,
        // so the list wraps both ways.
        Scenes.clicks["Next"]();
        Host.Frame();
        Assert.Equal("Rally", Find<UILabel>("Title").text);
        Scenes.clicks["Previous"]();
        Host.Frame();
        Assert.Equal("Coupe", Find<UILabel>("Title").text);
        Assert.Equal("Nissan+Logo+2", Find<UISprite>("Logo").spriteName);
    }

    [Fact]
    public void MusicSpawnsOnlyWhileNoPersistentObjectExistsAndEscapeQuits()
    {
        Host.Load("CarSelection");
        Host.Frame();
        Host.Load("CarSelection");
        Host.Frame();
        // The second load leaves exactly one PersistentObject.
        Assert.Single(Object.FindObjectsOfType<PersistentObject>());
        Assert.False(Host.quit);
        Host.Press(KeyCode.Escape);
        Host.Frame();
        Assert.True(Host.quit);
    }

    [Theory]
    [InlineData(2, "StandardCamera UI")]
    [InlineData(3, "HeadsetRig")]
    [InlineData(4, "StereoscopicRig")]
    [InlineData(5, "")]
    public void SelectionCameraTurnsOnWhatTheModeShows(int mode, string shown)
    {
        CurrentSettings.controlMode = mode;
        Host.Load("CarSelection");
        Host.Frame();
        string[] rigs = { "StandardCamera", "UI", "HeadsetRig", "StereoscopicRig" };
        // string.Join lists the active rigs in array order, so mode 2 turns on both StandardCamera
        // and UI, and mode 5 gives the empty string.
        Assert.Equal(shown, string.Join(" ", rigs.Where(name => GameObject.Find(name).activeSelf)));
    }

    [Fact]
    public void PaintTakesTheNextColourAndWrapsToTheFirst()
    {
        Host.Load("CarSelection");
        // The material is fetched once before any click, so the clicks must recolour that same
        // material.
        Material material = Find<ColorPicker>("Paint").material;
        Scenes.clicks["Paint"]();
        Assert.Equal(Color.green, material.color);
        Scenes.clicks["Paint"]();
        Scenes.clicks["Paint"]();
        // Three clicks bring back red, so this cycle has three colours.
        Assert.Equal(Color.red, material.color);
    }

    [Fact]
    public void DisplayTurnsSpeedDegreesAboutYEachFrame()
    {
        AutoRotate display = new GameObject("Display").AddComponent<AutoRotate>();
        display.speed = 2;
        Frames(3);
        // Speed 2 for three frames gives 6 degrees, so speed counts degrees per frame.
        Assert.Equal(6f, display.transform.rotation.eulerAngles.y, 3);
    }
}
