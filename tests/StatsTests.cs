/*
 * Exercises one pirate's Stats: skill levels and XP, conditions, friendships, weapon boosts and
 * abilities.
 */
using UnityEngine;
using Xunit;

public class StatsTests {
	[Fact]
	public void SkillLevelsUpAndIsAnnouncedWithThePiratesName() {
		Game.Start();
		Stats stats = Game.Crew(1).STATS;
		stats.AddSkill("IRON WILL", 1);
		stats.AddSkillXP("IRON WILL", 699.9f);
		Assert.Equal(1, stats.GetSkillLV("IRON WILL"));
		// The level-up point lies above 699.9 and at most 749.9 XP. Level 2 raises LIFE_MAX to 105
		// and resets that skill's XP to 0.
		stats.AddSkillXP("IRON WILL", 50);
		Assert.Equal(2, stats.GetSkillLV("IRON WILL"));
		Assert.Equal(105, stats.LIFE_MAX);
		Assert.Contains("[ff4444]" + Game.Crew(1).name + "[-] /[FF7777]IRON WILL[-] improved!", Simulation.instance.ACCUIRED);
		Assert.Equal(0, stats.ABILITIES_XP[1]);
		stats.AddSkill("FISH BODY", 10);
		// Adding a held skill again keeps its level, and 5000 XP on a level 10 skill leaves it at
		// 10.
		stats.AddSkill("IRON WILL", 7);
		stats.AddSkillXP("FISH BODY", 5000);
		Assert.Equal(new[] { 1, 2, 10 }, stats.ABILITIES_LV);
		Assert.Equal(0, stats.AGI);
	}

	[Fact]
	public void ConditionsFriendshipsBoostsAndAbilities() {
		Game.Start();
		Stats stats = Game.Crew(1).STATS;
		stats.AddCondition("SICK", 3);
		// A second SICK is ignored, keeping the first data of 3.
		stats.AddCondition("SICK", 9);
		Assert.Equal(new[] { 3 }, stats.CONDITION_DATA);
		stats.RemoveCondition("SICK");
		Assert.Empty(stats.CONDITION);
		Assert.Empty(stats.CONDITION_DATA);
		stats.AddFriend("Anne", 5);
		stats.AddFriend("Anne", -2);
		Assert.Equal(3, stats.GetFriend("Anne"));
		Assert.Equal(0, stats.GetFriend("Mary"));
		PirateEquip cutlass = new PirateEquip();
		cutlass.Boost.Add(new WeaponBoost { index = "FIRE", chance = -1, data = 9 });
		cutlass.Boost.Add(new WeaponBoost { index = "BLEED", chance = 100, data = 5 });
		Engine.instance.Equips.ITEMS.Add(cutlass);
		Assert.Equal(5, stats.GetBoost("BLEED", 0));
		// FIRE, with chance -1, gives -1 rather than its data of 9.
		Assert.Equal(-1, stats.GetBoost("FIRE", 0));
		stats.ABILITY1 = "IRON WILL";
		stats.ABILITY2 = "FISH BODY";
		Assert.True(stats.HasAbility("") && stats.HasAbility("FISH BODY"));
		Assert.False(stats.HasAbility("FIRST MATE"));
		// Each of 20 draws must come from this set.
		for (int i = 0; i < 20; i++) {
			Assert.Contains(stats.AddAbility(), new[] { "-", "SHIP PLUNDER", "FIRST MATE" });
		}
	}
}
