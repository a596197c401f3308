/*
 * Queues messages and shows them one at a time in two labels. AddMessage appends a header, text
 * and key, ignoring any key already queued. Each time delay passes, Update pops the head of the
 * queue. If its header names a current crew member, or is ARENA or INFO, the message shows for 8
 * seconds, the tween replays and a ping sounds after 1.5 seconds. Otherwise the labels clear and
 * the queue is checked again after 0.1 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Quarter : MonoBehaviour {
	public static Quarter instance;
	public UILabel header;
	public UILabel text;
	internal float delay;
	public TweenPosition scale;
	
	internal List<string> Header = new List<string>();
	internal List<string> Messages = new List<string>();
	
	internal List<string> Keys = new List<string>();
	
	void Start () {
		instance = this;	
	}
	
	internal void AddMessage(string _pir, string _text,string _key) {
		//kill dups
		for (int i=0;i<Keys.Count;i++) {
			// Keys leave the list once their message is popped, so the same key can be queued
			// again later.
			if (Keys[i] == _key) { return; }
		}
		
		Header.Add(_pir);
		Messages.Add(_text);
		Keys.Add(_key);
	}
	
	// Update is called once per frame
	void Update () {
		if (delay < Time.time) {
			
			if (Header.Count > 0) {
				bool _ok = false;
				
				for (int i=0;i<Engine.instance.OurShipDATA.Crew.size;i++) {
					if (Engine.instance.OurShipDATA.Crew[i].name == Header[0]) {
						_ok = true;
						break;
					}
				}
				if (Header[0] == "ARENA" || Header[0] == "INFO") { _ok = true; }
				
				if (_ok) {
					header.text = Header[0];
					text.text = Messages[0];
					delay = Time.time + 8.0f;
					scale.Reset();
					scale.Play(true);
					StartCoroutine(SfxDelay(1.5f));	
				}
				else {
					header.text = string.Empty;
					text.text = string.Empty;
					delay = Time.time + 0.1f;
				}
				
				Header.RemoveAt(0);
				Messages.RemoveAt(0);
				Keys.RemoveAt(0);
			}
			else {
				delay = Time.time + 0.1f;
				header.text = string.Empty;
				text.text = string.Empty;
			}
		}
	}
	
	IEnumerator SfxDelay(float seconds) {
		yield return new WaitForSeconds(seconds);
		SFX.instance.PlaySound2("ping",false,Vector3.zero,Random.Range(0.9f,1.1f));
	}
}
