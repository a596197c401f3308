// Stand-in for NGUI, the user-interface kit: only the members that the game's scripts call. Nothing
// is drawn: a label's change of text is written to the log.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour {
	string _text = string.Empty;

	public string text {
		get { return _text; }
		set {
			if (value == _text) { return; }
			_text = value;
			Debug.Log("[" + name + "] " + value);
		}
	}
}

public class UISlider : MonoBehaviour {
	public float sliderValue;
}

/// <summary>Keeps whether the tween plays and which way.</summary>
public class UITweener : MonoBehaviour {
	public bool playing;
	public bool forward = true;

	public void Reset() {
		playing = false;
	}

	public void Play(bool forward) {
		this.forward = forward;
		playing = true;
	}
}

public class TweenPosition : UITweener {
}

public class TweenColor : UITweener {
}

public class BetterList<T> {
	List<T> items = new List<T>();

	public int size { get { return items.Count; } }
	public T this[int i] { get { return items[i]; } set { items[i] = value; } }
	public void Add(T item) { items.Add(item); }
	public void RemoveAt(int index) { items.RemoveAt(index); }
	public void Clear() { items.Clear(); }
}
