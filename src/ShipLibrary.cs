using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The ship we have come upon: its pieces stand under this object. SHIP_ENCOUNTER_ID is -1 when
/// there is no encounter.
/// </summary>
public class ShipLibrary : MonoBehaviour {
	public static ShipLibrary instance;
	internal List<ShipItem> ITEMS = new List<ShipItem>();
	internal int SHIP_ENCOUNTER_ID = -1;
	
	void Start () {
		instance = this;
		ITEMS.AddRange(GetComponentsInChildren<ShipItem>());
	}
}
