using UnityEngine;

/// <summary>
/// With manual set, removes its object once Time.time passes delay.
/// </summary>
public class DestroyAfterSomeTime : MonoBehaviour {
	internal float delay;
	internal bool manual;
	
	void Update () {
		if (manual && delay < Time.time) {
			Destroy(gameObject);
		}
	}
}
