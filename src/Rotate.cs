using UnityEngine;


/// <summary>
/// Скрипт задающий вращение элементам.
/// </summary>
public class Rotate : MonoBehaviour {

	/// <summary>
	/// Кешируем трансформ для оптимизации.
	/// </summary>
	Transform myTransform;

    /// <summary>
    /// Скорость вращения для объекта.
    /// </summary>
    public float rotateSpeed = 50.0f;

	// Use this for initialization
	void Start () {
		// Тут получаем кешированный трансформ.
		myTransform = transform;

	}
	
	// Update is called once per frame
	void Update () {
		// Если скорость больше нуля, то вращаем объект.
		if (rotateSpeed > 0) {
			// Задаем вращение вокруг оси Y.
			myTransform.Rotate(Vector3.up, rotateSpeed*Time.deltaTime);
		}
		else{
			// Отключаем скрипт.
			enabled = false;
		}
	}
}
