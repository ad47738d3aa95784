using UnityEngine;

public class GearLabel : MonoBehaviour
{
    public UILabel label;

	// Update is called once per frame
	void Update ()
    {
        // Gear -1 shows as R; every other value shows as its number.
        this.label.text = CurrentSettings.currentGear == -1 ? "R" : CurrentSettings.currentGear.ToString();
	}
}
