using UnityEngine;

/// <summary>
/// One piece of a ship, built from tile number TILE_INDEX.
/// </summary>
public class ShipItem : MonoBehaviour {
	public int TILE_INDEX;
}
