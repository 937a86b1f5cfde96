/*
 * Start and LateUpdate are both empty, so this component does nothing per frame.
 */
using UnityEngine;

public class LockXRotation : MonoBehaviour {
	
	void Start () {
			
	}
	
	void LateUpdate () {
	
	}
}
