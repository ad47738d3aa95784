using UnityEngine;

public class Broadcast : MonoBehaviour 
{
    public UILabel label;

	// Update is called once per frame
	void Update () 
    {
        // Copied every frame, so the label follows any change to the broadcast text.
        this.label.text = CurrentSettings.broadcast;
	}
}
