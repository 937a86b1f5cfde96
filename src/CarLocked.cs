using UnityEngine;

/// <summary>
/// A garage car's price, and whether it is still to be bought.
/// </summary>
public class CarLocked : MonoBehaviour {
	public int carPrice;
	public bool carLocked;
}
