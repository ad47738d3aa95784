/*
 * Maps keyboard, joystick and iOS arcade buttons to the aircraft's cockpit controls each frame.
 * Start loads the key bindings from PlayerPrefs and presses engine start on both engines. Update
 * then turns held keys into a throttle ramp, toggles, a brake hold and three axes, and pushes each
 * value into the matching controllers of the engines, surfaces, yokes, pedals and nosewheel. Pitch
 * and roll come either from arcade direction buttons, which ramp and self-center, or from the
 * Pitch and Roll input axes, and icadeAxis chooses between them.
 */
using UnityEngine;

public class AircraftInputManager : MonoBehaviour
{
    public Engine rengine;
    public Engine lengine;
    public ThrottleStick throttleStick;
    public LandingGear landingGearController;
    public WheelBrake rightWheel;
    public WheelBrake leftWheel;
    public ToggleLight toggleLightController;
    public ControlSurface controlSurface;
    public RudderPedal leftRudderPedal;
    public RudderPedal rightRudderPedal;
    public SteerableNosewheel nosewheel;
    public Yoke leftYoke;
    public Yoke rightYoke;
    public ControlSurface wingOuterMirror;
    public ControlSurface stabilatorMirror;
    public ControlSurface wingOuter;
    public ControlSurface stabilator;
    /// <summary>
    /// True while pitch or roll is being driven by arcade buttons; while it is set, the analog axes
    /// are not read.
    /// </summary>
    public bool icadeAxis = false;

    public KeyCode throttleUp = KeyCode.JoystickButton14;
    public KeyCode throttleDown = KeyCode.JoystickButton3;
    public KeyCode landingGear = KeyCode.JoystickButton1;
    public KeyCode brake = KeyCode.JoystickButton2;
    public KeyCode ignition = KeyCode.JoystickButton0;
    public KeyCode toggleLight = KeyCode.JoystickButton13;
    public KeyCode restart = KeyCode.JoystickButton6;
    public KeyCode yawLeft = KeyCode.LeftAlt;
    public KeyCode yawRight = KeyCode.RightAlt;

    /// <summary>
    /// Throttle level kept between 0 and 1 across frames and sent to both engines and the throttle
    /// stick.
    /// </summary>
    public float throttle=0.0f;
    public float pitch;
    public float roll;

