/*
 * Drives the flight scene with the default bindings. The constructor loads it and keeps its
 * AircraftInputManager, and each test presses keys or sets axes on Host. The asserts then read
 * what the parts' ManualInputController objects were given.
 */
using UnityEngine;
using Xunit;

// The default bindings: nothing is saved.
public class FlightTests : SceneTest
{
    readonly AircraftInputManager aircraft;

    /// <summary>
    /// xUnit makes a new instance per test, and the SceneTest constructor runs first, so each test
    /// gets a reset host and its own load.
    /// </summary>
    public FlightTests()
    {
        Host.Load("FS");
        Host.Frame();
        aircraft = Find<AircraftInputManager>("Aircraft");
    }

    /// <summary>
    /// Both engines and the throttle stick must carry the same value; the array is rebuilt on each
    /// read.
    /// </summary>
    ManualInputController[] Throttles => new[] { aircraft.rengine.ThrottleController, aircraft.lengine.ThrottleController, aircraft.throttleStick.Controller };

    [Fact]
    public void ThrottleRampsHalfASecondWithinZeroToOne()
    {
        Host.Press(KeyCode.JoystickButton14);
        // Sixty frames raise the throttle by 0.5, so the 150 frames in all would reach 1.25, and
        // the value is held at 1.
        Frames(60);
        Assert.All(Throttles, c => Assert.Equal(0.5f, c.ManualInput, 3));
        Frames(90);
        Assert.Equal(1f, aircraft.throttle);
        Host.Release(KeyCode.JoystickButton14);
        Host.Press(KeyCode.JoystickButton3);
        // Another 150 frames on button 3 would end 0.25 below zero, so the throttle stops at 0.
        Frames(150);
        Assert.Equal(0f, aircraft.throttle);
        Assert.All(Throttles, c => Assert.Equal(0f, c.ManualInput));
    }

    [Fact]
    public void GearOnReleaseBrakesWhileHeldIgnitionAndLightToggle()
    {
        Host.Press(KeyCode.JoystickButton1);
        Host.Frame();
        // The gear input is sent on release, not on press.
        Assert.False(aircraft.landingGearController.LandingGearController.ManualInputButtonPressed);
        Host.Release(KeyCode.JoystickButton1);
        Host.Frame();
        Assert.True(aircraft.landingGearController.LandingGearController.ManualInputButtonPressed);
        Host.Press(KeyCode.JoystickButton2);
        Frames(2);
        Assert.True(aircraft.rightWheel.Controller.ManualInputButtonPressed && aircraft.leftWheel.Controller.ManualInputButtonPressed);
        Host.Release(KeyCode.JoystickButton2);
        Host.Frame();
        Assert.False(aircraft.rightWheel.Controller.ManualInputButtonPressed || aircraft.leftWheel.Controller.ManualInputButtonPressed);
        // The right engine's start flag already reads true before button 0 is used, and one tap
        // clears it on both engines.
        Assert.True(aircraft.rengine.EngineStartController.ManualInputButtonPressed);
        Tap(KeyCode.JoystickButton0);
        Assert.False(aircraft.rengine.EngineStartController.ManualInputButtonPressed || aircraft.lengine.EngineStartController.ManualInputButtonPressed);
        Tap(KeyCode.JoystickButton13);
        Assert.False(aircraft.toggleLightController.light.enabled);
    }

    [Fact]
    public void RestartLoadsTheFlightAgain()
    {
        Tap(KeyCode.JoystickButton6);
        Host.Frame();
        // NotSame compares references, so a different manager shows the scene was loaded again.
        Assert.NotSame(aircraft, Find<AircraftInputManager>("Aircraft"));
    }

    [Fact]
    public void YawWithLeftWinningAndThePitchAndRollAxesReachTheControls()
    {
        ManualInputController[] yaw = { aircraft.controlSurface.Controller, aircraft.leftRudderPedal.Controller, aircraft.rightRudderPedal.Controller, aircraft.nosewheel.Controller };
        Host.Press(KeyCode.RightAlt);
        Host.Frame();
        Assert.All(yaw, c => Assert.Equal(1f, c.ManualInput));
        // Right Alt is still held, so with both Alts down the left direction wins and all four yaw
        // controls read -1.
        Host.Press(KeyCode.LeftAlt);
        Host.SetAxis("Pitch", 0.5f);
        Host.SetAxis("Roll", -0.25f);
        Host.Frame();
        Assert.All(yaw, c => Assert.Equal(-1f, c.ManualInput));
        // Both axis values lie inside -1 to 1, so the clamp passes them unchanged to the mirrored
        // surfaces and both yokes.
        Assert.All(new[] { aircraft.stabilator.Controller, aircraft.stabilatorMirror.Controller, aircraft.leftYoke.PitchController, aircraft.rightYoke.PitchController },
            c => Assert.Equal(0.5f, c.ManualInput));
        Assert.All(new[] { aircraft.wingOuter.Controller, aircraft.wingOuterMirror.Controller, aircraft.leftYoke.RollController, aircraft.rightYoke.RollController },
            c => Assert.Equal(-0.25f, c.ManualInput));
    }
}
