using UnityEngine;

/// <summary>
/// Calibrates the stereo separation: the up arrow raises the interaxial by one, the down arrow lowers it by one.
/// </summary>
public class BeeSensorCalibration : MonoBehaviour
{
    public BeeSensor beeSensor;

    public void updateCalibration()
    {
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            beeSensor.interaxial++;
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            beeSensor.interaxial--;
        }
    }
}
