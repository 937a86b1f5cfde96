using UnityEngine;

/// <summary>
/// A turn lamp: while its object is active, its light blinks on and off every blinkTime seconds.
/// </summary>
public class Povorot : MonoBehaviour {
	public GameObject lamp;
	public float blinkTime = 0.5f;

	float time;

	void Update () {
		time += Time.deltaTime;
		if (time >= blinkTime){
			time = 0;
			lamp.SetActive(!lamp.activeSelf);
		}
	}
}
