/*
 * Keeps a popup list in step with CurrentSettings.controlMode, which serves as the index of the
 * list's items.
 */
using UnityEngine;

public class ControlModeSelect : MonoBehaviour
{
    bool dirty;
    public UIPopupList list;

    // Use this for initialization
	void Start () 
    {
        if (list.items.IndexOf(list.value) != CurrentSettings.controlMode)
        {
            list.value = list.items[CurrentSettings.controlMode];
        }
	}
	
	public void OnSelectionChange () 
    {
        // The first selection-change event is ignored; only later changes write the chosen index
        // back into the setting.
        if (dirty)
        {
            CurrentSettings.controlMode = list.items.IndexOf(list.value);
        }
        else
        {
            dirty = true;
        }
	}
}
