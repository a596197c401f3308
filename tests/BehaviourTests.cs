/*
 * Drives single in-world behaviours of a freshly started game. Each test finds scene objects by
 * name, feeds them contacts or trigger events through SendMessage and lets time pass with
 * Game.Run. It then checks stats, velocities, parents, removed physics components and the lines of
 * Game.Log. Every test begins with Game.Start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BehaviourTests {
	[Fact]
	public void ATomahawkSparesItsThrowersTeamThenHitsPushesSticksAndGoes() {
		Game.Start();
		GameObject tomahawk = GameObject.Find("Tomahawk_10_4_2");
		Pirate victim = Game.Crew(1);
		// With the name ending in 0, the victim's team, the contact must leave the victim's life
		// at 100.
		tomahawk.name = "Tomahawk_10_4_0";
		// Half a unit right of and above the victim at (0, 1, 0), so the push checked below is
		// expected away from it: negative x, positive y.
		tomahawk.transform.position = new Vector3(0.5f, 1.5f, 0f);
		Game.Run(0.1f);
		Assert.Equal(100, victim.STATS.LIFE);
		tomahawk.name = "Tomahawk_10_4_2";
		// A contact before the frame's Update hits once only.
		tomahawk.SendMessage("OnCollisionEnter", new Collision(victim.prefab.collider));
		Game.Run(0.1f);
		Assert.Equal(90, victim.STATS.LIFE);
		Assert.True(victim.STATS.TakingDamage);
		Assert.True(victim.prefab.rigidbody.velocity.x < 0f && victim.prefab.rigidbody.velocity.y > 0f);
		Assert.Same(victim.prefab.transform, tomahawk.transform.parent);
		Assert.Null(tomahawk.rigidbody);
		Assert.Null(tomahawk.collider);
		Assert.Contains("plays tomahawk_hit", Game.Log.ToString());
		// Ten seconds are enough for the stuck tomahawk to be destroyed, after which Find returns
		// null.
		Game.Run(10f);
		Assert.Null(GameObject.Find("Tomahawk_10_4_2"));
	}

	[Fact]
	public void MedicineHealsOurWoundedCrewInReachOnly() {
		Game.Start();
		// Crew 0 is wounded but 3.5 units from the medicine at x 1.5, crew 1 is wounded and in
		// reach, and crew 2 is wounded but on team 2.
		Game.Crew(0).STATS.LIFE = 50;
		Game.Crew(1).STATS.LIFE = 95;
		Game.Crew(2).STATS.LIFE = 50;
		Game.Crew(2).STATS.TEAM = 2;
		GameObject medicine = new GameObject("Medicine_20");
		medicine.transform.position = new Vector3(1.5f, 1f, 0f);
		medicine.AddComponent<Rigidbody>();
		medicine.AddComponent<ProjectileCollider>();
		Game.Run(0.1f);
		// Crew 1 gains 20, from 95 to 115, so healing may pass 100.
		Assert.Equal(new float[] { 50, 115, 50 }, Enumerable.Range(0, 3).Select(i => Game.Crew(i).STATS.LIFE));
		Assert.Contains("plays drinkrum", Game.Log.ToString());
		Assert.Null(GameObject.Find("Medicine_20"));
	}

	[Fact]
	public void ALadderTurnsGravityOffUntilTheClimberLeavesOrStalls() {
		Game.Start();
		GameObject climber = GameObject.Find("Climber");
		Collider ladder = GameObject.Find("Ladder").collider;
		// A trigger that is not the ladder leaves gravity on.
		climber.SendMessage("OnTriggerEnter", GameObject.Find("Block").collider);
		Assert.True(climber.rigidbody.useGravity);
		climber.SendMessage("OnTriggerEnter", ladder);
		Assert.False(climber.rigidbody.useGravity);
		climber.SendMessage("OnTriggerExit", ladder);
		// After leaving, gravity stays off for at least 0.2 seconds and is back on by 0.3.
		Game.Run(0.2f);
		Assert.False(climber.rigidbody.useGravity);
		Game.Run(0.1f);
		Assert.True(climber.rigidbody.useGravity);
		// No climb of 0.4 within 0.4 seconds drops it, and it can't get back on at once.
		climber.SendMessage("OnTriggerEnter", ladder);
		Game.Run(0.3f);
		Assert.False(climber.rigidbody.useGravity);
		Game.Run(0.1f);
		Assert.True(climber.rigidbody.useGravity);
		climber.SendMessage("OnTriggerStay", ladder);
		Assert.True(climber.rigidbody.useGravity);
	}

	[Fact]
	public void AGrappleHookSticksWhereItHitsAndMovesWithIt() {
		Game.Start();
		GameObject hook = GameObject.Find("GrappleHook");
		// The ship's eighth child; the last check expects the hook at (8, 5, 0) after the block is
		// lifted by 2, so the block starts at (8, 3, 0).
		Transform block = Game.Ship.transform.GetChild(7);
		hook.SendMessage("OnCollisionEnter", new Collision(block.GetComponent<Collider>()));
		Game.Run(0.02f);
		Assert.Same(block, hook.transform.parent);
		Assert.Null(hook.rigidbody);
		Assert.Null(hook.collider);
		Assert.Contains("plays grapple_impact", Game.Log.ToString());
		block.position = block.position + new Vector3(0f, 2f, 0f);
		// With a zero local position, the hook's world position must equal the moved block's.
		hook.transform.localPosition = Vector3.zero;
		Game.Run(0.02f);
		Assert.Equal(new Vector3(8f, 5f, 0f), hook.transform.position);
	}

	[Fact]
	public void LootRidesTheSurfaceBelowItAndChinksOnce() {
		Game.Start();
		GameObject loot = GameObject.Find("Loot");
		Assert.Same(Game.Ship.transform, loot.transform.parent);
		// The parents expected after each frame show x 20 lies over the island and x 50 over
		// neither surface.
		loot.transform.position = new Vector3(20f, 2f, 0f);
		Game.Run(0.02f);
		Assert.Same(IslandGenerator.instance.transform, loot.transform.parent);
		loot.transform.position = new Vector3(50f, 2f, 0f);
		Game.Run(0.02f);
		Assert.Null(loot.transform.parent);
		// Two contacts in a row must give a single coin line.
		loot.SendMessage("OnCollisionEnter", null);
		loot.SendMessage("OnCollisionEnter", null);
		Assert.Single(Game.Log.ToString().Split('\n'), l => l.StartsWith("plays coin"));
	}

	[Fact]
	public void TheLightFlickersUnderItsStartRadiusAndObjectsStayUpright() {
		Game.Start();
		Light2D light = GameObject.Find("Lantern").GetComponent<Light2D>();
		Transform flag = GameObject.Find("Flag").transform;
		// Both are tilted 45 degrees about z so that a frame can be seen to set them upright.
		light.transform.eulerAngles = flag.eulerAngles = new Vector3(0f, 0f, 45f);
		Game.Run(0.1f);
		float radius = light.LightRadius;
		Game.Run(0.1f);
		// Two readings a frame apart are both below 1 and differ, so the radius changed between
		// the frames.
		Assert.True(radius < 1f && light.LightRadius < 1f && radius != light.LightRadius);
		Assert.Equal(Vector3.zero, light.transform.eulerAngles);
		Assert.Equal(Vector3.zero, flag.eulerAngles);
	}
}
