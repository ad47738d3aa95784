/*
 * Lets a UI button capture one key press as a binding: OnPress enters capture mode, and the next
 * key-down event seen in OnGUI becomes lastKey and is shown on the label.
 */
using UnityEngine;

public class KeyPressDetector : MonoBehaviour {

    public string inputName;
    public KeyCode lastKey;
    public UILabel label;

    private bool isEnabled;

	// Use this for initialization
	void Start () {
        // Falls back to the inspector value of lastKey when nothing is saved under this name.
        lastKey = (KeyCode)PlayerPrefs.GetInt("input" + inputName, (int) lastKey);
        label.text = lastKey.ToString();
	}
	
	public void OnPress () {
        isEnabled = true;
        // Both button components stay disabled during capture, so keys pressed then do not also
        // drive the button.
        GetComponent<UIButtonKeys>().enabled = false;
        GetComponent<UIButton>().enabled = false;
    }
    
    void OnGUI () {
        // Escape is checked before the event, so it cancels capture instead of becoming the
        // binding.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            isEnabled = false;
            GetComponent<UIButtonKeys>().enabled = true;
            GetComponent<UIButton>().enabled = true;
        }

        Event e = Event.current;
        if (isEnabled && e.keyCode != KeyCode.None && e.type == EventType.KeyDown) { 
            lastKey = e.keyCode;
            isEnabled = false;
            GetComponent<UIButtonKeys>().enabled = true;
            GetComponent<UIButton>().enabled = true;
            label.text = e.keyCode.ToString();
        }
    }

    public KeyCode getBindedKey()
    {
        return lastKey;
    }
}
