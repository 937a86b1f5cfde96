/*
 * Drives a scene built on the EVP vehicle components, finding most of them at call time with
 * FindObjectOfType. Each frame, Escape toggles pause and the vehicle's speed decides whether the
 * reset button shows. Buttons forward to the lights, camera, refuelling and input settings, and
 * the light buttons also update the GUI state.
 */
using EVP;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class GameController3 : MonoBehaviour {
	bool isPause = false;

	GuiController3 guiCtrl;
    VehicleController vehicleController;

	void Awake(){
		guiCtrl = GetComponent<GuiController3>();
        // A VehicleController must be in the scene at Awake, because Update reads it every frame.
        vehicleController = FindObjectOfType<VehicleController>();
	}
		
	void Update(){
		if (Input.GetKeyDown(KeyCode.Escape))
			SetPause();

        // The reset button is checked every frame here, not every sixth frame.
        if (vehicleController.speed < 1) {
            guiCtrl.resetBtn.SetActive(true);
        } else {
            guiCtrl.resetBtn.SetActive(false);
        }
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
        // Saves the active scene's name under SCENE_TO_LOAD_PREF and then opens the loading scene.
        PlayerPrefs.SetString (Constants.SCENE_TO_LOAD_PREF, SceneManager.GetActiveScene().name);
		SceneManager.LoadScene (Constants.LOAD_SCENE);
	}

	public void OnBtnMenu(){
		UnpauseTime();
		SceneManager.LoadScene(Constants.MENU_SCENE);
	}

	public void OnBtnContinue(){
		// Continue uses the same toggle as Escape, so it unpauses only when called while paused.
		SetPause ();
	}

	public void SetCarDamage(bool damage){
        // Only false does anything, resetting the meshes; true leaves the car as it is.
        if (!damage)
            FindObjectOfType<VehicleDamage>().ResetMeshes();
	}

	public void SetManualTransmission(bool manualTransmission){
        // The InputManager3 component must sit on this same object.
        GetComponent<InputManager3>().ManualTransmission = manualTransmission;
    }

    public void SetControlType(int controlType){
        GetComponent<InputManager3>().ControlType = controlType;
    }

    public void OnBtnResetCar(){
        FindObjectOfType<VehicleStandardInput>().ResetCar();
    }

    public void OnBtnChangeCam(){
        FindObjectOfType<VehicleCameraController>().NextCameraMode();
    }

    public void OnBtnEmergency(){
        // The light is switched first, and then the GUI reflects the press.
        FindObjectOfType<Lights>().Emergency();
        guiCtrl.EmergencyPressed();
    }

    public void OnBtnLeftLight(){
        FindObjectOfType<Lights>().LeftLight();
        guiCtrl.LeftLightPressed();
    }

    public void OnBtnRightLight(){
        FindObjectOfType<Lights>().RightLight();
        guiCtrl.RightLightPressed();
    }

    public void OnBtnFrontLight(){
    }

    IEnumerator CheckInternetConnection(){
        WWW www = new WWW("http://google.com");
        yield return www;
        // If the request returns an error, the no-connection dialog opens; otherwise the no-video
        // dialog opens.
        if (www.error != null)
            guiCtrl.noConnectionDialog.SetActive(true);
        else
            guiCtrl.noVideoDialog.SetActive(true);
    }

    public void OnBtnRefuel(){
        FindObjectOfType<Gasoline>().OnBtnRefuel();
    }

    public void RefuelWithCans(){
        FindObjectOfType<Gasoline>().RefuelWithCans();
    }
}
