using UnityEngine;

/// <summary>
/// The mission's time left, counted down in scaled time and shown as minutes:seconds. At 0 it stops and
/// tells GameController that the time is out.
/// </summary>
public class Timer : MonoBehaviour {
	float timeLeft;
	bool running;

	GUIController guiCtrl;

	void Awake(){
		guiCtrl = GetComponent<GUIController>();
	}

	public void StartTimer(float time){
		timeLeft = time;
		running = true;
	}

	public void StopTimer(){
		running = false;
	}

	void Update(){
		if (!running)
			return;
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0){
			timeLeft = 0;
			running = false;
		}
		int seconds = (int)timeLeft;
		guiCtrl.ShowTimer(seconds / 60 + ":" + (seconds % 60).ToString("00"));
		if (!running)
			GetComponent<GameController>().TimeIsOut();
	}
}
