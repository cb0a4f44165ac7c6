/*
 * Runs the loading screen. Start finds or creates the DataManager, copies localized text from the
 * language prefab chosen by its languageDataIndex, fits the background to the camera and shows a
 * random description. Then NextScene waits three seconds, loads the level scene asynchronously and
 * shows the progress in labelLoading.
 */
using UnityEngine;
using System.Collections;

public class LoadScene : MonoBehaviour {
    public GameObject FadeCameraPrefab;

    public string csLOADING;
    public string[] csDescription;

    public GameObject DataManagerPrefab;
    private DataManager dataManager;
    public AudioClip SOUND_BUTTON;

    public tk2dTextMesh labelInfo;
    public tk2dTextMesh labelLoading;
    public tk2dSprite bg;

    public GameObject[] LanguageDataPrefab;

    void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Time.timeScale = 1f;
    }

    void initLanguage()
    {
        LoadSceneLanguage language = (LoadSceneLanguage)LanguageDataPrefab[dataManager.languageDataIndex].GetComponent("LoadSceneLanguage");
        

        this.csLOADING = language.csLOADING;

        // Descriptions are copied only when both arrays are the same length; otherwise the values
        // set on this component stay.
        if (this.csDescription.Length == language.csDescription.Length)
        {
            for (int j = 0; j < this.csDescription.Length; j++)
            {
                this.csDescription[j] = language.csDescription[j];
            }
        }
    }

	// Use this for initialization
	void Start () {
        labelInfo = GameObject.Find("labelInfo").GetComponent<tk2dTextMesh>();

        //LANGUAGE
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
        // Must come after dataManager is assigned, because the language index is read from it.
        initLanguage();

        labelLoading.text = csLOADING;
        labelLoading.Commit();

        //scale background
        float halfHeight = Camera.main.orthographicSize;
        float halfWidth = halfHeight * Camera.main.aspect;
        // With orthographicSize 5 and aspect 1.6, halfWidth is 8 and the scale becomes (5.33, 5,
        // 5).
        bg.scale = new Vector3(halfWidth / 1.5f, halfHeight, Camera.main.orthographicSize);
        bg.gameObject.isStatic = true;
        
        // The integer Random.Range excludes its upper bound, so any index from 0 to Length-1 can
        // be picked.
        labelInfo.text = csDescription[Random.Range(0, csDescription.Length)];
        labelInfo.Commit();

        StartCoroutine("NextScene");
	}

    IEnumerator NextScene()
    {
        yield return new WaitForSeconds(3f);

        // Level 2 loads the scene named "GameScene Level 2".
        AsyncOperation async = Application.LoadLevelAsync("GameScene Level " + dataManager.currentlevel.ToString());

        while (!async.isDone)
        {

            // Any progress of 0.8 or more is shown as 100 %.
            if (async.progress >= 0.8f)
            {
                labelLoading.text = csLOADING + " 100 %";
                labelLoading.Commit();
            }
            else
            {
                // The percentage is truncated, so a progress of 0.456 shows as 45 %.
                labelLoading.text = csLOADING + " " + ((int)(async.progress * 100)).ToString() + " %";
                labelLoading.Commit();
            }

            yield return null;
        }
    }
}
