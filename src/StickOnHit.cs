using UnityEngine;

/// <summary>
/// Kept all the effect for sticking grapples
/// </summary>
public class StickOnHit : MonoBehaviour
{
	private bool sticked;
	
	private Vector3 pos;
	
	private Quaternion rot;
	
	/// <summary>
	/// Raises the collision enter event.
	/// Sticks impaled grapples to objects
	/// </summary>
	/// <param name="collision">
	/// A <see cref="Collision"/>
	/// </param>
	private void OnCollisionEnter(Collision collision) {
		this.sticked = true;
		// Parenting keeps the hook moving with whatever it hit.
		this.transform.parent = collision.collider.transform;
		this.pos = this.transform.localPosition;
		this.rot = this.transform.localRotation;
		// Removing the rigidbody and collider stops physics and further collision events, so this
		// runs once.
		Object.Destroy(this.gameObject.rigidbody);
		Object.Destroy(this.gameObject.collider);
		if (this.name.Contains("Grapple")) {
			SFX.instance.PlaySound2("grapple_impact", false, Vector3.zero, Random.Range(0.8f, 1.2f));
		}
	}
	
	/// <summary>
	/// Re-applying the stored local pose every frame keeps the hook pinned where it hit.
	/// </summary>
	private void Update() {
		if (this.sticked) {
			this.transform.localPosition = this.pos;
			this.transform.localRotation = this.rot;
		}
	}
}
