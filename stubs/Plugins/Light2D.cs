// Stand-in for Light2D, the 2D light asset: only the member that the game's scripts call.
using UnityEngine;

public class Light2D : MonoBehaviour {
	public float LightRadius = 1f;
}
