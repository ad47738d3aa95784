using UnityEngine;

public class LoadingScene : MonoBehaviour
{
    public static string levelToLoad;
    AsyncOperation async;

	// Use this for initialization
	void Start () 
    {
        async = Application.LoadLevelAsync(levelToLoad);
	}

    public float getProgress()
    {
        // Before the load starts there is no progress yet.
        return async == null ? 0.0f : async.progress;
    }
}
