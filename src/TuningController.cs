using UnityEngine;

/// <summary>
/// Tuning parts, bought in order. The number bought is kept in PlayerPrefs, so the current part is the
/// first not yet bought.
/// </summary>
public class TuningController : MonoBehaviour {
	public int[] partPrices;

	int curPart;
	GarageGUIController guiController;

	void Awake(){
		guiController = GetComponent<GarageGUIController>();
		curPart = PlayerPrefs.GetInt("PartsInstalled", 0);
	}

	void Start () {
		ShowPart();
	}

	public int GetCurrentPartPrice(){
		return partPrices[curPart];
	}

	public void PlayerBuyPart(){
		curPart++;
		PlayerPrefs.SetInt("PartsInstalled", curPart);
		ShowPart();
	}

	void ShowPart(){
		if (curPart < partPrices.Length)
			guiController.ShowPartPrice(partPrices[curPart].ToString());
		else
			guiController.ShowInstalled();
	}
}
