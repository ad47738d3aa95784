/*
 * Mirrors CurrentSettings.toggleAutoShift in a UI toggle. Start copies the setting into the
 * toggle; toggleAutoShift skips its first call and afterwards writes the toggle's value back into
 * the setting.
 */
using UnityEngine;

public class ToggleAutoShift : MonoBehaviour
{
    public UIToggle uitoggleAutoShift;
    bool dirty;

	// Use this for initialization
	void Start () 
    {
        if (uitoggleAutoShift.value != CurrentSettings.toggleAutoShift)
        {
            uitoggleAutoShift.value = CurrentSettings.toggleAutoShift;
        }
	}
	
	public void toggleAutoShift () 
    {
        if (dirty)
        {
            CurrentSettings.toggleAutoShift = uitoggleAutoShift.value;
        }
        else
        {
            dirty = true;
        }
	}
}
