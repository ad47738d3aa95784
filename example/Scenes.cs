// The host's part: builds, from the game's classes, the scenes that the code loads by name (the engine's scenes are not written).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each builder makes its objects while Host.Load has building set, so no Awake runs until the
/// whole scene is wired; Load then wakes every active object, and the first Frame runs Start.
/// </summary>
public static class Scenes
{
    // What NGUI would do for a click on a named button or toggle of the loaded scene: call the handler wired to it.
    public static readonly Dictionary<string, System.Action> clicks = new Dictionary<string, System.Action>();

    public static void Register()
    {
        // The keys are the level names given to Host.Load and Application.LoadLevel; a name
        // missing here gives an empty scene, since Load then invokes no builder.
        var scenes = new Dictionary<string, System.Action>
        {
            ["Menu"] = Menu, ["CarSelection"] = CarSelection, ["LoadingScene"] = Loading, ["Track"] = Track,
            ["Controls"] = Controls, ["FS"] = FS, ["VR"] = VR,
        };
        // Each builder is wrapped so clicks is emptied first: after a load only the new scene's
        // names resolve, and an old name makes the example's click lookup throw instead of calling
        // a handler on a destroyed object.
        foreach (var scene in scenes)
            Host.Register(scene.Key, () => { clicks.Clear(); scene.Value(); });
    }

    /// <summary>
    /// The GameObject constructor already puts the object in the scene, so everything made through
    /// Add is listed by Show and can be reached by GameObject.Find.
    /// </summary>
    static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    /// <summary>
    /// Inactive objects get neither Awake nor frame messages, and Show skips them, until a script
    /// calls SetActive(true) on them; the camera rigs below are made this way.
    /// </summary>
    static GameObject Inactive(string name)
    {
        GameObject o = new GameObject(name);
        o.SetActive(false);
        return o;
    }

    static void Menu()
    {
        for (int i = 0; i < 5; i++)
        {
            ControlModeButton button = Add<ControlModeButton>("Button" + i);
            button.modeIndex = i;
            // Buttons Button0 to Button4 carry mode indices 0 to 4, so clicking "Button3" calls
            // the OnClick of the button whose modeIndex is 3.
            clicks[button.name] = button.OnClick;
        }
        UIPopupList list = Add<UIPopupList>("ControlModeList");
        list.items.AddRange(new[] { "Mode0", "Mode1", "Mode2", "Mode3", "Mode4" });
        // The value is set before onChange is wired, so no handler runs now; ValueWidget.Start
        // then reports "Mode0" once on the first frame.
        list.value = "Mode0";
        ControlModeSelect select = list.gameObject.AddComponent<ControlModeSelect>();
        select.list = list;
        list.onChange = select.OnSelectionChange;
        UIToggle toggle = Add<UIToggle>("AutoShift");
        ToggleAutoShift autoShift = toggle.gameObject.AddComponent<ToggleAutoShift>();
        autoShift.uitoggleAutoShift = toggle;
        toggle.onChange = autoShift.toggleAutoShift;
        // A click flips the toggle, and the setter reports only a real change, so each click calls
        // toggleAutoShift once, after the single report that Start makes with false.
        clicks["AutoShift"] = () => toggle.value = !toggle.value;
    }

    static void CarSelection()
    {
        CarSelectionControl control = Add<CarSelectionControl>("CarSelection");
        control.availableModels = new[]
        {
            Car("Rally", "Four-wheel drive for gravel.", 0.8f, 0.9f, 0.7f, "500px-Mitsubishi_logo.svg"),
            Car("Coupe", "Rear-wheel drive for tarmac.", 1.0f, 0.6f, 0.5f, "Nissan+Logo+2"),
        };
        control.track = "Track";
        // Adding PersistentObject to the prefab runs no Awake, since Wake skips objects outside
        // the scene; only a copy made by Instantiate wakes and is kept through later loads.
        control.musicPrefab = Host.Prefab("Music");
        control.musicPrefab.AddComponent<PersistentObject>();
        CarInfo info = Add<CarInfo>("CarInfo");
        info.controller = control;
        (info.titleLabel, info.descriptionLabel, info.logoSprite) = (Add<UILabel>("Title"), Add<UILabel>("Description"), Add<UISprite>("Logo"));
        (info.speedSlider, info.accelSlider, info.steerSlider) = (Add<UISlider>("Speed"), Add<UISlider>("Accel"), Add<UISlider>("Steer"));
        (clicks["Next"], clicks["Previous"], clicks["Select"]) = (info.OnNext, info.OnPrevious, info.OnSelect);
        CarSelectionCamera cameras = Add<CarSelectionCamera>("SelectionCamera");
        (cameras.standard, cameras.rift) = (Inactive("StandardCamera"), Inactive("HeadsetRig"));
        (cameras.stereoscopic, cameras.ngui) = (Inactive("StereoscopicRig"), Inactive("UI"));
        ColorPicker picker = Add<ColorPicker>("Paint");
        // The material starts red, the first of availableColors.
        picker.material = new Material { color = Color.red };
        picker.availableColors = new[] { Color.red, Color.green, new Color(0, 0, 1, 1) };
        clicks["Paint"] = picker.OnClick;
    }

