/*
 * Loads a scene after delay, taking its name from PlayerPrefs when readLevelFromPrefs is set.
 * WaitAds can cancel the pending load or load at once, and Update forces a load once 30 seconds
 * have passed since start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoader : MonoBehaviour {

    public bool readLevelFromPrefs;

    public string levelName;
    public float delay;

    float time;
    float emergencyTime = 30; // Время до аварийной загрузки сцены

    // Use this for initialization
    void Start () {
        Invoke("LoadLevel", delay);

    }

    void LoadLevel() // после ожидания в дилей
    {
        if (readLevelFromPrefs)
        {           
            // The saved name replaces the inspector levelName.
            levelName = PlayerPrefs.GetString(Constants.SCENE_TO_LOAD_PREF);
        }        
        SceneManager.LoadScene(levelName);

    }

    public void WaitAds(bool wait)
    {
        if (wait)
        {
            CancelInvoke("LoadLevel");
        }
        else
        {
            LoadLevel();
        }
    }

    // Аварийная загрузка сцены
    private void Update()
    {
        // Counts from start, including any time spent waiting for ads.
        time += Time.deltaTime;
        if (time > emergencyTime)
        {
            LoadLevel();
        }
    }

}
