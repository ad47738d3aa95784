using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class WalkingController : MonoBehaviour {

    private bool lookingDown = false;
    private float downTime;
    private bool toggleWalking = false;
    private bool stateChanged = false;
    private CharacterController characterController;
    public Camera currentCamera;
    public float speed = 10.0f;
    public float eyeHeight = 4.5f;
    public GameObject character;
    public Material symbol;

	// Update is called once per frame
	void Update () {
        // If head is down and turned more than 45 degrees
        if (currentCamera.transform.rotation.eulerAngles.x > 45 && currentCamera.transform.rotation.eulerAngles.x < 90)
        {
            // If its the first time the down state is detected
            if (!lookingDown)
            {
                lookingDown = true;
                stateChanged = false;
                downTime = Time.time;
            }
            // If head has been down for more than 1/2 second
            if (Time.time - downTime > 0.5f)
            {
                // A look-down toggles only once, however long it lasts. The head must come up
                // before the next toggle.
                if (!stateChanged)
                {
                    toggleWalking = !toggleWalking;
                    stateChanged = true;
                }
            }
        }
        // If the head move up
        else
        {
            lookingDown = false;
        }

        if (toggleWalking)
        {
            symbol.color = new Color(Color.green.r, Color.green.g, Color.green.b, .25f);
            move();
        }
        else
        {
            symbol.color = new Color(Color.red.r, Color.red.g, Color.red.b, .5f);
        }
        // Update collider position
        character.transform.position = transform.position + new Vector3(0, eyeHeight, 0);
	}

    void move()
    {
        // The flattened vector isn't renormalised, so pitch slows walking. Looking 60° down keeps
        // cos 60° = 0.5 of the speed.
        Vector3 forward = currentCamera.transform.rotation * Vector3.forward;
        Rigidbody rigidbody = GetComponent<Rigidbody>();
        rigidbody.MovePosition(rigidbody.position + new Vector3(forward.x, 0, forward.z) * speed * Time.deltaTime);
    }
}
