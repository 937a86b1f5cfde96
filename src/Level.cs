using UnityEngine;

public class Level : MonoBehaviour {

    public string levelName;
    public bool isLocked;

    public string openingLevelName; //Name of level which opens this one

    void Start()
    {

        // A locked level opens only when openingLevelName + "Complete" is stored as 1. Any other
        // value, or no key, keeps it locked.
        if (isLocked)
        {
            //Load state of previous level (if it is completed, then this one is available)
            isLocked = PlayerPrefs.GetInt(openingLevelName + "Complete", 0) != 1;
        }       

        
        // Only direct children named exactly "Lock" are toggled.
        foreach (Transform t in transform)
        {

            if (t.gameObject.name == "Lock")
            {
                t.gameObject.SetActive(isLocked);
            }
        }

        GetComponent<UnityEngine.UI.Button>().interactable = !isLocked;
    }



    public void OnBtnLevel()
    {
        //Transmit level button object
        GameObject.FindGameObjectWithTag("MAIN").SendMessage("OnBtnLevelPressed", gameObject);
    }

   
}
