/*
 * Holds references to the driving HUD's panels and switches them. Pause swaps the pause button for
 * the pause menu, SetControlType keeps at most one of three control panels active while toggling
 * the selector, and SetTransmission shows or hides the transmission panel.
 */
using UnityEngine;

public class GuiController2 : MonoBehaviour {

	public GameObject btnPause;
	public GameObject pauseGui;
    public GameObject resetBtn;
	public GameObject controlGUI1;
    public GameObject controlGUI2;
    public GameObject controlGUI3;
	public GameObject selectControl;
	public GameObject transmissionGui;

    public GameObject noConnectionDialog;
    public GameObject noVideoDialog;

    public Transform gasIndicator;
    public UnityEngine.UI.Image gasLevel;

    public GameObject refuelWithCansDialog;
    public GameObject helpWhenFuelEndedDialog;
    
    /// <summary>
    /// The panel shown last, which the next valid SetControlType call hides.
    /// </summary>
    private GameObject controlGUICurrent;
	
	public void Pause(bool pause)
    {
        // Pause button and pause menu are always in opposite states.
        btnPause.SetActive(!pause);
        pauseGui.SetActive(pause);        
    }

	/// <summary>
	/// 0 to 2 show the matching control panel in place of the one shown before and hide the selector.
	/// -1 hides that panel and shows the selector. Any other value changes nothing.
	/// </summary>
	void SetControlType(int type){
		if (controlGUICurrent != null && type >= -1 && type <= 2)
			controlGUICurrent.SetActive(false);
		switch(type){
		case 0:
			controlGUICurrent = controlGUI1;
			controlGUICurrent.SetActive(true);
            selectControl.SetActive(false);
			break;

		case 1:
            controlGUICurrent = controlGUI2;
            controlGUICurrent.SetActive(true);
            selectControl.SetActive(false);
			break;

        case 2:
            controlGUICurrent = controlGUI3;
            controlGUICurrent.SetActive(true);
            selectControl.SetActive(false);
            break;


        case -1:
            // The current panel stays referenced after being hidden here, so a later 0 to 2 call
            // hides it again before switching.
            selectControl.SetActive(true);
			break;
		}

	}

	void SetTransmission(bool transmission){
		// Visibility simply follows the flag.
		if (transmission)
			transmissionGui.SetActive (true);
		else 
			transmissionGui.SetActive (false);
	}
}
