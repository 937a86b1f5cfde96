/*
 * Pulses this Image by tweening its scale toward the set offset and back over one second, forever.
 */
using UnityEngine;
using DG.Tweening;

public class GuiDoScale : MonoBehaviour {

	private RectTransform rectTransform;
	public Vector3 scale;


    private void Start()
	{
        rectTransform = GetComponent<UnityEngine.UI.Image>().rectTransform;
		rectTransform.DOScale(scale, 1).SetRelative().SetLoops(-1, LoopType.Yoyo);
	}

	public void Pause()
	{
		// Pauses tweens on this rect.
		rectTransform.DOPause();
	}
}
