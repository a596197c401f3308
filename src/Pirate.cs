using UnityEngine;

/// <summary>
/// One creature of the scene: its stats, its body (prefab, an index into Engine.Pirates) and what it
/// has been told to do.
/// </summary>
public class Pirate {
	internal Stats STATS = new Stats();
	internal string name;
	internal GameObject prefab;
	internal int prefab_index;
	internal GameObject emblem;
	internal string talking = string.Empty;
	internal Vector3 goingto;
	internal Vector3 GRAPPLESHOOTLOCATION;
	internal GameObject SimulationTarget;
	internal float blocksimulation;
	internal float graceperiod;
	internal float dontattack;
	internal float GrappleToIsland;
	
	public Pirate() {
		STATS.pirate = this;
	}
	
	/// <summary>
	/// No speech bubble is drawn: the line is kept as the current one and written to the log.
	/// </summary>
	internal void Talk(string text, int size, int time) {
		talking = text;
		Debug.Log(name + ": " + text);
	}
	
	/// <summary>
	/// Ship.Update walks it there.
	/// </summary>
	internal void GOTO(Vector3 pos) {
		goingto = pos;
	}
	
	/// <summary>
	/// It joins team 2 either way.
	/// </summary>
	internal void MakeHostile(bool outsider) {
		STATS.TEAM = 2;
	}
}
