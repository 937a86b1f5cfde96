/*
 * Controls a driving scene around the object tagged Player. Escape toggles pause, which freezes
 * time and audio and switches the pause GUI. Every sixth frame the car's planar speed decides
 * whether the reset button shows. Buttons restart the scene, go to the menu, reset the car, refuel
 * through its Gasoline component and toggle its damage parts.
 */
using EVP;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class GameController2 : MonoBehaviour {
	public GameObject[] camType;

	GuiController2 guiCtrl;
	bool isPause = false;
	int showSpeedCounter = 0;

	Transform curCar;
	Rigidbody curCarRigidbody;

    int saloonNumCam;

	public string loadingScene = "Preview";
	public string menuScene = "Menu";

	void Awake(){
		guiCtrl = GetComponent<GuiController2>();
		
		// An object tagged Player must exist when Awake runs; its Rigidbody feeds the speed check.
		curCar = GameObject.FindGameObjectWithTag("Player").transform;
		curCarRigidbody = curCar.GetComponent<Rigidbody>();
	}

	void Start(){
		UnpauseTime();
	}
		
	void Update(){
		if (Input.GetKeyDown(KeyCode.Escape))
			SetPause();

        CalcSpeed();
    }

	public void SetPause(){
		isPause = !isPause;
		guiCtrl.Pause(isPause);
		if (isPause == true)
			PauseTime ();
		else
			UnpauseTime ();
	}

	void PauseTime(){
		Time.timeScale = Constants.FREEZE_TIME;
		AudioListener.pause = true;
	}

	void UnpauseTime()
    {
        Time.timeScale = 1;
		AudioListener.pause = false;
	}
		

	public void OnBtnRestart(){
		UnpauseTime();
        // The current scene name is stored under playerLevel before loadingScene opens.
        PlayerPrefs.SetString("playerLevel", Application.loadedLevelName);
		Application.LoadLevel(loadingScene);
	}

	public void OnBtnMenu(){
		UnpauseTime();
		Application.LoadLevel(menuScene);
	}

	public void ResetCar(){
		curCar.position += Vector3.one;
		float y = curCar.eulerAngles.y;
		curCar.rotation = Quaternion.identity;
		curCar.Rotate(0,y,0); 
	}

	void CalcSpeed(){
		if(++showSpeedCounter > 5){
			showSpeedCounter = 0;

			// This is the same formula as GameController's, but here the value only drives the
			// reset button and is never displayed.
			float speed = new Vector2( Vector3.Dot(curCarRigidbody.velocity, curCar.forward), 
				Vector3.Dot(curCarRigidbody.velocity, curCar.right)).magnitude * 3.6f;

			if(speed < 1){
				guiCtrl.resetBtn.SetActive(true);
			}else{
				guiCtrl.resetBtn.SetActive(false);
			}
		}
	}

	public void SetCarDamage(bool damage){
		if(damage)
			curCar.GetComponent<DamageParts>().SetDamageParts(); 
		else
			curCar.GetComponent<DamageParts>().SetNoDamageParts();
	}

	public GameObject GetPlayerCar(){
		return curCar.gameObject;
	}

	IEnumerator CheckInternetConnection(){
        // If the request returns an error, the no-connection dialog opens; otherwise the no-video
        // dialog opens.
        WWW www = new WWW("http://google.com");
		yield return www;
		if (www.error != null)
			guiCtrl.noConnectionDialog.SetActive(true);
		else
			guiCtrl.noVideoDialog.SetActive(true);
	}

	public void OnBtnRefuel(){
		curCar.GetComponent<Gasoline>().OnBtnRefuel();
	}

	public void RefuelWithCans(){
        curCar.GetComponent<Gasoline>().RefuelWithCans();
	}

	void SetCamera(int numCam){
        // Both interior objects must be assigned; otherwise the camera number changes nothing.
        if (curCar.GetComponent<DamageParts>().saloon && curCar.GetComponent<DamageParts>().dashboard) {
            // The interior parts show only for the camera number equal to saloonNumCam and hide
            // for every other.
            if (numCam == saloonNumCam) {
                curCar.GetComponent<DamageParts>().saloon.SetActive(true);
                curCar.GetComponent<DamageParts>().dashboard.SetActive(true);
            }
            else {
                curCar.GetComponent<DamageParts>().saloon.SetActive(false);
                curCar.GetComponent<DamageParts>().dashboard.SetActive(false);
            }
        }
	}
}
