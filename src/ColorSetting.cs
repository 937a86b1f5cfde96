using UnityEngine;

/// <summary>
/// Paints the car's body and keeps its colour under the car's name. The reward colour opens by video and
/// the time colour by time, each for good; until then choosing it opens its dialog.
/// </summary>
public class ColorSetting : MonoBehaviour {
	public Renderer body;
	public Color[] colors;
	public int rewardColor = -1;	// -1: no colour opens by video
	public int timeColor = -1;		// -1: no colour opens by time

	void Start () {
		Paint(PlayerPrefs.GetInt(name + "Color", 0));
	}

	public void SetColor(int num){
		if (num == rewardColor && PlayerPrefs.GetInt("RewardColorOpened", 0) == 0)
			FindObjectOfType<GarageGUIController>().dialogShowVideo.SetActive(true);
		else if (num == timeColor && PlayerPrefs.GetInt("TimeColorOpened", 0) == 0)
			FindObjectOfType<GarageGUIController>().dialogTimeRemain.SetActive(true);
		else {
			PlayerPrefs.SetInt(name + "Color", num);
			Paint(num);
		}
	}

	public void OpenedRewardColor(){
		PlayerPrefs.SetInt("RewardColorOpened", 1);
		SetColor(rewardColor);
	}

	public void OpenedTimeColor(){
		PlayerPrefs.SetInt("TimeColorOpened", 1);
		SetColor(timeColor);
	}

	void Paint(int num){
		body.material.color = colors[num];
	}
}
