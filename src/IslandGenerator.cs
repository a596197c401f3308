using UnityEngine;

/// <summary>
/// The island we are at: its blocks stand under this object.
/// </summary>
public class IslandGenerator : MonoBehaviour {
	public static IslandGenerator instance;
	public int index;
	
	void Start () {
		instance = this;
	}
}
