/*
 * Holds one weapon's stats, ammo counts and boost list as plain public fields, with no behaviour
 * of its own.
 */
using UnityEngine;
using System.Collections.Generic;

public class PirateEquip {
	public string WEAPON_NAME ="empty";
	public int upgradelevel = 1;
	public int SKIN;
	public float DELAY;
	public float DAMAGE;
	public float DELAY_DAMAGE;
	public float KNOK;
	public float RANGE;
	public float PRICE;
	public int passive;
	public int ammo_max;
	public int ammo;
	public List<WeaponBoost> Boost = new List<WeaponBoost>();
	
}
