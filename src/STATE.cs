using UnityEngine;

/// <summary>
/// The state of the voyage: renown, the story, captures and sailing.
/// </summary>
public class STATE : MonoBehaviour {
	public static STATE instance;
	internal int Renown;
	internal Story story = new Story();
	internal bool pan;
	
	void Start () {
		instance = this;
	}
	
	/// <summary>
	/// The encountered ship's pieces join our ship and the encounter ends.
	/// </summary>
	internal void CaptureShip() {
		for (int i=0;i<ShipLibrary.instance.ITEMS.Count;i++) {
			ShipLibrary.instance.ITEMS[i].transform.parent = Engine.instance.OurShipDATA.transform;
		}
		ShipLibrary.instance.ITEMS.Clear();
		ShipLibrary.instance.SHIP_ENCOUNTER_ID = -1;
	}
	
	/// <summary>
	/// The destination has no name of its own here, so "(A)" gets an island's name.
	/// </summary>
	internal void StartSailBegin() {
		Simulation.instance.SAILING = 1;
		string line = Engine.instance.LIBRARY.STORY_StartSail[Random.Range(0, Engine.instance.LIBRARY.STORY_StartSail.Count)];
		StartCoroutine(story.Write(line.Replace("(A)", Engine.instance.LIBRARY.GenerateRandomIslandName())));
	}
	
	internal void PanCamera(bool _pan) {
		pan = _pan;
	}
}
