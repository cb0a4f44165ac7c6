/*
 * Finds the DataManager by its tag, or creates it from DataManagerPrefab if none exists, then
 * spawns the level prefab for the stored current level.
 */
using UnityEngine;

public class LoadGame : MonoBehaviour {

    private DataManager dataManager;
    public GameObject[] LevelPrefab;
    public GameObject DataManagerPrefab;

	// Use this for initialization
	void Start () {
        // Keeps the device screen from dimming while the level runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        
        GameObject oDataManager = GameObject.FindGameObjectWithTag("DataManager");
        
        if (oDataManager == null)
        {
            oDataManager = Instantiate(DataManagerPrefab, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
        }
        
        if (oDataManager != null)
            dataManager = oDataManager.GetComponent<DataManager>();
        else
        { 
            Debug.Log("ERROR: Dont create DataManager Object!");
            Debug.Break();
        }

        // currentlevel counts from 1, so level 1 uses LevelPrefab[0] and level 3 uses
        // LevelPrefab[2].
        Instantiate(LevelPrefab[dataManager.currentlevel - 1]);
    }
	
	// Update is called once per frame
	void Update () {
	}
}
