/*
 * A click stores this button's control mode globally and opens the car selection scene through the
 * loading scene.
 */
using UnityEngine;

public class ControlModeButton : MonoBehaviour
{
    public int modeIndex;

	public void OnClick () 
    {
        CurrentSettings.controlMode = modeIndex;
        LoadingScene.levelToLoad = "CarSelection";
	    Application.LoadLevel("LoadingScene");
	}
}
