// Stand-in for the UnityFS flight toolkit: the aircraft's parts keep the manual input they are given, so a run can
// read what reached them; nothing is flown.
using System;
using UnityEngine;

public class ManualInputController
{
    public float ManualInput { get; private set; }
    public bool ManualInputButtonPressed { get; private set; }
    public void SetManualInputMinusOneToOne(float value) { ManualInput = Math.Clamp(value, -1f, 1f); }
    public void SetManualInputButtonPressed(bool pressed) { ManualInputButtonPressed = pressed; }
}

public class Engine : MonoBehaviour
{
    public ManualInputController ThrottleController = new ManualInputController();
    public ManualInputController EngineStartController = new ManualInputController();
}

public class Yoke : MonoBehaviour
{
    public ManualInputController PitchController = new ManualInputController();
    public ManualInputController RollController = new ManualInputController();
}

public class LandingGear : MonoBehaviour
{
    public ManualInputController LandingGearController = new ManualInputController();
}

public class Part : MonoBehaviour
{
    public ManualInputController Controller = new ManualInputController();
}

public class ThrottleStick : Part { }
public class WheelBrake : Part { }
public class ControlSurface : Part { }
public class RudderPedal : Part { }
public class SteerableNosewheel : Part { }
