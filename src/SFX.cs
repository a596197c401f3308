using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The sound database.
/// </summary>
public class SFX : MonoBehaviour {
	public static SFX instance;
	public List<SoundFile> SOUNDS = new List<SoundFile>();
	AudioSource source;
	
	void Start () {
		instance = this;
		source = gameObject.AddComponent<AudioSource>();
	}
	
	/// <summary>
	/// Plays the sound whose clip has that name, at its Volume times the sfx option. The flag and the
	/// point are not read here: every caller plays a flat sound.
	/// </summary>
	internal void PlaySound2(string _name, bool flag, Vector3 point, float pitch) {
		for (int i=0;i<SOUNDS.Count;i++) {
			if (SOUNDS[i].CLIP != null && SOUNDS[i].CLIP.name == _name) {
				source.pitch = pitch;
				source.PlayOneShot(SOUNDS[i].CLIP, SOUNDS[i].Volume * PlayerPrefs.GetFloat("options_sfx"));
				return;
			}
		}
	}
}
