using System;
using System.Linq;
using UnityEngine;

// The start: does what Unity and the scene would. It builds the scene, presses the radial buttons
// named on the command line one after another with ten seconds of frames after each, and saves the
// settings on the way out, as Unity does on quit. What it prints is the log.
Scene.Build();
FrameLoop.Run(50);
RadialController radial = GameObject.Find("RadialMenu").GetComponent<RadialController>();
foreach (string button in args) {
	GameObject pressed = GameObject.Find(button);
	Console.WriteLine("== press " + button);
	if (pressed == null) {
		Console.WriteLine("no button named " + button);
		continue;
	}
	radial.gameObject.SendMessage("OPEN", pressed.transform);
	FrameLoop.Run(500);
	foreach (GameObject panel in radial.CommandsCategories.Append(radial.MainCategory).Where(p => p.transform.localPosition == Vector3.zero)) {
		Console.WriteLine("radial menu shows " + panel.name);
	}
	Ship ship = Engine.instance.OurShipDATA;
	for (int i = 0; i < ship.Crew.size; i++) {
		Console.WriteLine(ship.Crew[i].name + ", team " + ship.Crew[i].STATS.TEAM + ", at " + ship.Crew[i].prefab.transform.position);
	}
	Console.WriteLine("GOLD " + ship.GOLD);
}
PlayerPrefs.Save();
