using UnityEngine;
using Xunit;

public class StoreTests {
	[Fact]
	public void TheStoreSellsTicketsForCoinsAndClosesBackToTheSelector() {
		LotteryController lottery = Play.Start();
		Play.Click("Get More?");
		Assert.DoesNotContain(Player.screen, l => l.Contains("Cost:"));
		Assert.Contains("Box (330,190,300,240) Coins: 500   Tickets Left: 10", Player.screen);

		Play.Click("Buy 1 Ticket: 100 Coins");
		Assert.Equal((11, 400), (lottery.ticketsLeft, lottery.coins));
		lottery.coins = 99;
		Play.Click("Buy 1 Ticket");
		Assert.Equal((11, 99), (lottery.ticketsLeft, lottery.coins));

		Play.Click("Close");
		Assert.Contains(Player.screen, l => l.EndsWith(" 11 Tickets Left. Get More? "));
	}

	[Fact]
	public void PickingACardWithTooFewTicketsOpensTheStoreInstead() {
		LotteryController lottery = Play.Start();
		lottery.ticketsLeft = 1;
		LotteryScene.Click(278, 402);
		Assert.False(Play.Ticket(2).enabled);
		Assert.Equal(1, lottery.ticketsLeft);
		Assert.Contains(Player.screen, l => l.Contains("Buy 1 Ticket"));
		Assert.DoesNotContain(Player.screen, l => l.StartsWith("Label"));
	}
}
