/*
 * A minimal garage: one button returns to the menu, and SetColor applies a colour to the first
 * ColorSetting found.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class GarageController2 : MonoBehaviour {
	public void OnBtnExit(){
		SceneManager.LoadScene(Constants.MENU_SCENE);
	}

	public void SetColor(int num){
		FindObjectOfType<ColorSetting>().SetColor(num);
	}
}
