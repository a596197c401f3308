using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's hub: the scene's ship, libraries and data lists that the other scripts read through
/// Engine.instance, and the mouse's place in the world.
/// </summary>
public class Engine : MonoBehaviour {
	public static Engine instance;
	public Ship OurShipDATA;
	public TextLibrary LIBRARY;
	public GameObject RadialOverlay;
	public GameObject MainCamera;
	public int blocklayermask;
	public int villagelayermask;
	public List<Tile> Tiles = new List<Tile>();
	public List<PirateTemplate> Pirates = new List<PirateTemplate>();
	public List<string> Abilities = new List<string>();
	internal EquipLibrary Equips = new EquipLibrary();
	internal List<Grapple> Grapples = new List<Grapple>();
	internal int selected_pirate = -1;
	internal Vector3 mouseposition;
	internal bool DEPTH;
	
	void Start () {
		instance = this;
	}
	
	void Update () {
		Vector3 mouse = Camera.mainCamera.ScreenToWorldPoint(Input.mousePosition);
		mouseposition = new Vector3(mouse.x, mouse.y, 0);
	}
	
	/// <summary>
	/// The effects' art is not part of the scripts, so effect number index is a blank object at the
	/// point that removes itself after a second.
	/// </summary>
	internal void OtherEffect(Vector3 pos, int index) {
		GameObject effect = new GameObject("Effect" + index);
		effect.transform.position = pos;
		effect.AddComponent<DestroyAfterSomeTime>().delay = Time.time + 1.0f;
		effect.GetComponent<DestroyAfterSomeTime>().manual = true;
	}
}
