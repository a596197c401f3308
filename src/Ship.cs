using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Our ship. Crew holds every creature of the scene (STATS.TEAM 0 ours, 1 allies, 2 enemies); crew
/// standing on the ship are children of its transform.
/// </summary>
public class Ship : MonoBehaviour {
	internal BetterList<Pirate> Crew = new BetterList<Pirate>();
	internal BetterList<Item> ITEMS = new BetterList<Item>();
	internal int GOLD;
	internal bool ship_sink;
	
	internal int enemies {
		get {
			int count = 0;
			for (int i=0;i<Crew.size;i++) {
				if (Crew[i].STATS.TEAM == 2) { count++; }
			}
			return count;
		}
	}
	
	// Each creature with somewhere to go walks straight there at its template's base_speed.
	void Update () {
		for (int i=0;i<Crew.size;i++) {
			Pirate p = Crew[i];
			if (p.goingto == Vector3.zero) { continue; }
			Vector3 way = p.goingto - p.prefab.transform.position;
			float step = Engine.instance.Pirates[p.prefab_index].base_speed * Time.deltaTime;
			if (way.magnitude <= step) {
				p.prefab.transform.position = p.goingto;
				p.goingto = Vector3.zero;
			} else {
				p.prefab.transform.position += way * (step / way.magnitude);
			}
		}
	}
	
	/// <summary>
	/// The flag is not read here.
	/// </summary>
	internal void TakeDamage(Pirate pirate, float damage, bool flag) {
		pirate.STATS.LIFE -= damage;
		pirate.STATS.TakingDamage = true;
	}
	
	/// <summary>
	/// Only the point is used: the cannon's aim and firing are not part of these scripts.
	/// </summary>
	internal void SpawnCannon(Vector3 pos, Vector3 rot, bool flag, int amount, float power) {
		GameObject cannon = new GameObject("Cannon");
		cannon.transform.position = pos;
	}
	
	/// <summary>
	/// A point at fraction t, 0 to 1 from left to right, one unit above the top of our ship's block
	/// colliders, where a crew member stands; Vector3.zero when there are none.
	/// </summary>
	internal Vector3 ShipCenter(float t) {
		return Surface(GetComponentsInChildren<Collider>(), Engine.instance.blocklayermask, t);
	}
	
	/// <summary>
	/// The same along the island's village colliders.
	/// </summary>
	internal Vector3 IslandCenter(float t) {
		return Surface(IslandGenerator.instance.GetComponentsInChildren<Collider>(), Engine.instance.villagelayermask, t);
	}
	
	internal bool CanTravelTo(Vector3 from, Vector3 to) {
		return AstarPath.active.GetNearest(from).node.walkable && AstarPath.active.GetNearest(to).node.walkable;
	}
	
	Vector3 Surface(Collider[] colliders, int mask, float t) {
		List<Bounds> boxes = new List<Bounds>();
		for (int i=0;i<colliders.Length;i++) {
			if ((mask & (1 << colliders[i].gameObject.layer)) != 0) { boxes.Add(colliders[i].bounds); }
		}
		if (boxes.Count == 0) { return Vector3.zero; }
		float left = Mathf.Infinity;
		float right = -Mathf.Infinity;
		for (int i=0;i<boxes.Count;i++) {
			if (boxes[i].min.x < left) { left = boxes[i].min.x; }
			if (boxes[i].max.x > right) { right = boxes[i].max.x; }
		}
		float x = left + (right - left) * t;
		float top = -Mathf.Infinity;
		for (int i=0;i<boxes.Count;i++) {
			if (boxes[i].min.x <= x && x <= boxes[i].max.x && boxes[i].max.y > top) { top = boxes[i].max.y; }
		}
		return new Vector3(x, top + 1f, 0f);
	}
}