	// Use this for initialization
	void Start () 
    {
        // Each saved binding defaults to the same key as its field initializer, so an unset
        // preference keeps the default binding.
        this.throttleUp = (KeyCode)PlayerPrefs.GetInt("inputthrottleup", (int)KeyCode.JoystickButton14);
        this.throttleDown = (KeyCode)PlayerPrefs.GetInt("inputthrottledown", (int)KeyCode.JoystickButton3);
        this.landingGear = (KeyCode)PlayerPrefs.GetInt("inputlandinggear", (int)KeyCode.JoystickButton1);
        this.brake = (KeyCode)PlayerPrefs.GetInt("inputbrake", (int)KeyCode.JoystickButton2);
        this.ignition = (KeyCode)PlayerPrefs.GetInt("inputignition", (int)KeyCode.JoystickButton0);
        this.toggleLight = (KeyCode)PlayerPrefs.GetInt("inputlight", (int)KeyCode.JoystickButton13);
        this.restart = (KeyCode)PlayerPrefs.GetInt("inputrestart", (int)KeyCode.JoystickButton6);
        this.yawLeft = (KeyCode)PlayerPrefs.GetInt("inputleftyaw", (int)KeyCode.LeftAlt);
        this.yawRight = (KeyCode)PlayerPrefs.GetInt("inputrightyaw", (int)KeyCode.RightAlt);

        // This matches ignitionState starting true, so the first release of the ignition key sends
        // false to both engines.
        this.rengine.EngineStartController.SetManualInputButtonPressed(true);
        this.lengine.EngineStartController.SetManualInputButtonPressed(true);
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (Input.GetKey(throttleUp) || (arcade!=null && arcade.getButton("B")))
        {
            // Ramps at 0.5 per second, so going from 0 to full throttle takes 2 seconds of
            // holding; values are only sent on frames where a throttle key is held.
            throttle += Time.deltaTime*0.5f;
            if (throttle > 1.0f) throttle = 1.0f;
            this.rengine.ThrottleController.SetManualInputMinusOneToOne(throttle );
            this.lengine.ThrottleController.SetManualInputMinusOneToOne(throttle);
            this.throttleStick.Controller.SetManualInputMinusOneToOne(throttle);
        }
        if (Input.GetKey(throttleDown) || (arcade != null && arcade.getButton("A")))
        {
            throttle -= Time.deltaTime*0.5f;
            if (throttle < 0.0f) throttle = 0.0f;
            this.rengine.ThrottleController.SetManualInputMinusOneToOne(throttle);
            this.lengine.ThrottleController.SetManualInputMinusOneToOne(throttle);
            this.throttleStick.Controller.SetManualInputMinusOneToOne(throttle);
        }
        // The gear toggles on release rather than while held, so one press flips it exactly once;
        // landingGearState starts false.
        if (Input.GetKeyUp(landingGear) || (arcade != null && arcade.getButtonUp("E")))
        {
            landingGearState = !landingGearState;
            this.landingGearController.LandingGearController.SetManualInputButtonPressed(landingGearState);
        }

        // The brakes stay applied on both wheels from key down until key up.
        if (Input.GetKeyDown(brake) || (arcade != null && arcade.getButtonDown("F")))
        {
            rightWheel.Controller.SetManualInputButtonPressed(true);
            leftWheel.Controller.SetManualInputButtonPressed(true);
        }
        if (Input.GetKeyUp(brake) || (arcade != null && arcade.getButtonUp("F")))
        {
            rightWheel.Controller.SetManualInputButtonPressed(false);
            leftWheel.Controller.SetManualInputButtonPressed(false);
        }
        // Ignition has no arcade button, only the bound key.
        if (Input.GetKeyUp(ignition))
        {
            ignitionState = !ignitionState;
            this.rengine.EngineStartController.SetManualInputButtonPressed(ignitionState);
            this.lengine.EngineStartController.SetManualInputButtonPressed(ignitionState);
        }
        if (Input.GetKeyUp(toggleLight) || (arcade!=null && arcade.getButtonUp("D")))
        {
            toggleLightController.toggleLight();
        }
        if (Input.GetKeyUp(restart) || (arcade != null && arcade.getButtonUp("C")))
        {
            toggleLightController.restart();
        }

        // Yaw is recomputed every frame and snaps back to 0 when neither key is held; if both are
        // held, the left check runs last and wins with -1.
        float yaw = 0.0f;  
        if (Input.GetKey(this.yawRight) || (arcade != null && arcade.getButton("H")))
        {
            yaw = 1.0f;
        }
        if (Input.GetKey(this.yawLeft) || (arcade != null && arcade.getButton("G")))
        {
            yaw = -1.0f;
        }
        this.controlSurface.Controller.SetManualInputMinusOneToOne(yaw);
        this.leftRudderPedal.Controller.SetManualInputMinusOneToOne(yaw);
        this.rightRudderPedal.Controller.SetManualInputMinusOneToOne(yaw);
        this.nosewheel.Controller.SetManualInputMinusOneToOne(yaw);

        if (arcade != null)
        {
            // Control is handed back to the analog axes only once both values have decayed to
            // exactly 0, judged on the previous frame's values.
            if (roll == 0.0f && pitch == 0.0f)
            {
                icadeAxis = false;
            }

            // Holding a direction moves the value at 1 per second up to ±1, and releasing returns
            // it to 0 at 2 per second. For example, roll held for 0.6 s reaches -0.6 and recenters
            // in 0.3 s.
            if (arcade.getButton("LEFT"))
            {
                roll -= Time.deltaTime;
                icadeAxis = true;
                if (roll < -1.0f) roll = -1.0f;
            }
            else if (roll < 0.0f)
            {
                roll += Time.deltaTime * 2.0f;
                if (roll > 0.0f) roll = 0.0f;
            }

            if (arcade.getButton("RIGHT"))
            {
                roll += Time.deltaTime;
                icadeAxis = true;
                if (roll > 1.0f) roll = 1.0f;
            }
            else if (roll > 0.0f)
            {
                roll -= Time.deltaTime * 2.0f;
                if (roll < 0.0f) roll = 0.0f;
            }
            if (arcade.getButton("UP"))
            {
                pitch += Time.deltaTime;
                icadeAxis = true;
                if (pitch > 1.0f) pitch = 1.0f;
            }
            else if (pitch > 0.0f)
            {
                pitch -= Time.deltaTime * 2.0f;
                if (pitch < 0.0f) pitch = 0.0f;
            }

            if (arcade.getButton("DOWN"))
            {
                pitch -= Time.deltaTime;
                icadeAxis = true;
                if (pitch < -1.0f) pitch = -1.0f;
            }
            else if (pitch < 0.0f)
            {
                pitch += Time.deltaTime * 2.0f;
                if (pitch > 0.0f) pitch = 0.0f;
            }
        }
        // Input.GetAxis returns values in -1..1, which overwrite the arcade-ramped values.
        if (!icadeAxis)
        {
            pitch = Input.GetAxis("Pitch");
            roll = Input.GetAxis("Roll");
        }

        // Pitch drives the stabilator and its mirror as well as the pitch of both yokes, so the
        // cockpit yokes follow the surfaces.
        this.stabilator.Controller.SetManualInputMinusOneToOne(pitch);
        this.stabilatorMirror.Controller.SetManualInputMinusOneToOne(pitch);
        this.leftYoke.PitchController.SetManualInputMinusOneToOne(pitch);
        this.rightYoke.PitchController.SetManualInputMinusOneToOne(pitch);

        this.wingOuter.Controller.SetManualInputMinusOneToOne(roll);
        this.wingOuterMirror.Controller.SetManualInputMinusOneToOne(roll);
        this.leftYoke.RollController.SetManualInputMinusOneToOne(roll);
        this.rightYoke.RollController.SetManualInputMinusOneToOne(roll);
	}

    /// <summary>
    /// State of the toggled controls, flipped on key release in Update.
    /// </summary>
    bool landingGearState = false;
    bool ignitionState = true;
    public iOSArcade arcade;
}
