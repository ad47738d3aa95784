/*
 * At startup, displays the render texture supplied by StereoscopicCameraController on the UI
 * quad's material.
 */
using UnityEngine;

public class Stereoscopic : MonoBehaviour 
{
    [HideInInspector]
    public RenderTexture texture;

    public MeshRenderer uiQuad;

	// Use this for initialization
	void Start () 
    {
        this.uiQuad.material.mainTexture = texture;
	}
}
