using UnityEngine;

//All sounds in our sound database have this structure

[System.Serializable]
public class SoundFile {
	
	/// <summary>
	/// Left null when unassigned; Volume defaults to full.
	/// </summary>
	public AudioClip CLIP = null;
	public float Volume = 1;
	
}
