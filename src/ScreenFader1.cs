using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts opaque black, blends to opaque white, then fades alpha out and loads nextLevelName.
/// </summary>
public class ScreenFader1 : MonoBehaviour {

	public string nextLevelName;
    public float fadeSpeed = 1.5f;      //скорость переходов
	public float showLogoDelay = 5f;		//время ожидания перед исчезновением картинки

	Color32 colorBlack = new Color32(0, 0, 0, 255);	//начальный чёрный цвет, закрывающий экран
	Color32 colorWhite = new Color32 (255, 255, 255, 255);//белый цвет
	
    Color32 colorClear = new Color32(255, 255, 255, 0);	//прозрачный цвет
	Color32 colorOpaque = new Color32 (255, 255, 255, 255);  //белый цвет уровня яркости 
	
	

	Image image;	// объект, отображающий изображение подложки

	bool up = true;

	void Awake(){
		// Кешируем компонент картинки
		image = GetComponent<Image> ();
		
		
	  // Устанавливаем начальный цвет для объекта 

		image.color = colorBlack;
		

     // Задаем таймаут для начала исчезновения 

		Invoke ("ShowLogo", showLogoDelay);
		
		
	}

       void ShowLogo()
	{
		up = false;
     		
    }
	

	// Update is called once per frame
	void Update () {

	    

		if (up) {
			// Картинка становится белой
			image.color = Color32.Lerp (image.color, colorOpaque, fadeSpeed * Time.deltaTime);

		  
		  } else  {
			
			image.color = Color32.Lerp (image.color, colorClear, fadeSpeed * Time.deltaTime);

			// Same load rule as ScreenFader: alpha at 0.01 or below and a non-empty name.
			if (image.color.a <= 0.01f && nextLevelName != null && !nextLevelName.Equals(string.Empty)) {
				Application.LoadLevel (nextLevelName);
			}
		
		}

    }

	}
