/*
 * Runs the garage: it cycles through car models, shows each one's lock, price and selection state,
 * and handles buying cars and tuning parts with the player's money. The selected car index and
 * each car's unlocked flag are kept in PlayerPrefs, and GameController reads the index back to
 * spawn the chosen car. The buy buttons only open a confirm or no-money dialog, while the purchase
 * methods deduct the price and save. Colour rewards go through rewarded ads, with a connection
 * check when no ad can be shown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GarageController : MonoBehaviour {
	public GameObject[] cars;
	public string menuSceneName;

	int curCarIndex;
	int selCarIndex;

	GarageGUIController guiController;
	PlayerMoney money;
	TuningController tuningCtrl;

	public int freeCoinsReward = 1000;

	void Awake(){
		guiController = GetComponent<GarageGUIController>();
		money = GetComponent<PlayerMoney>();
		tuningCtrl = GetComponent<TuningController>();
	}

	void Start () {
		// Without a saved key, selCarIndex stays 0, so the first car is both selected and shown.
		if (PlayerPrefs.HasKey("SelectedCarIndex"))
			selCarIndex = PlayerPrefs.GetInt("SelectedCarIndex");
		curCarIndex = selCarIndex;
		ShowCar(curCarIndex);
	}
		
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape))
			Application.LoadLevel(menuSceneName);
	}

	public void OnBtnExit(){
		Application.LoadLevel(menuSceneName);
	}

	public void OnBtnNext(){
		curCarIndex++;
		// Next wraps around: with 3 cars, index 2 goes to 0.
		if(curCarIndex == cars.Length)
			curCarIndex = 0;
		ShowCar(curCarIndex);
	}

	public void OnBtnPrev(){
		curCarIndex--;
		// Prev from index 0 goes to the last car.
		if(curCarIndex == -1)
			curCarIndex = cars.Length-1;
		ShowCar(curCarIndex);
	}

	public void OnBtnBuy(){
		int m = money.GetMoney();
		int p = cars[curCarIndex].GetComponent<CarLocked>().carPrice;
		// An exact balance is enough, so 500 money can buy a car priced at 500.
		if(m >= p)
			guiController.dialogBuying.SetActive(true);
		else
			guiController.dialogNoMoney.SetActive(true);
	}

	public void OnBtnBuyPart(){
		int m = money.GetMoney();
		int p = tuningCtrl.GetCurrentPartPrice();
		if(m >= p)
			guiController.dialogBuyingPart.SetActive(true);
		else
			guiController.dialogNoMoney.SetActive(true);
	}
			
	public void FreeCoinsReward(){
		money.AddMoney(freeCoinsReward, false);
	}

	public void OnBtnFreeCoins(){
		guiController.ShowDialogFreeCoins();
	}

	public void OnBtnShowRewardedVideo(){
		OnBtnUnlockColor();
	}

	public void OnBtnSelect(){
		selCarIndex = curCarIndex;
		// The choice is saved at once, so it persists after leaving the garage.
		PlayerPrefs.SetInt("SelectedCarIndex", selCarIndex);
		ShowCar(curCarIndex);
	}

	void ShowCar(int index){
		// Afterwards only the car at index is active. Callers pass curCarIndex, because the lock
		// check reads curCarIndex rather than index.
		foreach (GameObject go in cars){
			go.SetActive(false);
		}
		cars[index].SetActive(true);
		CheckCarLock();
	}

	void CheckCarLock(){
		CarLocked car = cars[curCarIndex].GetComponent<CarLocked>();
		// A car already marked unlocked is not checked again; a locked one is opened if its saved
		// flag is set.
		if(car.carLocked)
			car.carLocked = IsCarLocked();
			
		if(car.carLocked){
			guiController.CarLocked(true);
			guiController.SetPrice(car.carPrice);
		}else{
			guiController.CarLocked(false);
			CheckCarSelect();
		}
	}
		
	bool IsCarLocked(){
		// For index 2 the key is "Car2Open"; a value of 0, or no saved value, means locked.
		int l = PlayerPrefs.GetInt("Car"+curCarIndex+"Open", 0);
		if(l == 0)
			return true;
		return false;
	}

	void CheckCarSelect(){
		guiController.CarSelected(curCarIndex == selCarIndex);
	}

	public void PlayerBuyCar(){
		int p = cars[curCarIndex].GetComponent<CarLocked>().carPrice;
        // The price is deducted by adding it as a negative amount.
        money.AddMoney(-p, false);
		// Saving the flag and clearing carLocked keeps the prefs and the scene in step; ShowCar
		// then swaps the price and lock UI for the select controls.
		PlayerPrefs.SetInt("Car"+curCarIndex+"Open", 1);
		cars[curCarIndex].GetComponent<CarLocked>().carLocked = false;
		ShowCar(curCarIndex);
	}

	public void PlayerBuyPart(){
		int p = tuningCtrl.GetCurrentPartPrice();
        money.AddMoney(-p, false);
		tuningCtrl.PlayerBuyPart();
	}

	public Transform GetCarTransform(){
		return cars[curCarIndex].transform;
	}

	public void OnBtnUnlockColor(){
        // Without an ad manager nothing happens; if the rewarded ad cannot be shown, the
        // connection check starts.
        if (AdsManager.Instance && !AdsManager.Instance.ShowAdsReward())
        {
            StartCoroutine("CheckInternetConnection");
        }
	}

	IEnumerator CheckInternetConnection(){
        WWW www = new WWW("http://google.com");
		yield return www;
		if (www.error != null)
			guiController.dialogNoConnection.SetActive(true);
		else
			guiController.dialogNoVideo.SetActive(true);
	}

	public void OpenedRewardColor(){
		// This acts on the first ColorSetting found, while SetColor targets the current car's own.
		FindObjectOfType<ColorSetting>().OpenedRewardColor();
	}

	public void OpenedTimeColor(){
        FindObjectOfType<ColorSetting>().OpenedTimeColor();
        // Closes the time-remaining dialog if it is open.
        if (guiController.dialogTimeRemain.activeSelf) {
            guiController.dialogTimeRemain.SetActive(false);
        }
    }

	public void SetColor(int num){
		cars[curCarIndex].GetComponent<ColorSetting>().SetColor(num);
	}
}
