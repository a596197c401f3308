using UnityEngine;

/// <summary>
/// With manual set, removes its object once Time.time passes del2.
/// </summary>
public class DestroyAfterSomeTime : MonoBehaviour {
	internal float del2;
	internal bool manual;
	
	void Update () {
		if (manual && del2 < Time.time) {
			Destroy(gameObject);
		}
	}
}
