/*
 * Drives a thrown projectile whose name carries its kind and numbers as underscore-separated
 * fields. Update points it along its velocity, spins its first child while rotate is set, enables
 * its collider 0.2 seconds after Start, and runs the hit check every frame. A Medicine projectile
 * heals hurt team-0 crew within 3 units and removes itself. Any other projectile hits the first
 * crew member of another team within one unit on both x and y, then sticks to that member and
 * stops.
 */
using UnityEngine;

public class ProjectileCollider : MonoBehaviour {
	internal bool rotate;
	float timer;
	
	// Use this for initialization
	void Start () {
		timer = Time.time + 0.2f;
	}
	
	void OnCollisionEnter(Collision collision) {
		if (collision != null) rotate = false;
		
		// Field 1 is the heal or damage amount, field 2 the knockback scale and field 3 the
		// thrower's team. For example, a name such as Axe_5_10_1 deals 5 damage with force 10 and
		// skips crew on team 1.
		string[] s = name.Split('_');
		if (s[0].Contains("Medicine")) {
			for (int i=0;i<Engine.instance.OurShipDATA.Crew.size;i++) {
				if (Engine.instance.OurShipDATA.Crew[i].STATS.TEAM == 0 && 
				    Vector3.Distance(Engine.instance.OurShipDATA.Crew[i].prefab.transform.position,transform.position) < 3.0f &&
				    Engine.instance.OurShipDATA.Crew[i].STATS.LIFE < Engine.instance.OurShipDATA.Crew[i].STATS.LIFE_MAX) {
					
					Engine.instance.OurShipDATA.Crew[i].STATS.LIFE += int.Parse(s[1]);
					Engine.instance.OtherEffect(Engine.instance.OurShipDATA.Crew[i].emblem.transform.position,37);
				}
			}
					
			
			SFX.instance.PlaySound2("drinkrum",false,Vector3.zero,Random.Range(0.8f,1.2f));
			Engine.instance.OtherEffect(transform.position,43);
			Destroy(this);
			Destroy(gameObject);
			return;
		}
		
		for (int i=0;i<Engine.instance.OurShipDATA.Crew.size;i++) {
			if (Engine.instance.OurShipDATA.Crew[i].STATS.TEAM == int.Parse(s[3])) { continue; }
			if (Mathf.Abs(Engine.instance.OurShipDATA.Crew[i].prefab.transform.position.x - transform.position.x) < 1.0f) {
				if (Mathf.Abs(Engine.instance.OurShipDATA.Crew[i].prefab.transform.position.y - transform.position.y) < 1.0f) {
					Debug.Log("HIT");
					int damage = int.Parse(s[1]);
				
					// The projectile is reparented to the victim so it moves with them, and gets a
					// DestroyAfterSomeTime deadline ten seconds ahead.
					gameObject.AddComponent<DestroyAfterSomeTime>();				
					gameObject.GetComponent<DestroyAfterSomeTime>().delay = Time.time + 10.0f;
					gameObject.GetComponent<DestroyAfterSomeTime>().manual = true;
					transform.parent = Engine.instance.OurShipDATA.Crew[i].prefab.transform;
					if (!Engine.instance.Pirates[Engine.instance.OurShipDATA.Crew[i].prefab_index].immobile) {
						Engine.instance.OurShipDATA.Crew[i].prefab.rigidbody.AddForce((-Engine.instance.OurShipDATA.Crew[i].prefab.transform.right * 1.25f + new Vector3(0.0f,0.15f,0.0f)) * int.Parse(s[2]));
					}
					SFX.instance.PlaySound2("tomahawk_hit",false,Vector3.zero,Random.Range(0.8f,1.2f));
					Engine.instance.OurShipDATA.TakeDamage(Engine.instance.OurShipDATA.Crew[i],damage,false);	
					
					// Turning this script off stops further hits at once; the rigidbody and collider
					// only go at the end of the frame.
					enabled = false;
					Destroy(rigidbody);
					Destroy(collider);
					break;
				}
			}
		}
	}
	
	void Update () {
		if (rigidbody != null) {
			// Hit checks run every frame while flying, not just on contact; a null collision marks
			// such a check, which leaves the spin on.
			OnCollisionEnter(null);

			if (rotate) {
				transform.GetChild(0).eulerAngles += new Vector3(0,0,35);
			}
			transform.LookAt(rigidbody.velocity + transform.position);
			// LookAt aims the forward axis along the velocity, and the 90 degrees added on x then
			// turns the result a quarter turn about x.
			transform.eulerAngles = new Vector3(transform.eulerAngles.x + 90, transform.eulerAngles.y, transform.eulerAngles.z);
		}
		// Enables the collider once 0.2 seconds have passed since Start.
		if (timer < Time.time && collider != null) {
			collider.enabled = true;
		}
	}
}
