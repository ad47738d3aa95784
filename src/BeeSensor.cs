/*
 * Drives a stereo camera rig: on wake it finds the LeftEye and RightEye child cameras, sends
 * distortion settings to the child cameras, asks the Android activity whether the sensor is on,
 * and copies settings into the optional calibration, interaction and magnet/NFC components on this
 * GameObject. Each frame, Update applies the device rotation read over JNI, rebuilds both eyes'
 * off-center projections and positions, and then runs interaction and calibration against the
 * updated cameras.
 */
using UnityEngine;

public class BeeSensor : MonoBehaviour {

    /// <summary>
    /// Java activity used for JNI calls; Awake sets it to null when the sensor reports disabled,
    /// and rotation() is only reached while sensorEnabled is true.
    /// </summary>
    AndroidJavaObject activity;

    // General parameters
    public bool headTrackingEnabled = true;
    public GameObject followRotation;
    public bool sensorEnabled;

    // Stereo parameter
    private Camera leftEye;
    private Camera rightEye;
    public bool mouseOnEditor = true;
    public float eye2Neck = 0.1f;
    /// <summary>
    /// Eye separation; updateCameraProjection divides it by 1000 and halves it, so 65 places each
    /// eye 0.0325 either side of the rig centre.
    /// </summary>
    public int interpupillary = 65;

    // Stereo parameter inside BeeSensor
    public bool calibEnabled;
    /// <summary>
    /// Horizontal frustum shift per eye; setProjectionMatrix scales it by nearClip / 2000, so 60
    /// with a near plane of 0.3 moves each eye's window by 0.009.
    /// </summary>
    public int interaxial;
    private BeeSensorCalibration calib;

    // Interaction parameter
    public bool interactionEnabled;
    private BeeSensorInteraction interactionComponent;
    //-- Crosshair parameters
    public GameObject crosshair;
    public float maxInteractionDist = 100f;

    // Magnet & NFC parameter
    public BeeSensorMagnetNFC magnetNFC;
    public bool magnetEnabled;
    public bool nfcEnabled;
    public string onMagnetCallback;
    public string onNFCInsertCallback;
    public string onNFCRemoveCallback;

    // Distortion
    public bool distortionEnabled = true;
    public float kDistortion = 0.68f;
    public float kcubeDistortion = 0.82f;
    public float fxDistortion = 0.75f;
    public float fyDistortion = 0.75f;

    void Awake()
    {
        // Eyes are matched by exact GameObject name, and updateCameraProjection runs every frame
        // and needs both cameras. Every child camera, not only the two eyes, receives the
        // distortion parameters.
        Camera[] cameras = GetComponentsInChildren<Camera>();
        foreach (Camera c in cameras)
        {
            // Set target camera
            if (c.name == "LeftEye")
                leftEye = c;
            else if (c.name == "RightEye")
                rightEye = c;
            // Check distortion reference
            if(distortionEnabled)
                c.SendMessage("setParameters", new float[4]{ kDistortion, kcubeDistortion, fxDistortion, fyDistortion });
        }
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Application.targetFrameRate = 60;

        AndroidJavaClass uPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        activity = uPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        // Read once at wake; Update gates the JNI rotation read on this flag.
        sensorEnabled = activity.Call<bool>("getSensorStatus");
        activity.Call("setGameObjectName", gameObject.name);
        if (!sensorEnabled)
        {
            activity = null;
        }
        if (calibEnabled)
        {
            // When enabled, a BeeSensorCalibration must be on this same GameObject; it is given a
            // back-reference to this component.
            calib = gameObject.GetComponent<BeeSensorCalibration>();
            calib.beeSensor = this;
        }
        if (interactionEnabled)
        {
            // These values are copied once here, so later changes to eye2Neck, crosshair or
            // maxInteractionDist on this component do not reach BeeSensorInteraction.
            interactionComponent = gameObject.GetComponent<BeeSensorInteraction>();
            interactionComponent.crosshair = crosshair;
            interactionComponent.eye2Neck = eye2Neck;
            interactionComponent.maxInteractionDist = maxInteractionDist;
        }
        if(magnetEnabled || nfcEnabled)
        {
            // Init magnet & nfc component
            magnetNFC = gameObject.GetComponent<BeeSensorMagnetNFC>();
            // Config settings
            magnetNFC.onMagnetCallback = onMagnetCallback;
            magnetNFC.onNFCInsertCallback = onNFCInsertCallback;
            magnetNFC.onNFCRemoveCallback = onNFCRemoveCallback;
        }
    }

