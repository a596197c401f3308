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
		stats.AddSkillXP("IRON WILL", 1);
		Assert.Equal(2, stats.GetSkillLV("IRON WILL"));
		Assert.Equal(105, stats.LIFE_MAX);
		Assert.Contains("[ff4444]" + Game.Crew(1).name + "[-] /[FF7777]IRON WILL[-] improved!", Simulation.instance.ACCUIRED);
	}
}
