using UnityEngine;

public class AutoRotate : MonoBehaviour
{
    public float speed = 0.5f;

	// Update is called once per frame
	void Update () 
    {
        // Not scaled by deltaTime, so speed is degrees per frame and spin follows the frame rate.
        this.gameObject.transform.Rotate(new Vector3(0.0f, speed, 0.0f));
	}
}
