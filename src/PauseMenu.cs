using UnityEngine;

/// <summary>
/// Where the radial menu was opened, and which of its buttons is held.
/// </summary>
public class PauseMenu : MonoBehaviour {
	public static PauseMenu instance;
	internal Vector3 initial_radial;
	internal int pressed;
	
	void Start () {
		instance = this;
	}
}
