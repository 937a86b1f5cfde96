/*
 * Sets the Gasoline refuelling flag while the Player-tagged collider is inside this trigger and
 * clears it when that collider leaves.
 */
using UnityEngine;


public class GasStationPlace : MonoBehaviour {
	Gasoline gasoline;

	void Start () {
		// The flag always goes to the Gasoline instance found here at Start.
		gasoline = FindObjectOfType<Gasoline>();
	}
		
	void OnTriggerEnter(Collider other){
		if(other.tag == "Player")
			gasoline.Refueling = true;
	}

	void OnTriggerExit(Collider other){
		if(other.tag == "Player")
			gasoline.Refueling = false;
	}
}
