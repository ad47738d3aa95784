using UnityEngine;

/// <summary>
/// Puts the crosshair on the gaze: from the eyes, eye2Neck above the neck in the head's own frame, straight ahead
/// at maxInteractionDist.
/// </summary>
public class BeeSensorInteraction : MonoBehaviour
{
    public GameObject crosshair;
    public float eye2Neck;
    public float maxInteractionDist;

    public void updateInteraction()
    {
        if (crosshair != null)
        {
            Vector3 eyes = transform.position + transform.rotation * new Vector3(0, eye2Neck, 0);
            crosshair.transform.position = eyes + transform.rotation * Vector3.forward * maxInteractionDist;
        }
    }
}
