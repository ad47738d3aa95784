/*
 * Chooses the camera setup at startup. In stereoscopic mode it activates the stereoscopic rig and
 * redirects the UI camera into a render texture that the rig's Stereoscopic component displays;
 * otherwise it activates the standard camera.
 */
using UnityEngine;

public class StereoscopicCameraController : MonoBehaviour 
{
    public bool stereoscopic;

    public GameObject stereoscopicCamera;
    public GameObject standardCamera;
    public Camera uiCamera;
    public RenderTexture targetTexture;
    public GameObject rotationObject;

	// Use this for initialization
	void Start () 
    {
        if (this.stereoscopic)
        {
            this.stereoscopicCamera.SetActive(true);
            this.uiCamera.targetTexture = this.targetTexture;
            // Unity defers Start after activation, so the texture is set before Stereoscopic.Start
            // reads it.
            this.stereoscopicCamera.GetComponent<Stereoscopic>().texture = targetTexture;
            // Clearing to transparent black gives the UI texture an empty background.
            this.uiCamera.clearFlags = CameraClearFlags.SolidColor;
            this.uiCamera.backgroundColor = new Color(0.0f, 0.0f, 0.0f, 0.0f);
        }
        else
        {
            this.standardCamera.SetActive(true);
        }
	}
}
