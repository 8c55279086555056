using UnityEngine;
using System.Linq;
using Xunit;

public class SelectorTests {
	[Fact]
	public void TheSelectorShowsEachCardsCostAndTheTicketsLeft() {
		Play.Start();
		Assert.Equal(3, Player.screen.Count(l => l.StartsWith("Box") && l.EndsWith("<b>Cost: 1 Ticket</b>")));
		Assert.Single(Player.screen, l => l.StartsWith("Box") && l.EndsWith("<b>Cost: 2 Ticket</b>s"));
		Assert.Contains("Button (288,554,384,80)  10 Tickets Left. Get More? ", Player.screen);
		// The click catcher over the whole screen is not seen.
		Assert.DoesNotContain("Button (0,0,960,640)  ", Player.screen);
	}

	[Fact]
	public void PickingACardPlaysThePageSoundAndHidesTheSelectorUntilTheCardCloses() {
		Play.Start();
		LotteryScene.Click(682, 138);
		Assert.Equal(new[] { "PageSound played at volume 0.8" }, Player.log);
		Assert.Equal(15, Player.screen.Count(l => l.StartsWith("Label")));
		Assert.DoesNotContain(Player.screen, l => l.Contains("Cost:") || l.Contains("Return"));

		Play.Ticket(1).enabled = false;
		Player.Frame();
		Assert.Contains(Player.screen, l => l.Contains("Cost:"));
		Assert.Contains(Player.screen, l => l.EndsWith("Return"));
	}

	[Fact]
	public void ReturnLoadsTheSlotMachineOnlyWhileNoCardIsOpen() {
		Play.Start();
		LotteryScene.Click(278, 138);
		LotteryScene.Click(80, 595);
		Assert.DoesNotContain(Player.log, l => l.StartsWith("level"));

		Play.Ticket(0).enabled = false;
		Player.Frame();
		LotteryScene.Click(80, 595);
		Assert.Contains("level CaptainStreasure20line loaded", Player.log);
	}
}
