/*
 * Creates every object with Add, which parents before placing, so all coordinates given are world
 * ones. Block lays rows of colliders under our ship, the island and the encountered ship, on the
 * layers whose masks Engine, Ship and AstarPath read for standing points and walkability. One
 * frame runs every script's Start before the crew is made. The crew's bodies then become children
 * of our ship.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Builds in code what Unity would load from the scene: the managers, our ship with a crew of three
/// (the captain selected), an island, an encountered ship, the radial menu, the quartermaster's
/// popup, the options, two save slots, and one object for each of the small behaviours. The camera
/// looks at the island and the mouse rests at the screen's centre.
/// </summary>
public static class Scene {
	/// <summary>
	/// These are layer numbers; Build shifts the first two into masks, so BLOCK gives 1 &lt;&lt; 8
	/// = 256 and VILLAGE gives 512.
	/// </summary>
	public const int BLOCK = 8, VILLAGE = 9, LADDER = 12;

	public static void Build() {
		GameObject camera = Add("Main Camera", 20, 2, null);
		camera.tag = "MainCamera";
		// The mouse sits at half the camera's pixel width and height, 10 in front; Engine.Update
		// turns this into mouseposition each frame, flattened to z 0.
		Input.mousePosition = new Vector3(camera.AddComponent<Camera>().pixelWidth / 2, camera.GetComponent<Camera>().pixelHeight / 2, 10);
		camera.AddComponent<Bloom>();

		GameObject managers = Add("Managers", 0, 0, null);
		Engine engine = managers.AddComponent<Engine>();
		engine.LIBRARY = managers.AddComponent<TextLibrary>();
		// Names reads each list from a text file, and one missing file stops the build with an
		// exception.
		engine.LIBRARY.Prefab_IslandNames = Names("IslandNames");
		engine.LIBRARY.Prefab_FirstNamesFemale = Names("FirstNamesFemale");
		engine.LIBRARY.Prefab_FirstNames = Names("FirstNames");
		engine.LIBRARY.Prefab_SurrNames = Names("SurrNames");
		engine.LIBRARY.Prefab_TownsNames = Names("TownsNames");
		engine.LIBRARY.Prefab_CrewNames = Names("CrewNames");
		engine.LIBRARY.Prefab_PI_past = Names("PI_past");
		engine.LIBRARY.Prefab_PI_attitude = Names("PI_attitude");
		engine.LIBRARY.Prefab_PI_build = Names("PI_build");
		engine.MainCamera = camera;
		engine.RadialOverlay = Add("RadialOverlay", 0, 0, null);
		engine.blocklayermask = 1 << BLOCK;
		engine.villagelayermask = 1 << VILLAGE;
		// A node counts as walkable only when a downward ray meets a ship or village block, so
		// Ship.CanTravelTo is true only over those rows.
		AstarPath.active.mask = engine.blocklayermask | engine.villagelayermask;
		foreach (string tile in new[] { "Plank", "Mast", "Cannon Deck" }) {
			// INDEX is taken from Count before the add, so each tile's INDEX equals its place in
			// the list: 0, 1 and 2.
			engine.Tiles.Add(new Tile { INDEX = engine.Tiles.Count, NAME = tile });
		}
		// Crew members keep prefab_index 0, so this template gives each of them the base_speed of
		// 2 at which Ship.Update moves them.
		engine.Pirates.Add(new PirateTemplate { NAME = "Pirate", base_speed = 2f, MAXHP = new float[] { 100f } });
		engine.Abilities.AddRange(new[] { "IRON WILL", "FISH BODY", "SHIP PLUNDER", "FIRST MATE" });
		Add("LANGUAGE", 0, 0, null).AddComponent<UILabel>();
		GameObject options = Add("Options", 0, 0, null);
		options.AddComponent<UILabel>().text = "Options";
		options.AddComponent<TranslateLabel>();

		managers.AddComponent<Simulation>().menu = true;
		managers.AddComponent<STATE>();
		managers.AddComponent<PauseMenu>();
		SFX sfx = managers.AddComponent<SFX>();
		foreach (string sound in new[] { "ping", "coin1", "coin2", "drinkrum", "tomahawk_hit", "grapple_impact" }) {
			sfx.SOUNDS.Add(new SoundFile { CLIP = new AudioClip(sound) });
		}
		Quarter quarter = Add("Quarter", 0, 0, null).AddComponent<Quarter>();
		quarter.header = Add("QuarterHeader", 0, 0, quarter.transform).AddComponent<UILabel>();
		quarter.text = Add("QuarterText", 0, 0, quarter.transform).AddComponent<UILabel>();
		quarter.scale = quarter.gameObject.AddComponent<TweenPosition>();

		engine.OurShipDATA = Add("OurShip", 0, 0, null).AddComponent<Ship>();
		// Eight blocks cover x -4 to 4, so ShipCenter(0.5) gives (0, 1, 0) and ShipCenter(0) gives
		// (-4, 1, 0).
		for (int x = -4; x < 4; x++) { Block(engine.OurShipDATA.transform, BLOCK, x); }
		Transform island = Add("Island", 0, 0, null).AddComponent<IslandGenerator>().transform;
		// Twelve village blocks span 14 to 26, so IslandCenter(0.5) gives (20, 1, 0).
		for (int x = 14; x < 26; x++) { Block(island, VILLAGE, x); }
		Transform encountered = Add("EncounteredShip", 0, 0, null).AddComponent<ShipLibrary>().transform;
		// (x + 14) % 3 runs 0, 1, 2, 0 across the four blocks; ShipLibrary.Start collects these
		// ShipItems into ITEMS on the first frame.
		for (int x = -14; x < -10; x++) { Block(encountered, BLOCK, x).AddComponent<ShipItem>().TILE_INDEX = (x + 14) % 3; }

		RadialController radial = Add("RadialMenu", 0, 0, null).AddComponent<RadialController>();
		radial.MainCategory = Add("MainCategory", 0, 0, radial.transform);
		radial.CommandsCategories = new List<GameObject>();
		// Each array's first name becomes both a button under MainCategory and a panel under the
		// radial that holds the remaining names. The button is added first, so
		// GameObject.Find("CREW") returns it, not the panel.
		foreach (string[] category in new[] { new[] { "CREW", "GRAPPLE", "REPRIMAND", "HOSTILE" }, new[] { "SHIP", "SAIL", "CAPTURE", "PLUNDER", "CHEST" } }) {
			Add(category[0], 0, 0, radial.MainCategory.transform).AddComponent<TweenColor>();
			GameObject commands = Add(category[0], 0, 0, radial.transform);
			radial.CommandsCategories.Add(commands);
			for (int i = 1; i < category.Length; i++) { Add(category[i], 0, 0, commands.transform).AddComponent<TweenColor>(); }
		}
		radial.CloseRadial();

		foreach (string option in new[] { "music", "sfx", "vsync", "bloom", "depth" }) {
			GameObject slider = Add("options_" + option, 0, 0, null);
			slider.AddComponent<UISlider>();
			slider.AddComponent<SliderController>().tag = option;
		}
		Slot("Slot1", Add("savegame_slots", 0, 0, null).transform);
		Slot("Slot2", Add("loadgame_slots", 0, 0, null).transform);

		GameObject climber = Add("Climber", -3, 1, null);
		climber.AddComponent<Rigidbody>();
		climber.AddComponent<PirateLadderLogic>();
		// The ladder's trigger stands at the climber's own point, (-3, 1).
		GameObject ladder = Add("Ladder", -3, 1, null);
		ladder.layer = LADDER;
		ladder.AddComponent<BoxCollider>().isTrigger = true;
		GameObject tomahawk = Add("Tomahawk_10_4_2", 10, 5, null);
		tomahawk.AddComponent<Rigidbody>();
		tomahawk.AddComponent<BoxCollider>().enabled = false;
		tomahawk.AddComponent<ProjectileCollider>();
		Add("Blade", 10, 5, tomahawk.transform);
		GameObject hook = Add("GrappleHook", 8, 3, null);
		hook.AddComponent<Rigidbody>();
		hook.AddComponent<BoxCollider>();
		hook.AddComponent<StickOnHit>();
		Add("Loot", 1, 2, null).AddComponent<RaycastParent>().loot = true;
		GameObject lantern = Add("Lantern", 0, 3, null);
		lantern.AddComponent<RealisticLightLogic>().light = lantern.AddComponent<Light2D>();
		Add("Flag", 0, 4, null).AddComponent<ResetRotatio>();
		TrailEnd trail = Add("Trail", 0, 0, null).AddComponent<TrailEnd>();
		trail.Trail1 = trail.gameObject.AddComponent<TrailRenderer>();
		trail.Trail2 = trail.gameObject.AddComponent<TrailRenderer>();

		// The first frame starts every script: the names are loaded before the crew signs on.
		FrameLoop.Run(1);
		// The bodies stand at x -2, 0 and 2 at y 1, one unit above the deck's top like
		// ShipCenter's points, each with its emblem 1.5 higher.
		for (int i = 0; i < 3; i++) {
			Pirate pirate = new Pirate();
			pirate.name = engine.LIBRARY.GenerateRandomName();
			pirate.prefab = Add(pirate.name, -2 + 2 * i, 1, engine.OurShipDATA.transform);
			pirate.prefab.AddComponent<Rigidbody>();
			pirate.emblem = Add("Emblem", -2 + 2 * i, 2.5f, pirate.prefab.transform);
			pirate.STATS.GROUP = new[] { 10, 14, 2 }[i];
			pirate.STATS.LIFE = pirate.STATS.LIFE_MAX = 100;
			pirate.STATS.MORALE = 80;
			pirate.STATS.MORALE_MAX = 100;
			pirate.STATS.AGE = 1 + i;
			pirate.STATS.AddSkill("SHIP PLUNDER", 1);
			engine.OurShipDATA.Crew.Add(pirate);
		}
		engine.selected_pirate = 0;
	}

	/// <summary>
	/// The parent is set before the position, so x and y are world values: an emblem at (0, 2.5)
	/// under a body at (0, 1) gets localPosition (0, 1.5).
	/// </summary>
	static GameObject Add(string name, float x, float y, Transform parent) {
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	/// <summary>A block one unit wide whose top is at y 0.</summary>
	static GameObject Block(Transform parent, int layer, float x) {
		// The centre sits half a unit right of x and half a unit below 0, so x -4 gives a centre
		// of (-3.5, -0.5).
		GameObject block = Add("Block", x + 0.5f, -0.5f, parent);
		block.layer = layer;
		block.AddComponent<BoxCollider>();
		return block;
	}

	static void Slot(string name, Transform list) {
		SlotDataDisplay slot = Add(name, 0, 0, list).AddComponent<SlotDataDisplay>();
		slot.gameObject.AddComponent<BoxCollider>();
		slot.LABEL = Add(name + "Label", 0, 0, slot.transform).AddComponent<UILabel>();
		slot.LABEL2 = Add(name + "Label2", 0, 0, slot.transform).AddComponent<UILabel>();
	}

	static TextAsset Names(string list) {
		// Names("FirstNames") reads Names/FirstNames.txt in the folder under
		// AppContext.BaseDirectory.
		return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Names", list + ".txt")));
	}
}
