/*
 * A white UI text that starts at its parent's centre, rises at speed units per second and fades,
 * then destroys itself after lifeTime seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FloatingMessages : MonoBehaviour {
	public float speed = 100;
	public float lifeTime = 2f;

	RectTransform myRectTransform;
	Text myText;
	private float alpha = 1f;

	IEnumerator Start () {
		myRectTransform = GetComponent<RectTransform>();
		myText = GetComponent<Text>();

		myRectTransform.localPosition = Vector3.zero;
		yield return new WaitForSeconds (lifeTime);
		Destroy (gameObject);
	}

	void Update () {
		myRectTransform.localPosition = new Vector3(myRectTransform.localPosition.x, myRectTransform.localPosition.y+Time.deltaTime*speed, myRectTransform.localPosition.z);
		// Alpha falls by 1 per second, so the text is invisible after one second even though by
		// default the object lives for two.
		alpha -= Time.deltaTime;
		myText.color = new Color (1f, 1f, 1f, alpha);
	}
}
