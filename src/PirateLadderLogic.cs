/*
 * Switches gravity off while the object touches a layer-12 trigger, and back on when it leaves or
 * stalls. Enter and Stay set the climbing state and clear any pending leave, Exit arms a
 * 0.25-second leave timer, and Update ends climbing once that timer passes or onladderdelay lies
 * in the future.
 */
using UnityEngine;

public class PirateLadderLogic : MonoBehaviour {
	float leavetime;
	private Vector3 xchange;
	private Vector3 ychange;
	internal bool onladder;
	internal float onladderdelay;
	private Vector3 oldpos = Vector3.zero;
	private float oldpostime;
	
	void OnTriggerEnter(Collider col) {
		if (col.gameObject.layer == 12 && onladderdelay < Time.time) {
			onladder = true;
			leavetime = 0;
			xchange = transform.position;
			ychange = transform.position;
			rigidbody.useGravity = false;
		}
	}
	
	void OnTriggerExit(Collider col) {
		if (col.gameObject.layer == 12) {
			// Leaving the trigger does not end climbing at once; Update ends it 0.25 seconds later
			// unless Stay or Enter resets leavetime to 0.
			leavetime = Time.time + 0.25f;
		}
	}
	
	void OnTriggerStay(Collider col) {
		if (col.gameObject.layer == 12 && onladderdelay < Time.time) {
			onladder = true;
			leavetime = 0;
			xchange = transform.position;
			ychange = transform.position;
			rigidbody.useGravity = false;
		}
	}
	
	void Update() {
		if (rigidbody != null) { rigidbody.AddForce(Vector3.zero); }
		if (onladder == true) {
			// Takes a new reference point whenever the height has moved more than 0.4 units from
			// the last one.
			if (Mathf.Abs(oldpos.y-transform.position.y) > 0.4f) {
				oldpos = transform.position;
				oldpostime = Time.time;
			}
			// If the height has not moved 0.4 units within 0.4 seconds, onladderdelay blocks
			// re-entry for 0.1 seconds, which also forces the exit below.
			if (oldpostime != 0 && oldpostime + 0.4f < Time.time) {
				oldpostime = Time.time;
				onladderdelay = Time.time + 0.1f;
			}
		}
		if ((leavetime != 0 && leavetime < Time.time) || onladderdelay > Time.time) {
			oldpostime = Time.time;
			rigidbody.useGravity = true;
			onladder = false;
			leavetime = 0;
		}
	}
}
