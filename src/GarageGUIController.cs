/*
 * Holds the garage's car and tuning panels and toggles their buttons and labels in matched sets. A
 * car is shown either locked, with price, buy button and lock icon, or unlocked, with the select
 * button or the selected label. A part is shown either with its price and buy button or with the
 * installed label. The money text can briefly flash a colour.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GarageGUIController : MonoBehaviour {
	public GameObject selectBtn;
	public GameObject selectLbl;
	public GameObject priceLbl;
	public GameObject buyBtn;
	public GameObject lockIcon;
	public GameObject dialogBuying;
	public GameObject dialogBuyingPart;
	public GameObject dialogNoMoney;
	public GameObject dialogFreeCoins;
	public GameObject dialogShowVideo;
	public GameObject dialogTimeRemain;
	public GameObject dialogNoConnection;
	public GameObject dialogNoVideo;
	public GameObject partPriceLbl;
	public GameObject partBuyBtn;
	public GameObject partInstalledLbl;
	public Text message;

	public Text moneyTxt;

	string prefacePrice = "price : ";
	Color moneyColor;

	void Awake(){
		// Stores the text's starting colour so that ChangeColor can restore it.
		moneyColor = moneyTxt.color;
	}

	public void CarLocked(bool locked){
		// The selected label is hidden here; CarSelected then shows it for the chosen car.
		selectBtn.SetActive(!locked);
		selectLbl.SetActive(false);
		priceLbl.SetActive(locked);
		buyBtn.SetActive(locked);
		lockIcon.SetActive(locked);
	}
		
	public void SetPrice(int price){
		// A price of 500 is shown as "price : 500".
		priceLbl.GetComponent<Text>().text = prefacePrice + price;
	}

	public void CarSelected(bool selected){
		// Exactly one of the select button and the selected label is shown.
		selectBtn.SetActive(!selected);
		selectLbl.SetActive(selected);
	}

	public void ShowDialogNoVideo(){
		dialogNoVideo.SetActive(true);
	}

	public void ShowDialogFreeCoins(){
		dialogFreeCoins.SetActive(true);
	}
	public void ShowMoney(string message){
		moneyTxt.text = message;
	}

	/// <summary>
	/// The colour reverts to the text's own after one second, the same as in GUIController.
	/// </summary>
	public void ShowMoney(string message, Color clr){
		moneyTxt.text = message;
		StartCoroutine("ChangeColor", clr);
	}

	IEnumerator ChangeColor(Color clr){
		moneyTxt.color = clr;
		yield return new WaitForSeconds (1);
		moneyTxt.color = moneyColor;
	}

	/// <summary>
	/// Hides every car action control.
	/// </summary>
	public void DisabledAll(){
		selectBtn.SetActive(false);
		selectLbl.SetActive(false);
		priceLbl.SetActive(false);
		buyBtn.SetActive(false);
		lockIcon.SetActive(false);
	}

	public void ShowPartPrice(string price){
		// The price label and buy button show together while the installed label hides;
		// ShowInstalled does the reverse.
		partPriceLbl.SetActive(true);
		partPriceLbl.GetComponent<Text>().text = prefacePrice + price;
		partBuyBtn.SetActive(true);
		partInstalledLbl.SetActive(false);
	}

	public void ShowInstalled(){
		partPriceLbl.SetActive(false);
		partBuyBtn.SetActive(false);
		partInstalledLbl.SetActive(true);
	}

	public void ShowMessage(string msg){
		message.text = msg;
	}
}
