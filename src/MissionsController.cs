using UnityEngine;

/// <summary>
/// The level's mission, on its finish trigger: the briefing, the time to reach the finish and the reward.
/// </summary>
public class MissionsController : MonoBehaviour {
	public Sprite briefPicture;
	public string briefText;
	public float time;
	public int reward;

	GameController gameCtrl;
	GUIController guiCtrl;
	bool running;	// true from the start button until a win or the time is out

	void Start () {
		GameObject main = GameObject.FindGameObjectWithTag(Constants.MAIN_TAG);
		gameCtrl = main.GetComponent<GameController>();
		guiCtrl = main.GetComponent<GUIController>();
		guiCtrl.ShowBrief(briefPicture, briefText);
	}

	/// <summary>
	/// The briefing's start button: closes it, starts the timer and points the navigator at the finish.
	/// </summary>
	public void OnBtnStartMission(){
		guiCtrl.briefing.SetActive(false);
		gameCtrl.StartTimer(time);
		gameCtrl.navigator.GetComponent<Navigator>().SetTarget(gameObject);
		running = true;
	}

	void TimeIsOut(){
		running = false;
	}

	/// <summary>
	/// Reaching the finish pays the reward and marks the level complete, under the key Level reads.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (running && other.tag == "Player"){
			running = false;
			gameCtrl.AddMoney(reward);
			PlayerPrefs.SetInt(Application.loadedLevelName + "Complete", 1);
			gameCtrl.PlayerWin(reward.ToString());
		}
	}
}
