using UnityEngine;

/// <summary>
/// Slows the body while it is above where it started.
/// </summary>
public class IfAboveThenSlow : MonoBehaviour {
	float start_y;
	
	void Start () {
		start_y = transform.position.y;
	}
	
	void Update () {
		if (rigidbody != null && transform.position.y > start_y) {
			rigidbody.velocity = rigidbody.velocity * 0.5f;
		}
	}
}
