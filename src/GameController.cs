/*
 * Runs a mission scene. In Awake it activates the saved car at the start point and caches the GUI,
 * timer and money components on this object. Each frame, Escape toggles pause unless a blocking
 * panel is open, and while calcSpeed is set the HUD speed is refreshed every sixth frame. Winning
 * or losing stops the timer, freezes time and shows the result panel, plus an advert when an ad
 * manager exists.
 */
using UnityEngine;
using UnityEngine.UI;


public class GameController : MonoBehaviour {
	public Transform startPoint;

	public GameObject[] cars;
	public GameObject navigator;
	[HideInInspector]
	public bool calcSpeed;

	GUIController guiCtrl;
	bool isPause = false;
	Timer timer;
	PlayerMoney money;

	GameObject curCar;
	Rigidbody curCarRigidbody;
	Transform curCarTransform;

	int showSpeedCounter = 0;

	public string loadingScene = "loading";
	public string menuScene = "menu2";

	void Awake(){
		// This runs before the component lookups because it needs only cars and startPoint.
		LoadCar();

		guiCtrl = GetComponent<GUIController>();
		timer = GetComponent<Timer>();
		money = GetComponent<PlayerMoney>();
	}

	void Start(){
		UnpauseTime();

		calcSpeed = true;
	}

	public void PlayerWin(string moneyAward){
		timer.StopTimer();
		PauseTime();
		navigator.SetActive(false);
		guiCtrl.ShowWinGui(moneyAward);

		if (AdsManager.Instance)
			AdsManager.Instance.ShowAds(Location.MissionEnd);
	}

	public void PlayerLose(){
		timer.StopTimer();
		PauseTime();
		navigator.SetActive(false);
		guiCtrl.loseGui.SetActive(true);

		if (AdsManager.Instance)
			AdsManager.Instance.ShowAds(Location.MissionEnd);
	}

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape) && !guiCtrl.ShowAnything())
			SetPause();

		if(calcSpeed)
			CalcSpeed();
	}

	void LoadCar(){
		// The saved index must be valid for cars; it is 0 when nothing has been saved.
		int num_car = PlayerPrefs.GetInt ("SelectedCarIndex", 0);

        // Every car is hidden first, so only the selected one stays active.
        for (int i = 0; i < cars.Length; i++) {
            cars[i].SetActive(false);
        }

        curCar = cars[num_car];
		
		curCar.SetActive(true);
        curCarRigidbody = curCar.GetComponent<Rigidbody>();
        curCarTransform = curCar.transform;
        curCarTransform.position = startPoint.position;
		curCarTransform.rotation = startPoint.rotation;
    }

	public void StartTimer(float time){
		timer.StartTimer(time);
	}

	public void StopTimer(){
		timer.StopTimer();
	}

	public void AddMoney(int _money){
        money.AddMoney (_money, false);
	}

	public void TimeIsOut(){
        try
        {
            // Any exception here is ignored, so PlayerLose still runs even without a
            // MissionsController.
            FindObjectOfType<MissionsController>().SendMessage("TimeIsOut");
        }
        catch { }
        PlayerLose();
	}

	public void OnBtnRestart(){
		UnpauseTime();
		// Time is unpaused before loading because Time.timeScale carries over into the next scene.
		Application.LoadLevel(loadingScene);
	}

	public void OnBtnMenu(){
		UnpauseTime();
		Application.LoadLevel(menuScene);
	}

	public void SetPause(){
		isPause = !isPause;
		guiCtrl.Pause(isPause);
		if (isPause == true)
			PauseTime ();
		else
			UnpauseTime ();
	}

	public void PauseTime(){
		// Pausing also mutes all audio through AudioListener.pause.
		Time.timeScale = Constants.FREEZE_TIME;
		AudioListener.pause = true;
	}

	public void UnpauseTime()
    {
        Time.timeScale = 1;
		AudioListener.pause = false;
	}

	public void ResetCar(){
        // Moves the car by one unit on every axis, then keeps only its yaw so that it stands
        // upright.
        curCarTransform.position += Vector3.one;
        float y = curCarTransform.eulerAngles.y;
        curCarTransform.rotation = Quaternion.identity;
        curCarTransform.Rotate(0,y,0); 
	}
		
	void CalcSpeed(){
		// The counter goes from 1 to 6 and resets on the sixth call, so the HUD updates every
		// sixth frame.
		if(++showSpeedCounter > 5){
			showSpeedCounter = 0;

			// Only the forward and sideways parts of the velocity count, and vertical motion is
			// ignored. Multiplying by 3.6 turns m/s into km/h, so 10 m/s forward gives 36.
			float speed = new Vector2( Vector3.Dot(curCarRigidbody.velocity, curCarTransform.forward), 
				Vector3.Dot(curCarRigidbody.velocity, curCarTransform.right)).magnitude * 3.6f;

 			// The "0." format rounds to a whole number, so 35.6 shows as "36".
 			guiCtrl.ShowSpeed(speed.ToString("0."));

			// Below 1 km/h the reset button is shown; otherwise it is hidden.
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
		return curCar;
	}
}