    void OnGUI()
    {
        if (calibEnabled)
        {
        }
    }

    void Update()
    {
        if (sensorEnabled && headTrackingEnabled)
        {
            rotation();
            if (followRotation != null)
            {
                // rotation() has just overwritten the rotation with the sensor quaternion, so
                // followRotation is applied on the left afresh each frame instead of accumulating.
                transform.rotation = followRotation.transform.rotation * transform.rotation;
            }
        }
        // Update projection matrix
        updateCameraProjection();
        // Interaction
        if (interactionEnabled)
        {
            // Runs after the projection update, so interaction sees this frame's eye poses.
            interactionComponent.updateInteraction();
        }
        // Updating calibration
        if (calibEnabled)
        {
            calib.updateCalibration();
        }
    }

    private void rotation()
    {
        // The array must hold at least four floats in x, y, z, w order, matching the Quaternion
        // constructor.
        float[] f = activity.Call<float[]>("getRotation");
        transform.rotation = new Quaternion(f[0], f[1], f[2], f[3]);
    }

    private void updateCameraProjection()
    {
        leftEye.projectionMatrix = setProjectionMatrix(true, leftEye);
        rightEye.projectionMatrix = setProjectionMatrix(false, rightEye);
        // Refer to neck
        leftEye.gameObject.transform.localPosition = new Vector3(-((float)interpupillary / 1000) / 2, eye2Neck, 0);
        rightEye.gameObject.transform.localPosition = new Vector3(((float)interpupillary / 1000) / 2, eye2Neck, 0);
    }

    private Matrix4x4 setProjectionMatrix(bool isLeftCam, Camera camera)
    {
        float left, right;
        float top;
        float aspect = camera.aspect;
        // fieldOfView is vertical and in degrees; for example, 60 degrees and a near plane of 0.3
        // give top = 0.3 * tan(30°) ≈ 0.173.
        float fov = camera.fieldOfView / 180 * Mathf.PI;
        float nearClip = camera.nearClipPlane;
        top = nearClip * Mathf.Tan(fov * 0.5f);
        // Offset Projection
        if (isLeftCam)
        {
            // The left window moves right and the right window moves left by the same amount, so
            // each frustum keeps the width 2 * aspect * top but is skewed toward the other eye.
            left = -aspect * top + ((float)interaxial / 2000) * nearClip;
            right = aspect * top + ((float)interaxial / 2000) * nearClip;
        }
        else
        {
            left = -aspect * top - ((float)interaxial / 2000) * nearClip;
            right = aspect * top - ((float)interaxial / 2000) * nearClip;
        }
        // Return the projection matrix
        return PerspectiveOffCenter(left, right, -top, top, nearClip, camera.farClipPlane);
    }
    
    /// <summary>
    /// Builds an OpenGL-style off-center perspective matrix, where row 3 copies -z into w. Equal
    /// left and right, top and bottom, or far and near would give divisions by zero.
    /// </summary>
    private Matrix4x4 PerspectiveOffCenter(float left, float right, float bottom, float top, float near, float far)
    {
        float x = (2.0f * near) / (right - left);
        float y = (2.0f * near) / (top - bottom);
        // a is zero for a centred frustum; a nonzero interaxial makes it nonzero, which shears
        // each eye's view.
        float a = (right + left) / (right - left);
        float b = (top + bottom) / (top - bottom);
        float c = -(far + near) / (far - near);
        float d = -(2.0f * far * near) / (far - near);
        float e = -1.0f;
        Matrix4x4 m = new Matrix4x4();
        m[0, 0] = x; m[0, 1] = 0; m[0, 2] = a; m[0, 3] = 0;
        m[1, 0] = 0; m[1, 1] = y; m[1, 2] = b; m[1, 3] = 0;
        m[2, 0] = 0; m[2, 1] = 0; m[2, 2] = c; m[2, 3] = d;
        m[3, 0] = 0; m[3, 1] = 0; m[3, 2] = e; m[3, 3] = 0;
        return m;
    }
}
