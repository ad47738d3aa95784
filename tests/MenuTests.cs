/*
 * Checks that the menu's mode buttons, control-mode list and auto-shift toggle show and write the
 * static CurrentSettings fields.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void ModeButtonStoresTheModeAndBringsUpTheLoadingSceneForCarSelection()
    {
        Host.Load("Menu");
        // Button3 stores mode 3 and hands CarSelection to the loading scene instead of loading it
        // directly.
        Scenes.clicks["Button3"]();
        Host.Frame();
        Assert.Equal(3, CurrentSettings.controlMode);
        Assert.Equal("CarSelection", LoadingScene.levelToLoad);
        Assert.Equal("LoadingScene", Host.level);
    }

    // The list reports Mode0 when it starts: were that report stored, the stored mode would be lost.
    [Fact]
    public void ModeListShowsTheStoredModeAndStoresLaterPicks()
    {
        CurrentSettings.controlMode = 2;
        Host.Load("Menu");
        Host.Frame();
        UIPopupList list = Find<UIPopupList>("ControlModeList");
        Assert.Equal("Mode2", list.value);
        Assert.Equal(2, CurrentSettings.controlMode);
        // Setting the value in code is enough to store the mode, with "Mode4" giving 4.
        list.value = "Mode4";
        Assert.Equal(4, CurrentSettings.controlMode);
    }

    [Fact]
    public void AutoShiftToggleShowsTheStoredSettingAndStoresLaterClicks()
    {
        CurrentSettings.toggleAutoShift = true;
        Host.Load("Menu");
        Host.Frame();
        Assert.True(Find<UIToggle>("AutoShift").value);
        Assert.True(CurrentSettings.toggleAutoShift);
        // One click flips the stored true to false.
        Scenes.clicks["AutoShift"]();
        Assert.False(CurrentSettings.toggleAutoShift);
    }
}