    /// <summary>
    /// The CarDetails prefab stays outside the scene, so Show and FindObjectsOfType never see it;
    /// the returned Model holds it in obj.
    /// </summary>
    static CarSelectionControl.Model Car(string name, string description, float speed, float accel, float steer, string brand)
    {
        CarDetails d = Host.Prefab(name).AddComponent<CarDetails>();
        (d.modelName, d.description, d.speed, d.accel, d.steer, d.brand) = (name, description, speed, accel, steer, brand);
        return new CarSelectionControl.Model { obj = d.gameObject, name = name };
    }

    static void Loading()
    {
        LoadingController controller = Add<LoadingController>("Loading");
        // LoadingScene.Start asks for levelToLoad on the first frame, which sets Host.pending; the
        // next Frame then loads that level in place of this scene.
        controller.loader = controller.gameObject.AddComponent<LoadingScene>();
        (controller.slider, controller.sprite) = (Add<UISlider>("Progress"), Add<UISprite>("Logo"));
    }

    static void Track()
    {
        Add<GearLabel>("Gear").label = Add<UILabel>("GearText");
        Add<Broadcast>("Broadcast").label = Add<UILabel>("BroadcastText");
        StereoscopicCameraController view = Add<StereoscopicCameraController>("View");
        // This is read once, while building: it is true only for control mode 4, so a later mode
        // change shows only when Track is loaded again.
        view.stereoscopic = CurrentSettings.controlMode == 4;
        (view.standardCamera, view.stereoscopicCamera) = (Inactive("StandardCamera"), Inactive("StereoscopicCamera"));
        MeshRenderer quad = Add<MeshRenderer>("UIQuad");
        quad.material = new Material();
        // Stereoscopic sits on the inactive stereoscopic camera object, so its Awake waits until
        // that object is activated.
        view.stereoscopicCamera.AddComponent<Stereoscopic>().uiQuad = quad;
        (view.uiCamera, view.targetTexture) = (Add<Camera>("UICamera"), new RenderTexture());
    }

    static void Controls()
    {
        Bind bind = Add<Bind>("Bind");
        bind.nextscene = "FS";
        clicks["Bind"] = bind.OnSubmit;
        (bind.throttleUp, bind.throttleDown) = (Detector("throttleup", KeyCode.JoystickButton14), Detector("throttledown", KeyCode.JoystickButton3));
        (bind.landingGear, bind.brake) = (Detector("landinggear", KeyCode.JoystickButton1), Detector("brake", KeyCode.JoystickButton2));
        (bind.ignition, bind.toggleLight) = (Detector("ignition", KeyCode.JoystickButton0), Detector("light", KeyCode.JoystickButton13));
        bind.restart = Detector("restart", KeyCode.JoystickButton6);
        (bind.leftYaw, bind.rightYaw) = (Detector("leftyaw", KeyCode.LeftAlt), Detector("rightyaw", KeyCode.RightAlt));
    }

    /// <summary>
    /// The object takes the input name, so that name is both its click key and its label in Show;
    /// lastKey starts at the default key given here.
    /// </summary>
    static KeyPressDetector Detector(string inputName, KeyCode key)
    {
        KeyPressDetector detector = Add<KeyPressDetector>(inputName);
        detector.gameObject.AddComponent<UIButton>();
        detector.gameObject.AddComponent<UIButtonKeys>();
        (detector.inputName, detector.lastKey, detector.label) = (inputName, key, detector.gameObject.AddComponent<UILabel>());
        clicks[inputName] = detector.OnPress;
        return detector;
    }

