// Stand-in for the Unity engine (UnityEngine): assets, sound and the other small pieces, with only
// the members that the game's scripts call. A device gets a plain stand-in: sound is written to the
// log.

namespace UnityEngine {
	public class TextAsset : Object {
		public string text { get; private set; }
		public TextAsset(string text) { this.text = text; }
	}

	public class Texture2D : Object {
	}

	/// <summary>A named blank clip.</summary>
	public class AudioClip : Object {
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour {
		public float pitch = 1f;

		public void PlayOneShot(AudioClip clip, float volumeScale) {
			Debug.Log(string.Format(System.Globalization.CultureInfo.InvariantCulture, "plays {0} (volume {1:F2}, pitch {2:F2})", clip.name, volumeScale, pitch));
		}
	}

	public class TrailRenderer : Component {
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
