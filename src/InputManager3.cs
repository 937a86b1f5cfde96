using UnityEngine;

/// <summary>
/// The free ride's controls: the control panel of the chosen type and the manual transmission panel.
/// </summary>
public class InputManager3 : MonoBehaviour {
	public GameObject[] controlPanels;
	public GameObject transmissionPanel;

	/// <summary>
	/// Shows the panel at that index, hides the others and the control selector.
	/// </summary>
	public int ControlType {
		set {
			for (int i = 0; i < controlPanels.Length; i++)
				controlPanels[i].SetActive(i == value);
			GetComponent<GuiController3>().selectControlGui.SetActive(false);
		}
	}

	public bool ManualTransmission {
		set {
			transmissionPanel.SetActive(value);
		}
	}
}
