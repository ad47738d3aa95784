using UnityEngine;

public class StereoscopicController : MonoBehaviour 
{
	// Update is called once per frame
	void Update () 
    {
	}
}