    static void FS()
    {
        AircraftInputManager m = Add<AircraftInputManager>("Aircraft");
        (m.rengine, m.lengine, m.throttleStick) = (Add<Engine>("RightEngine"), Add<Engine>("LeftEngine"), Add<ThrottleStick>("ThrottleStick"));
        (m.landingGearController, m.rightWheel, m.leftWheel) = (Add<LandingGear>("Gear"), Add<WheelBrake>("RightWheel"), Add<WheelBrake>("LeftWheel"));
        m.toggleLightController = Add<ToggleLight>("Light");
        // Show reads this light's enabled flag, as it reads the left engine, gear, left wheel,
        // nosewheel and left yoke, so leaving any of these unset makes Show throw
        // NullReferenceException.
        m.toggleLightController.light = m.toggleLightController.gameObject.AddComponent<Light>();
        (m.controlSurface, m.nosewheel) = (Add<ControlSurface>("Rudder"), Add<SteerableNosewheel>("Nosewheel"));
        (m.leftRudderPedal, m.rightRudderPedal) = (Add<RudderPedal>("LeftPedal"), Add<RudderPedal>("RightPedal"));
        (m.leftYoke, m.rightYoke) = (Add<Yoke>("LeftYoke"), Add<Yoke>("RightYoke"));
        (m.wingOuter, m.wingOuterMirror) = (Add<ControlSurface>("WingOuter"), Add<ControlSurface>("WingOuterMirror"));
        (m.stabilator, m.stabilatorMirror) = (Add<ControlSurface>("Stabilator"), Add<ControlSurface>("StabilatorMirror"));
        m.arcade = Add<iOSArcade>("Arcade");
    }

    public static void VR()
    {
        WalkingController walking = Add<WalkingController>("Body");
        BeeSensor head = Add<BeeSensor>("Head");
        head.transform.parent = walking.transform;
        Camera left = Add<Camera>("LeftEye"), right = Add<Camera>("RightEye");
        // Body, Head and the two eyes form one chain, so the head angle that Show prints is the
        // left eye's world rotation: body rotation times head rotation times the eye's own.
        left.transform.parent = right.transform.parent = head.transform;
        head.gameObject.AddComponent<BeeSensorCalibration>();
        head.gameObject.AddComponent<BeeSensorInteraction>();
        head.gameObject.AddComponent<BeeSensorMagnetNFC>();
        head.calibEnabled = head.interactionEnabled = head.magnetEnabled = head.nfcEnabled = true;
        head.crosshair = new GameObject("Crosshair");
        (walking.currentCamera, walking.symbol, walking.character) = (left, new Material(), new GameObject("Character"));
    }

    // The phone's rotation, in degrees.
    public static void Look(float x, float y, float z)
    {
        // Euler turns about z, then x, then y, so Look(0, 90, 0) gives (0, 0.71, 0, 0.71); it is
        // stored below in x, y, z, w order, like the identity {0, 0, 0, 1} the phone starts with.
        Quaternion q = Quaternion.Euler(x, y, z);
        PhoneActivity.current.rotation = new[] { q.x, q.y, q.z, q.w };
    }

    // The loaded level and what the scene shows.
    public static string Show() =>
        string.Join("\n", Object.FindObjectsOfType<MonoBehaviour>().Select(b => b switch
        {
            UILabel l => l.text, UISlider s => s.value.ToString("F2"), UISprite s => s.spriteName,
            UIPopupList l => l.value, UIToggle t => t.value.ToString(),
            AircraftInputManager m => $"throttle {m.lengine.ThrottleController.ManualInput:F2}, engines {m.lengine.EngineStartController.ManualInputButtonPressed}, " +
                $"gear {m.landingGearController.LandingGearController.ManualInputButtonPressed}, brakes {m.leftWheel.Controller.ManualInputButtonPressed}, " +
                $"light {m.toggleLightController.light.enabled}, yaw {m.nosewheel.Controller.ManualInput}, " +
                $"pitch {m.leftYoke.PitchController.ManualInput:F2}, roll {m.leftYoke.RollController.ManualInput:F2}",
            WalkingController w => $"head {w.currentCamera.transform.rotation.eulerAngles}, body {w.transform.position}, symbol {w.symbol.color}",
            _ => null,
        } is string text ? "  " + b.name + ": " + text : null).Where(s => s != null).Prepend("[" + Host.level + "]"));
}
