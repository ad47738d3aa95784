using UnityEngine;

public class RiftController : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
	}
}
