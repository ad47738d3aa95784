/*
 * Activates one camera rig at startup according to the global control mode. Modes 0–2 turn on the
 * standard camera and the NGUI interface, mode 3 the rift rig and mode 4 the stereoscopic rig; any
 * other value activates nothing.
 */
using UnityEngine;

public class CarSelectionCamera : MonoBehaviour
{
    public GameObject standard;
    public GameObject rift;
    public GameObject stereoscopic;
    public GameObject ngui;

    // Use this for initialization
	void Start () 
    {
        switch (CurrentSettings.controlMode)
        {
            case 0:
            case 1:
            case 2:
                this.standard.SetActive(true);
                this.ngui.SetActive(true);
                break;
            case 3:
                this.rift.SetActive(true);
                break;
            case 4:
                this.stereoscopic.SetActive(true);
                break;
        }
	}
}
