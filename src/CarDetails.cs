/*
 * Holds a selectable car's display data: name, multi-line description, brand sprite name, and
 * three ratings limited to 0.1–1 in the Inspector.
 */
using UnityEngine;

public class CarDetails : MonoBehaviour
{
    public string modelName = string.Empty;
	[Multiline(6)]
    public string description = string.Empty;
    [Range(0.1f,1.0f)]
    public float speed = 0.1f;
    [Range(0.1f,1.0f)]
    public float accel = 0.1f;
    [Range(0.1f,1.0f)]
    public float steer = 0.1f;
    public string brand = string.Empty;
}
