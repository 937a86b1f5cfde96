using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the image in, starts fading out after showLogoDelay seconds, and loads nextLevelName once
/// it is nearly transparent.
/// </summary>
public class ScreenFader : MonoBehaviour {

	public string nextLevelName; // имя сцены для загрузки


    public float fadeSpeed = 1.5f;          // скорость переходов
	public float showLogoDelay = 5f;		// время ожидания перед исчезновением картинки

	/// <summary>
	/// Both colours are white; only alpha differs, so this fades opacity alone.
	/// </summary>
	private Color32 colorClear = new Color32(255, 255, 255, 0);	// прозрачный цвет уровня яркости
	private Color32 colorOpaque = new Color32 (255, 255, 255, 255);// белый цвет уровня яркости

	Image image;	// объект, отображающий изображение подложки

	bool up = true;

	void Awake(){
		// Кешируем компонент картинки
		image = GetComponent<Image> ();

		// Устанавливаем начальное значение прозрачности для объекта - максимальная прозрачность для скрывающей экран картинки
		image.color = colorClear;

		// Задаем таймаут для начала исчезновения картинки
		Invoke ("ShowLogo", showLogoDelay);
	}

	void ShowLogo(){
		up = false;
	}

	// Update is called once per frame
	void Update () {
		if (up) {
			// Картинка проявляется
			image.color = Color32.Lerp (image.color, colorOpaque, fadeSpeed * Time.deltaTime);

		} else {
			// а затем исчезает, прозрачность изменяем до тех пор, пока картинка не станет невидимой
			image.color = Color32.Lerp (image.color, colorClear, fadeSpeed * Time.deltaTime);

			// here we auto load nextlevel
			if (image.color.a <= 0.01f && nextLevelName != null && !nextLevelName.Equals(string.Empty)) {
				Application.LoadLevel (nextLevelName);
			}
		
		}
	}
}
