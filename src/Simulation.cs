using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The running game: the menu, the voyage, what was acquired, and the crew's figures in LOGICS.
/// </summary>
public class Simulation : MonoBehaviour {
	public static Simulation instance;
	internal SimulationLogics LOGICS = new SimulationLogics();
	internal List<string> ACCUIRED = new List<string>();
	internal bool menu;
	internal bool paused;
	internal float SAIL_x;
	internal float SAIL_y;
	internal int SAILING;
	
	void Start () {
		instance = this;
	}
	
	internal void AddAccuire(string text) {
		ACCUIRED.Add(text);
		Debug.Log(text);
	}
	
	internal void WriteQuarter(string header, string key, string text) {
		Quarter.instance.AddMessage(header, text, key);
	}
	
	internal void PauseManual() {
		paused = true;
	}
}
