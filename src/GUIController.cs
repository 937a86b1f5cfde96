/*
 * Holds the in-game HUD references and gives the controllers one place to update them. Text
 * components are cached in Awake. Messages are spawned from prefabs under the canvas and remove
 * themselves. The money text can flash a colour and then revert to the colour captured in Awake.
 * ShowAnything reports whether a blocking panel is open, which GameController uses to ignore
 * Escape.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GUIController : MonoBehaviour {
	public Transform canvas;

	public GameObject controlGUI1;
	public GameObject controlGUI2;
	public GameObject controlGUI3;
	GameObject controlGUICurrent;
	public GameObject selectControl;
	public GameObject pauseGUI;
	public GameObject timer;
	public GameObject money;
	public GameObject speed;
	public GameObject briefing;
	public GameObject resetBtn;
	public GameObject btnPause;
	public GameObject pauseGui;
	public GameObject winGui;
	public GameObject loseGui;
	public GameObject rewardAmount;
	public GameObject panelTimer;
	public GameObject[] panelCarButtons;
	public GameObject loadingGui;
	public Transform briefPic;
	public Transform briefTxt;

	public GameObject[] missionGui;
	public Text[] missionStatus;

	Text moneyTxtUi;
	Text timerTxtUi;

	public GameObject floatingMessages;
	public GameObject expandingMessages;

	Text moneyTxt;
	Text timerTxt;
	Text speedTxt;
	Color moneyColor;

	/// <summary>
	/// This must run before any Show call; moneyColor keeps the original colour that ChangeColor
	/// restores.
	/// </summary>
	void Awake(){
		moneyTxt = money.GetComponent<Text>();
		timerTxt = timer.GetComponent<Text>();
		speedTxt = speed.GetComponent<Text>();
		moneyColor = moneyTxt.color;
	}

	public void Pause(bool pause){
		// Pause keeps the pause button and the pause panel in opposite states.
		btnPause.SetActive(!pause);
		pauseGUI.SetActive(pause);
	}

	public void ShowFloatingMessage(string msg){
		GameObject o = (GameObject)Instantiate (floatingMessages, Vector3.zero, Quaternion.identity);
		// With worldPositionStays false, the prefab takes canvas-local coordinates, so its own
		// Start can centre it.
		o.transform.SetParent(canvas, false);
		o.GetComponent<Text>().text = msg;
	}

	public void ShowExpandingMessage(string msg){
		GameObject o = (GameObject)Instantiate (expandingMessages, Vector3.zero, Quaternion.identity);
		o.transform.SetParent(canvas, false);
		o.GetComponent<Text>().text = msg;
	}

	public void ShowSpeed(string message){
		speedTxt.text = message;
	}

	public void ShowTimer(string message){
		timerTxt.text = message;
	}

	public void ShowMoney(string message){
		moneyTxt.text = message;
	}

	/// <summary>
	/// The colour reverts to the text's own after one second, also when calls overlap.
	/// </summary>
	public void ShowMoney(string message, Color clr){
		moneyTxt.text = message;
		StartCoroutine("ChangeColor", clr);
	}

	IEnumerator ChangeColor(Color clr){
		moneyTxt.color = clr;
		// WaitForSeconds counts scaled time, so when the colour reverts depends on Time.timeScale.
		yield return new WaitForSeconds (1);
		moneyTxt.color = moneyColor;
	}

	public void ShowBrief(Sprite brief, string text){
		// Activating the picture's parent is what makes the brief visible.
		briefPic.parent.gameObject.SetActive(true);
		briefPic.GetComponent<Image>().sprite = brief;
		briefTxt.GetComponent<Text>().text = text;
	}

	public void ShowWinGui(string awardStr){
		winGui.SetActive(true);
		// A reward string of "500" is shown as "+500".
		rewardAmount.GetComponent<Text>().text = "+"+ awardStr;
	}

	/// <summary>
	/// 0 to 2 pick a control layout in place of the one shown before and hide the selector; -1 hides
	/// that layout and shows the selector. Any other value does nothing.
	/// </summary>
	void SetControlType(int type){
		// Hiding happens only for values the switch handles, so an unknown value leaves the
		// current layout showing.
		if (controlGUICurrent != null && type >= -1 && type <= 2)
			controlGUICurrent.SetActive(false);
		switch (type) {
			case 0: controlGUICurrent = controlGUI1; controlGUICurrent.SetActive(true); selectControl.SetActive(false); break;
			case 1: controlGUICurrent = controlGUI2; controlGUICurrent.SetActive(true); selectControl.SetActive(false); break;
			case 2: controlGUICurrent = controlGUI3; controlGUICurrent.SetActive(true); selectControl.SetActive(false); break;
			case -1: selectControl.SetActive(true); break;
		}
	}

	public bool ShowAnything(){
		// Returns true while the control selector, the briefing, the win panel or the lose panel
		// is active.
		if (selectControl.activeSelf || briefing.activeSelf || winGui.activeSelf || loseGui.activeSelf)
			return true;
		else
			return false;
	}
		
	public void ShowCarButtons(bool show){
		// Every panel in the array is set to the same state.
		foreach (GameObject go in panelCarButtons) {
			go.SetActive(show);
		}
	}
}
