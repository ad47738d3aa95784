/*
 * Checks the controls scene. Clicking an action's button captures the next key, and Bind saves the
 * bindings in PlayerPrefs under "input" plus the action name before loading nextscene.
 */
using UnityEngine;
using Xunit;

public class KeyBindingTests : SceneTest
{
    public KeyBindingTests()
    {
        // This is stored before the load, so the light label shows this key while brake keeps its
        // default.
        PlayerPrefs.SetInt("inputlight", (int)KeyCode.LeftAlt);
        Host.Load("Controls");
        Host.Frame();
    }

    [Fact]
    public void PressedKeyIsCapturedAndBindSavesItForTheFlight()
    {
        Assert.Equal("LeftAlt", Find<UILabel>("light").text);
        Assert.Equal("JoystickButton2", Find<UILabel>("brake").text);
        Scenes.clicks["brake"]();
        // The button stays disabled while waiting for a key and is enabled again once one is
        // captured.
        Assert.False(Find<UIButton>("brake").enabled);
        Tap(KeyCode.UpArrow);
        Assert.Equal("UpArrow", Find<UILabel>("brake").text);
        Assert.True(Find<UIButton>("brake").enabled);
        Scenes.clicks["Bind"]();
        Host.Frame();
        Assert.Equal("FS", Host.level);
        Assert.Equal((int)KeyCode.UpArrow, PlayerPrefs.GetInt("inputbrake", 0));
        Host.Press(KeyCode.UpArrow);
        Host.Frame();
        Assert.True(Find<WheelBrake>("LeftWheel").Controller.ManualInputButtonPressed);
    }

    [Fact]
    public void CharacterOnlyEventIsSkippedAndEscapeCancelsWithoutBinding()
    {
        Scenes.clicks["brake"]();
        // KeyCode.None is the character-only event; it is skipped and capture goes on.
        Tap(KeyCode.None);
        Assert.Equal("JoystickButton2", Find<UILabel>("brake").text);
        Tap(KeyCode.Escape);
        Assert.True(Find<UIButtonKeys>("brake").enabled);
        Tap(KeyCode.UpArrow);
        Assert.Equal("JoystickButton2", Find<UILabel>("brake").text);
    }

    [Fact]
    public void BindWithoutNextSceneSavesAndStays()
    {
        Find<Bind>("Bind").nextscene = null;
        Scenes.clicks["Bind"]();
        Host.Frame();
        Assert.Equal("Controls", Host.level);
        // Right Alt was never picked here, so unchanged defaults are saved too.
        Assert.Equal((int)KeyCode.RightAlt, PlayerPrefs.GetInt("inputrightyaw", 0));
    }
}
