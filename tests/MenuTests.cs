using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    public MenuTests()
    {
        Host.Reset();
    }

    [Fact]
    public void ModeButtonStoresTheModeAndLoadsTheLoadingSceneForCarSelection()
    {
        ControlModeButton button = new GameObject("Button3").AddComponent<ControlModeButton>();
        button.modeIndex = 3;
        button.OnClick();
        Host.Frame();
        Assert.Equal(3, CurrentSettings.controlMode);
        Assert.Equal("CarSelection", LoadingScene.levelToLoad);
        Assert.Equal("LoadingScene", Host.level);
    }
}
