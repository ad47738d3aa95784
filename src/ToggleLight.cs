/*
 * Flips the assigned light on and off, and restart reloads the scene named FS.
 */
using UnityEngine;

public class ToggleLight : MonoBehaviour
{
    public Light light;

	public void toggleLight () 
    {
        this.light.enabled = !this.light.enabled;
	}

    public void restart()
    {
        Application.LoadLevel("FS");
    }
}
