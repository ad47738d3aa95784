using UnityEngine;

public class PersistentObject : MonoBehaviour
{
    public static PersistentObject instance;

    void Awake()
    {
        // The object stays through level loads, so CarSelectionControl spawns it only once.
        instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
