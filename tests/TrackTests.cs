/*
 * Checks the loading screen and the track's HUD and camera setup. They are driven through static
 * LoadingScene and CurrentSettings fields, set before each load or frame.
 */
using UnityEngine;
using Xunit;

public class TrackTests : SceneTest
{
    [Fact]
    public void LoadingScreenShowsALogoAndLoadsTheLevelToLoad()
    {
        LoadingScene.levelToLoad = "Track";
        Host.Load("LoadingScene");
        LoadingScene loader = Find<LoadingScene>("Loading");
        // Progress is 0 before any frame. The first frame picks a logo, and the second reaches
        // Track with progress 1.
        Assert.Equal(0f, loader.getProgress());
        Host.Frame();
        Assert.Contains(Find<UISprite>("Logo").spriteName, new[] { "500px-Mitsubishi_logo.svg", "Nissan+Logo+2" });
        Assert.Equal(0f, Find<UISlider>("Progress").value);
        Host.Frame();
        Assert.Equal("Track", Host.level);
        Assert.Equal(1f, loader.getProgress());
    }

    [Fact]
    public void HudShowsTheGearWithReverseAsRAndFollowsTheBroadcast()
    {
        Host.Load("Track");
        (CurrentSettings.currentGear, CurrentSettings.broadcast) = (-1, "Go");
        Host.Frame();
        // Gear -1 shows as R, and other gears show as their number.
        Assert.Equal("R", Find<UILabel>("GearText").text);
        Assert.Equal("Go", Find<UILabel>("BroadcastText").text);
        (CurrentSettings.currentGear, CurrentSettings.broadcast) = (3, "Lap 2");
        Host.Frame();
        Assert.Equal("3", Find<UILabel>("GearText").text);
        Assert.Equal("Lap 2", Find<UILabel>("BroadcastText").text);
    }

    [Theory]
    [InlineData(4, true)]
    [InlineData(0, false)]
    public void StereoSendsTheUiCameraThroughTheTextureToTheQuadAndNoStereoShowsTheStandardCamera(int mode, bool stereo)
    {
        CurrentSettings.controlMode = mode;
        Host.Load("Track");
        Host.Frame();
        StereoscopicCameraController view = Find<StereoscopicCameraController>("View");
        Assert.Equal(stereo, view.stereoscopicCamera.activeSelf);
        Assert.Equal(!stereo, view.standardCamera.activeSelf);
        // In stereo the UI camera renders into the view's texture, which the quad displays;
        // otherwise it has no target texture.
        Assert.Equal(stereo ? view.targetTexture : null, view.uiCamera.targetTexture);
        Assert.Equal(stereo ? view.targetTexture : null, Find<MeshRenderer>("UIQuad").material.mainTexture);
        // Stereo clears the UI camera to solid black with alpha 0; otherwise it uses the skybox
        // and alpha 1.
        Assert.Equal(stereo ? CameraClearFlags.SolidColor : CameraClearFlags.Skybox, view.uiCamera.clearFlags);
        Assert.Equal(new Color(0, 0, 0, stereo ? 0 : 1), view.uiCamera.backgroundColor);
    }
}
