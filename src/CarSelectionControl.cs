/*
 * Runs the car selection scene: it keeps an index into availableModels, shows a spinning copy of
 * the chosen model and hands the choice on to the loading scene. setModel wraps the index,
 * replaces the displayed copy and applies the accumulated angle so that switching cars keeps the
 * current heading. startTrack stores the index in CurrentSettings and sets the level that
 * LoadingScene will load.
 */
using UnityEngine;

public class CarSelectionControl : MonoBehaviour
{
    [System.Serializable]
    public class Model
    {
        public GameObject obj;
        public string name;
    }

    private GameObject newVehicle;
    private int vehicleIndex = 0;
    public Vector3 carSelectionTransform;
    public Model[] availableModels;
    [HideInInspector]
    public GameObject vehicleModel;
    float angle;
    public string track;

    public GameObject musicPrefab;

	// Use this for initialization
	void Start () 
    {
        // Creates the music prefab only while PersistentObject.instance is null.
        if (PersistentObject.instance == null)
        {
            Instantiate(musicPrefab, new Vector3(0, 0, 0), new Quaternion(0, 0, 0, 0));
        }
        setModel(0);
    }
	
	void FixedUpdate () 
    {
        if (newVehicle)
        {
            newVehicle.transform.Rotate(new Vector3(0.0f, 0.5f, 0.0f));
            // The same 0.5 degrees are added here, so a copy made later in setModel starts at the
            // current heading.
            angle += 0.5f;
        }
	}

    void OnGUI()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    public int getModel()
    {
        return vehicleIndex;
    }

    public void setModel( int index )
    {
        vehicleIndex = index;
        // With 4 models, any index of 4 or more becomes 0 and any negative index becomes 3.
        if ( vehicleIndex > availableModels.Length -1 )
        {
            vehicleIndex = 0;
        }
        else if ( vehicleIndex < 0 )
        {
            vehicleIndex = availableModels.Length -1;
        }
        GameObject.DestroyImmediate(newVehicle);
        vehicleModel = availableModels[vehicleIndex].obj;
        newVehicle = (GameObject)GameObject.Instantiate( vehicleModel );
        newVehicle.transform.position = carSelectionTransform;
        newVehicle.transform.Rotate(new Vector3(0.0f, angle, 0.0f));
    }

    public void startTrack()
    {
        CurrentSettings.vehicleSelected = vehicleIndex;
        LoadingScene.levelToLoad = track;
	    Application.LoadLevel("LoadingScene");
    }
}
