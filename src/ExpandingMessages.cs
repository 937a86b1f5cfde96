/*
 * A UI text that starts at its parent's centre, grows and fades, then destroys itself after
 * lifeTime seconds of scaled time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ExpandingMessages : MonoBehaviour {
	public float speed = 100;
	public float lifeTime = 2f;
	public Color color;

	RectTransform myRectTransform;
	Text myText;
	private float alpha = 1f;

	/// <summary>
	/// As a coroutine, Start runs up to its first yield before the first Update, so the cached
	/// components are ready there.
	/// </summary>
	IEnumerator Start () {
		myRectTransform = GetComponent<RectTransform>();
		myText = GetComponent<Text>();

		myRectTransform.localPosition = Vector3.zero;
		yield return new WaitForSeconds (lifeTime);
		Destroy (gameObject);
	}

	void Update () {
		myRectTransform.localScale = new Vector3(myRectTransform.localScale.x+Time.deltaTime*speed, 
			myRectTransform.localScale.y+Time.deltaTime*speed, 
			myRectTransform.localScale.z+Time.deltaTime*speed);
		// Alpha drops by 0.5 per second, so with lifeTime 2 it goes from 1 to 0 just as the object
		// is destroyed.
		alpha -= Time.deltaTime*0.5f;
		myText.color = new Color (color.r, color.g, color.b, alpha);
	}
}
