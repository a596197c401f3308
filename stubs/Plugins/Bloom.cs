// Stand-in for Bloom, the camera's image effect (a renderer): only the members that the game's
// scripts call. Enabling and Disabling switch it on and off.
using UnityEngine;

public class Bloom : MonoBehaviour {
	public float bloomIntensity;

	public void Enabling() {
		enabled = true;
	}

	public void Disabling() {
		enabled = false;
	}
}
