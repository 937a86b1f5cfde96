using UnityEngine;

/// <summary>
/// The car's breakable parts and their whole twins, and the interior and dashboard of the saloon camera.
/// </summary>
public class DamageParts : MonoBehaviour {
	public GameObject[] damageParts;
	public GameObject[] wholeParts;
	public GameObject saloon;
	public GameObject dashboard;

	public void SetDamageParts(){
		ShowDamage(true);
	}

	public void SetNoDamageParts(){
		ShowDamage(false);
	}

	void ShowDamage(bool damage){
		foreach (GameObject go in damageParts)
			go.SetActive(damage);
		foreach (GameObject go in wholeParts)
			go.SetActive(!damage);
	}
}
