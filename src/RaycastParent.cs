/*
 * Each frame, reparents this object to the parent of the block or village collider beneath it, or
 * to none, and plays one coin sound on loot's first collision.
 */
using UnityEngine;

public class RaycastParent : MonoBehaviour {
	private float delay;
	public bool loot;
	void Update () {
		if (delay < Time.time) {
			RaycastHit hit = new RaycastHit();
			delay = Time.time;
			if (Physics.Raycast (transform.position + new Vector3 (0, 0.5f, 0), -Vector3.up, out hit, Mathf.Infinity, Engine.instance.blocklayermask) || Physics.Raycast (transform.position + new Vector3 (0, 0.5f, 0), -Vector3.up, out hit, Mathf.Infinity, Engine.instance.villagelayermask)) {
				transform.parent = hit.collider.transform.parent;
			} else {
				transform.parent = null;
			}
		}
	}
	void OnCollisionEnter(Collision collision){
		if (loot) {
			// Picks coin1 or coin2.
			SFX.instance.PlaySound2("coin"+Random.Range(1,3),false,Vector3.zero,Random.Range(.7f,1.3f));
			loot = false;
		}
	}
}
