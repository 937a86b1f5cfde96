/*
 * When an object tagged Player enters this trigger, actionObject is switched on or off as the
 * action field selects.
 */
using UnityEngine;


public enum ActionDo {enable, disable}

public class EnablerDisabler1 : MonoBehaviour {
	public ActionDo action;
	public GameObject actionObject;

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player"){
			if (action == ActionDo.enable)
				actionObject.SetActive(true);
			else
				actionObject.SetActive(false);
		}
		// This log runs on every trigger entry, whatever the collider's tag.
		Debug.Log(action.ToString()+" "+actionObject.name);
	}

	void Update () {

	}
}
