/*
 * Loads the scene named exitLevel when Escape is pressed.
 */
using UnityEngine;


public class ExitByEscBtn : MonoBehaviour {
	public string exitLevel = "ads";

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel(exitLevel);
	}
}
