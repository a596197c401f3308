/*
 * Presses radial menu commands in a freshly started game, either through Game.Press or by calling
 * RadialController methods directly. It then runs time with Game.Run and checks where crew stand,
 * what they say, and the state left in Engine, ShipLibrary, Simulation and STATE. The expected
 * positions rest on the starting layout: crew 0 at (-2, 1, 0), crew 1 at (0, 1, 0), the ship's
 * edge at x 4 and the island's at x 14. Refusals show as a talking line: a tactic tag when an AI
 * setting is 0, a negative message at morale 30 or less.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CommandTests {
	/// <summary>
	/// Categories are shown, parked or shut by local position: zero shows one, Hidden parks the
	/// main category and Closed marks a category that is not open.
	/// </summary>
	static readonly Vector3 Hidden = new Vector3(10000f, 10000f, 10000f), Closed = new Vector3(100000f, 100000f, 100000f);

	[Fact]
	public void ACategoryOpensAndMainOrCloseBringsTheMainCategoryBack() {
		Game.Start();
		RadialController radial = Game.Radial;
		GameObject crew = radial.CommandsCategories[0], ship = radial.CommandsCategories[1];
		// Opening SHIP parks the main category, shows SHIP and plays its colour tweens forward,
		// while CREW stays closed with idle tweens.
		Game.Press("SHIP");
		Assert.Equal(Hidden, radial.MainCategory.transform.localPosition);
		Assert.Equal(Vector3.zero, ship.transform.localPosition);
		Assert.Equal(Closed, crew.transform.localPosition);
		Assert.All(ship.GetComponentsInChildren<TweenColor>(), t => Assert.True(t.playing && t.forward));
		Assert.All(crew.GetComponentsInChildren<TweenColor>(), t => Assert.False(t.playing));
		radial.MAIN(null);
		Assert.Equal(Vector3.zero, radial.MainCategory.transform.localPosition);
		Assert.Equal(Closed, ship.transform.localPosition);
		Assert.All(radial.MainCategory.GetComponentsInChildren<TweenColor>(), t => Assert.True(t.playing));
		Game.Press("CREW");
		// Closing the radial from an open category must give the same layout as MAIN.
		radial.CloseRadial();
		Assert.Equal(Vector3.zero, radial.MainCategory.transform.localPosition);
		Assert.Equal(Closed, crew.transform.localPosition);
	}

	[Fact]
	public void GrappleSendsCrewToTheShipsEdgeUnlessTheirTacticOrMoraleSaysNo() {
		Game.Start();
		// An AI_GRAPPLE of 0 makes crew 1 refuse a general grapple order.
		Game.Crew(1).STATS.AI_GRAPPLE = 0;
		Game.Press("GRAPPLE");
		Game.Run(5f);
		Assert.Equal("[FF5555]TACTIC[-] NO GRAPPLE", Game.Crew(1).talking);
		Assert.Equal(new Vector3(0f, 1f, 0f), Game.Crew(1).prefab.transform.position);
		// Crew 2 reaches the ship's edge at x 4, which is also stored as its shoot location, while
		// crew 0 keeps its place.
		Assert.Equal(new Vector3(4f, 1f, 0f), Game.Crew(2).prefab.transform.position);
		Assert.Equal(new Vector3(4f, 1f, 0f), Game.Crew(2).GRAPPLESHOOTLOCATION);
		Assert.Equal(new Vector3(-2f, 1f, 0f), Game.Crew(0).prefab.transform.position);
		// Ordered alone, its tactic does not hold it back, but morale of 30% or less does.
		Game.Crew(1).STATS.MORALE = 30;
		// The second argument picks crew 1 alone; 31 is the lowest morale that lets it reach x 4.
		Game.Radial.COMMAND_GRAPPLE(Engine.instance.mouseposition, 1);
		Game.Run(5f);
		Assert.Equal(new Vector3(0f, 1f, 0f), Game.Crew(1).prefab.transform.position);
		Game.Crew(1).STATS.MORALE = 31;
		Game.Radial.COMMAND_GRAPPLE(Engine.instance.mouseposition, 1);
		Game.Run(5f);
		Assert.Equal(new Vector3(4f, 1f, 0f), Game.Crew(1).prefab.transform.position);
	}

	[Fact]
	public void GrappleFromTheIslandHeadsForItsEdgeAndSkipsCrewAboardOrOnAHook() {
		Game.Start();
		// No pirate is selected. Crew 1 is put ashore at x 20 and crew 2 at x 22, hanging on a
		// grapple through dragwith.
		Engine.instance.selected_pirate = -1;
		Pirate ashore = Game.Crew(1), hooked = Game.Crew(2);
		ashore.prefab.transform.parent = hooked.prefab.transform.parent = null;
		ashore.prefab.transform.position = new Vector3(20f, 1f, 0f);
		hooked.prefab.transform.position = new Vector3(22f, 1f, 0f);
		Engine.instance.Grapples.Add(new Grapple { dragwith = hooked.prefab });
		// Ashore crew walk to the island's edge at x 14; the hooked one and crew 0 on board must
		// not move.
		Game.Radial.COMMAND_GRAPPLE(new Vector3(0f, 5f, 0f), -1);
		Game.Run(5f);
		Assert.Equal(new Vector3(14f, 1f, 0f), ashore.prefab.transform.position);
		Assert.Equal(new Vector3(22f, 1f, 0f), hooked.prefab.transform.position);
		Assert.Equal(new Vector3(-2f, 1f, 0f), Game.Crew(0).prefab.transform.position);
	}

	[Fact]
	public void MoveSendsCrewToThePointOnTheSurfaceUnlessTheySayNo() {
		Game.Start();
		TextLibrary library = Engine.instance.LIBRARY;
		Game.Crew(1).STATS.AI_MOVE = 0;
		Game.Crew(2).STATS.MORALE = 30;
		// One order, three answers: crew 0 obeys with an order message, crew 1 refuses by tactic,
		// and crew 2, at morale 30, gives a negative message.
		Game.Radial.COMMAND_MOVE(new Vector3(20f, 5f, 0f));
		Game.Run(1f);
		Assert.Contains(Game.Crew(0).talking, library.OrderMessages);
		Assert.Equal("[FF5555]TACTIC[-] NO MOVE", Game.Crew(1).talking);
		Assert.Contains(Game.Crew(2).talking, library.NegativeMessages);
		Game.Crew(2).STATS.MORALE = 31;
		Game.Radial.COMMAND_MOVE(new Vector3(20f, 5f, 0f));
		Game.Run(12f);
		// The target (20, 5, 0) lands on the surface at y 0.25; crew 1 still refuses by tactic and
		// stays put.
		Assert.Equal(new Vector3(20f, 0.25f, 0f), Game.Crew(2).prefab.transform.position);
		Assert.Equal(new Vector3(0f, 1f, 0f), Game.Crew(1).prefab.transform.position);
		// While the speaker is taking damage the point is not moved onto the pathfinding grid.
		Game.Crew(0).STATS.TakingDamage = true;
		Game.Radial.COMMAND_MOVE(new Vector3(20f, 5f, 0f));
		Game.Run(2f);
		// Crew 2 ends at y 1 rather than at the 0.25 of the surface point.
		Assert.Equal(new Vector3(20f, 1f, 0f), Game.Crew(2).prefab.transform.position);
	}

	[Fact]
	public void HostileTurnsTheCreatureUnderTheMouseAndAnAnimalBecomesTheCrewsTarget() {
		Game.Start();
		// A stranger on team 1 with ANIMAL set, placed where the first press expects the mouse to
		// point.
		Pirate monkey = new Pirate { name = "Monkey", prefab = new GameObject("Monkey") };
		monkey.prefab.transform.position = new Vector3(20.5f, 1.5f, 0f);
		monkey.STATS.TEAM = 1;
		monkey.STATS.ANIMAL = 2;
		Game.Ship.Crew.Add(monkey);
		Game.Press("HOSTILE");
		// The creature goes to team 2; as an animal it becomes crew 1's target, while the speaking
		// crew 0 takes none.
		Assert.Equal(2, monkey.STATS.TEAM);
		Assert.Contains(Game.Crew(0).talking, Engine.instance.LIBRARY.CombatMessages);
		Assert.Null(Game.Crew(0).STATS.TARGET);
		Assert.Same(monkey, Game.Crew(1).STATS.TARGET);
		// With no stranger under the mouse, our own crew member there is turned on.
		GameObject.Find("Main Camera").transform.position = new Vector3(0f, 1f, -10f);
		Game.Run(0.02f);
		Game.Press("HOSTILE");
		Assert.Equal(2, Game.Crew(1).STATS.TEAM);
		Assert.Equal(0, Game.Crew(2).STATS.TEAM);
	}

	[Fact]
	public void ReprimandIsSaidByTheSelectedPirate() {
		Game.Start();
		Engine.instance.selected_pirate = 1;
		// A pressed value of 3 must be reset to 0 by the command.
		PauseMenu.instance.pressed = 3;
		Game.Press("REPRIMAND");
		Assert.Contains(Game.Crew(1).talking, Engine.instance.LIBRARY.ReprimandMessages);
		Assert.Contains(Game.Crew(1).name + ": " + Game.Crew(1).talking, Game.Log.ToString());
		Assert.Equal("", Game.Crew(0).talking);
		Assert.Equal(0, PauseMenu.instance.pressed);
		// The radial overlay is parked at the Hidden position once the line is said.
		Assert.Equal(Hidden, Engine.instance.RadialOverlay.transform.position);
	}

	[Fact]
	public void CaptureIsRefusedWhileAnyoneAboardIsNotOursThenTakesTheShipsPieces() {
		Game.Start();
		ShipItem[] pieces = ShipLibrary.instance.ITEMS.ToArray();
		// With crew 2 aboard on team 1, capture is refused and the four pieces stay in the
		// library.
		Game.Crew(2).STATS.TEAM = 1;
		Game.Press("CAPTURE");
		Assert.Equal(4, ShipLibrary.instance.ITEMS.Count);
		Game.Crew(2).STATS.TEAM = 0;
		// A capture that goes through resets the encounter id to -1.
		ShipLibrary.instance.SHIP_ENCOUNTER_ID = 3;
		Game.Press("CAPTURE");
		Assert.Empty(ShipLibrary.instance.ITEMS);
		Assert.Equal(-1, ShipLibrary.instance.SHIP_ENCOUNTER_ID);
		Assert.All(pieces, p => Assert.Same(Game.Ship.transform, p.transform.parent));
		Assert.Contains(Game.Crew(0).talking, Engine.instance.LIBRARY.CaptureMessages);
		// The taken pieces move the ship's centre to (-14, 1, 0).
		Assert.Equal(new Vector3(-14f, 1f, 0f), Game.Ship.ShipCenter(0f));
	}

	[Fact]
	public void PlunderAddsTheGoldItAnnouncesEvenWithNoCannonAndThePartsAsTiles() {
		Game.Start();
		new GameObject("Chest").tag = "chest";
		// Taking crew 2 off the ship is enough for plunder to refuse with the hostiles log line.
		Game.Crew(2).prefab.transform.parent = null;
		Game.Press("PLUNDER");
		Assert.Equal(4, ShipLibrary.instance.ITEMS.Count);
		Assert.Contains("ship still has hostiles", Game.Log.ToString());
		Game.Crew(2).prefab.transform.parent = Game.Ship.transform;
		// Draws that spawn no cannon.
		Random.seed = 108;
		Game.Press("PLUNDER");
		Game.Run(0.2f);
		Assert.Null(GameObject.Find("Cannon"));
		Assert.Null(GameObject.Find("Chest"));
		Assert.Empty(ShipLibrary.instance.ITEMS);
		// 90, 100 or 110 gold, and each of the three SHIP PLUNDER level 1 pirates adds 5%.
		Assert.Contains(Game.Ship.GOLD, new[] { 102, 115, 126 });
		Assert.Contains("+[FFFF77]" + Game.Ship.GOLD + "[-] GOLD", Simulation.instance.ACCUIRED);
		// Renown ends at 40 or 50, and crew 1 gets 100 XP in its first ability.
		Assert.Contains(STATE.instance.Renown, new[] { 40, 50 });
		Assert.Equal(100, Game.Crew(1).STATS.ABILITIES_XP[0]);
		Assert.Equal("+[FFFF55]" + Game.Ship.GOLD + "[-]GOLD acquired!", Quarter.instance.text.text);
		// Adds up the stacked amounts of every entry to count the parts taken.
		int parts = 0;
		for (int i = 0; i < Game.Ship.ITEMS.size; i++) { parts += Game.Ship.ITEMS[i].amount; }
		// Two pieces of the same tile stack onto one entry.
		Assert.Equal(new[] { 3, 2 }, new[] { parts, Game.Ship.ITEMS.size });
		// The parts message comes eight seconds after the gold one, as long as the popup shows
		// each message.
		Game.Run(8f);
		Assert.Equal("+[FFFF55]" + parts + "[-]PARTS acquired!", Quarter.instance.text.text);
	}

	[Fact]
	public void SailAsksForADestinationThenSetsSailAfterItsCooldown() {
		Game.Start();
		// With no destination set, the first press asks for one, pauses the simulation and turns
		// on panning.
		Game.Press("SAIL");
		Assert.Equal("Select destination on the World Map!", Game.Crew(0).talking);
		Assert.True(Simulation.instance.paused && STATE.instance.pan);
		Simulation.instance.SAIL_x = Simulation.instance.SAIL_y = 3f;
		Game.Crew(0).talking = "";
		Game.Press("SAIL");
		// Pressed right after the first, sailing does not start; 2.1 seconds later it may.
		Assert.Equal(0, Simulation.instance.SAILING);
		Game.Run(2.1f);
		ShipLibrary.instance.SHIP_ENCOUNTER_ID = 0;
		// An encounter id of 0 blocks sailing without any line being said.
		Game.Press("SAIL");
		Assert.Equal("", Game.Crew(0).talking);
		ShipLibrary.instance.SHIP_ENCOUNTER_ID = -1;
		Game.Press("SAIL");
		Assert.Equal(1, Simulation.instance.SAILING);
		Assert.Contains(Game.Crew(0).talking, Engine.instance.LIBRARY.SailMessages);
		Assert.True(STATE.instance.story.writing);
		// Five seconds finish the story text, which names the destination after one of two
		// openings.
		Game.Run(5f);
		Assert.False(STATE.instance.story.writing);
		Assert.Matches("^(And so we set sail to|Navigator, Set sail towards) \\w+!$", STATE.instance.story.text);
	}
}
