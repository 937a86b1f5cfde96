/*
 * Handles the main menu buttons: loading scenes by name, opening store and social links, quitting
 * through a confirmation panel and asking AdsManager for more games. The rate and more-games
 * buttons are shown only for the Google Play market.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {

	public string playLevel;
    public string freeRideLevel;
    public string garageLevel;

    public string bundleIdentifier;
	public string vkLink;
	public string fbLink;

	public GameObject menuPanel;
	public GameObject loadingLbl;
	public GameObject exitPanel;

    public GameObject btnRate;
    public GameObject btnTryOurGames;

    private void Awake()
    {
        // Without an AdsManager, both buttons keep whatever state the scene gave them.
        if(AdsManager.Instance)
        {
            if (AdsManager.Instance.market == AdsManager.Market.GOOGLE_PLAY)
            {
                btnRate.SetActive(true);
                btnTryOurGames.SetActive(true);
            }
            else
            {
                btnRate.SetActive(false);
                btnTryOurGames.SetActive(false);
            }
        }
    }

    public void OnBtnPlay(){

        Application.LoadLevel(playLevel);

    }

    public void OnBtnMore()
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowMoreGames();
        }
    }


    public void OnBtnRate(){

		if (bundleIdentifier != string.Empty && !bundleIdentifier.Equals(string.Empty))
        {
            // bundleIdentifier becomes the id query value of the store page address.
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + bundleIdentifier);

        } else {
			// An empty identifier only logs and opens nothing.
			Debug.Log("Google Play Game Link not defined");
		}

    }

    public void OnBtnGarage()
    {
        // Only the garage path switches to the loading label before loading; Play and FreeRide
        // load directly.
        LoadingScreen();

        Application.LoadLevel(garageLevel);
    }

    public void OnBtnExit(){
		// Exit only opens the confirmation; OnBtnExitOk actually quits.
		exitPanel.SetActive (true);
	}

	public void OnBtnExitOk(){

		Application.Quit ();
	}

    public void OnBtnExitTryOurGames()
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowMoreGames();
        }
    }

    public void OnBtnFreeRide()
    {
        Application.LoadLevel(freeRideLevel);

    }

	public void OnBtnVk(){

		if (vkLink != string.Empty && !vkLink.Equals(string.Empty))
        {
            // vkLink is opened as given, with no prefix added.
            Application.OpenURL(vkLink);
            
		} else {
			Debug.Log("Social Group Link not defined");
		}
	}

	public void OnBtnFb(){
		
		
		if (fbLink != string.Empty && !fbLink.Equals(string.Empty))
        {

            Application.OpenURL(fbLink);

        } else {
			Debug.Log("Social Group Link not defined");
		}
	}

	void LoadingScreen(){
		// Hides the menu and shows the loading label.
		menuPanel.SetActive (false);
		loadingLbl.SetActive (true);
	}



}
