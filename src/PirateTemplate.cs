/*
 * Serializable pirate type data for the inspector: prefab, texture, max HP values, speed, scale
 * and flags.
 */
using UnityEngine;

[System.Serializable]
public class PirateTemplate {
	public Texture2D _TEXTURE;
	public GameObject PREFAB;
	public string NAME;
    public float[] MAXHP;
	public float base_speed = 1.0f;
	public float scale;
	public bool passive;
	public bool immobile;
	public bool animal;
}
