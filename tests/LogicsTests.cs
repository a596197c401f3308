/*
 * Checks SimulationLogics figures on a freshly started crew, changing single stats or teams so
 * that each expected number shows which members are counted. Members moved off team 0 drop out of
 * the crew figures.
 */
using System.Linq;
using Xunit;

public class LogicsTests {
	[Fact]
	public void ShopPricesFollowOurBestIntelligenceAndDexterity() {
		Game.Start();
		SimulationLogics logics = Simulation.instance.LOGICS;
		Game.Crew(1).STATS.INT = 20;
		Game.Crew(2).STATS.DEX = 30;
		Game.Crew(0).STATS.INT = 90;
		// Crew 0's INT of 90 must not count once it is on team 1.
		Game.Crew(0).STATS.TEAM = 1;
		Assert.Equal(246, logics.GetFinalShopPrice(250));
		// A price of 99 comes back unchanged, while 250 drops to 246.
		Assert.Equal(99, logics.GetFinalShopPrice(99));
		Assert.Equal(67, logics.GetFinalShopSellPrice(250));
	}

	[Fact]
	public void PassiveItemsAddUpAndGoWhenUsedUp() {
		Game.Start();
		SimulationLogics logics = Simulation.instance.LOGICS;
		logics.SetPassiveItemAmount(5, 2);
		logics.SetPassiveItemAmount(5, 1);
		// Taking from an item that is not held adds no entry.
		logics.SetPassiveItemAmount(6, -1);
		Assert.Equal(3, logics.GetPassiveItemAmount(5));
		Assert.Equal(1, Game.Ship.ITEMS.size);
		logics.SetPassiveItemAmount(5, -1);
		Assert.Equal(2, logics.GetPassiveItemAmount(5));
		logics.SetPassiveItemAmount(5, -2);
		Assert.Equal(0, logics.GetPassiveItemAmount(5));
		// Reaching 0 removes the entry.
		Assert.Equal(0, Game.Ship.ITEMS.size);
	}

	[Fact]
	public void CrewFiguresCountOnlyOurTeam() {
		Game.Start();
		SimulationLogics logics = Simulation.instance.LOGICS;
		Game.Crew(2).STATS.TEAM = 2;
		Game.Crew(1).STATS.LUCK = 4;
		Game.Crew(2).STATS.LUCK = 9;
		Assert.Equal(2, logics.GetCrewSize());
		Assert.Equal(1, logics.GetCaptainLevel());
		Assert.Equal(1, logics.GetQuarterINDEX());
		Assert.Equal(3, logics.GetCombinedLevels());
		Assert.Equal(1, logics.OurAvgLevels());
		Assert.Equal(2, logics.GetCombinedAbilityLevels("SHIP PLUNDER"));
		Assert.Equal(4, logics.GetAllLuck());
		Assert.Equal(1, logics.GetClassSize(14));
		Assert.Equal(new[] { 1 }, logics.GetCrewIndexes(0));
		Assert.Equal(new[] { 0, 1 }, logics.GetCrewIndexesIncCaptain(0));
		Assert.Empty(logics.GetFirstMates(0));
		Assert.True(logics.AnyEnemy());
		Assert.False(logics.AnyAllys());
		// With no one left on team 0, the average and captain level give 0 and the quarter index
		// -1.
		Game.Crew(0).STATS.TEAM = Game.Crew(1).STATS.TEAM = 1;
		Assert.Equal(0, logics.OurAvgLevels());
		Assert.Equal(0, logics.GetCaptainLevel());
		Assert.Equal(-1, logics.GetQuarterINDEX());
	}
}
