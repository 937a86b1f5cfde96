using UnityEngine;

public class SelectLevelController : MonoBehaviour {

	public string[] levelName;
	public GameObject loadPanel;
	public GameObject selectPanel;

	public void OnBtnLevelPressed(int level){
		
		selectPanel.SetActive (false);
		loadPanel.SetActive (true);
		// An index past the end falls back to the first level.
		if (level >= levelName.Length) {
			level=0;
		}
		Application.LoadLevel(levelName[level]);
	}

	/// <summary>
	/// A level button (Level.OnBtnLevel) passes itself; its Level names the scene to load.
	/// </summary>
	public void OnBtnLevelPressed(GameObject level){
		selectPanel.SetActive (false);
		loadPanel.SetActive (true);
		Application.LoadLevel(level.GetComponent<Level>().levelName);
	}

}
