/*
 * Gives each test a fresh, repeatable scene: Start clears saved prefs unless keepPrefs, resets the
 * frame loop, fixes the random seed, sends console output to Log and builds the scene; the helpers
 * read the ship and radial menu, press buttons and run time.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh scene for each test, built as the example builds it, with the log kept.
/// </summary>
static class Game {
	public static StringWriter Log;

	public static void Start(bool keepPrefs = false) {
		if (!keepPrefs) { File.Delete("PlayerPrefs.txt"); }
		FrameLoop.Reset();
		UnityEngine.Random.seed = 1;
		Log = new StringWriter();
		Console.SetOut(Log);
		Scene.Build();
	}

	public static Ship Ship { get { return Engine.instance.OurShipDATA; } }
	public static Pirate Crew(int i) { return Ship.Crew[i]; }
	public static RadialController Radial { get { return GameObject.Find("RadialMenu").GetComponent<RadialController>(); } }

	public static void Press(string button) {
		GameObject.Find("RadialMenu").SendMessage("OPEN", GameObject.Find(button).transform);
	}

	public static void Run(float seconds) {
		// Seconds round to whole frames: with a deltaTime of 0.02, Run(10) gives 500 frames.
		FrameLoop.Run((int)Math.Round(seconds / Time.deltaTime));
	}
}
