/*
 * Queues popup messages and checks the order, duplicates and timing of the Quarter display over
 * about eight seconds.
 */
using Xunit;

public class QuarterTests {
	[Fact]
	public void PopupDropsDuplicateKeysSkipsStrangersAndShowsEachMessageEightSeconds() {
		Game.Start();
		Quarter quarter = Quarter.instance;
		quarter.AddMessage("INFO", "first", "K");
		quarter.AddMessage("INFO", "again", "K");
		quarter.AddMessage("Stranger", "not shown", "S");
		quarter.AddMessage(Game.Crew(1).name, "crew line", "C");
		Game.Run(0.2f);
		Assert.Equal("INFO", quarter.header.text);
		Assert.Equal("first", quarter.text.text);
		Assert.True(quarter.scale.playing && quarter.scale.forward);
		// The duplicate key is dropped; the stranger's message still waits in the queue but is
		// skipped when its turn comes.
		Assert.Equal(new[] { "not shown", "crew line" }, quarter.Messages);
		Assert.DoesNotContain("plays ping", Game.Log.ToString());
		Game.Run(1.5f);
		Assert.Contains("plays ping", Game.Log.ToString());
		Game.Run(6.2f);
		Assert.Equal("first", quarter.text.text);
		// At 7.9 seconds the first message still shows; by 8.4 it is replaced.
		Game.Run(0.5f);
		Assert.Equal(Game.Crew(1).name, quarter.header.text);
		Assert.Equal("crew line", quarter.text.text);
		Assert.DoesNotContain("not shown", Game.Log.ToString());
		// A key is free again once its message has left the queue.
		quarter.AddMessage("INFO", "K again", "K");
		Assert.Contains("K again", quarter.Messages);
	}
}
