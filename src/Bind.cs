/*
 * When OnSubmit is invoked, saves the key held by each of the nine KeyPressDetector fields to
 * PlayerPrefs and then optionally loads another scene. Each key is stored as its KeyCode integer
 * under "input" plus a suffix, and KeyPressDetector.Start reads it back using "input" + inputName,
 * so each detector's inputName must equal its suffix here.
 */
using UnityEngine;

public class Bind : MonoBehaviour {

    public KeyPressDetector throttleUp;
    public KeyPressDetector throttleDown;
    public KeyPressDetector landingGear;
    public KeyPressDetector brake;
    public KeyPressDetector ignition;
    public KeyPressDetector toggleLight;
    public KeyPressDetector restart;
    public KeyPressDetector leftYaw;
    public KeyPressDetector rightYaw;
    public string nextscene;

	public void OnSubmit () {
        PlayerPrefs.SetInt("inputthrottleup", (int) throttleUp.getBindedKey());
        PlayerPrefs.SetInt("inputthrottledown", (int)throttleDown.getBindedKey());
        PlayerPrefs.SetInt("inputlandinggear",  (int)landingGear.getBindedKey());
        PlayerPrefs.SetInt("inputbrake", (int)brake.getBindedKey());
        PlayerPrefs.SetInt("inputignition", (int)ignition.getBindedKey());
        PlayerPrefs.SetInt("inputlight", (int)toggleLight.getBindedKey());
        PlayerPrefs.SetInt("inputrestart", (int)restart.getBindedKey());
        PlayerPrefs.SetInt("inputleftyaw", (int)leftYaw.getBindedKey());
        PlayerPrefs.SetInt("inputrightyaw", (int)rightYaw.getBindedKey());
        // A null or empty scene name keeps the current scene loaded.
        if (nextscene != null && nextscene != string.Empty)
        {
            Application.LoadLevel(nextscene);
        }
	}
}
