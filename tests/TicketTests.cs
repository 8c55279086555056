using UnityEngine;
using System;
using System.Linq;
using Xunit;

public class TicketTests {
	// Each card type and where the selector shows it.
	public static TheoryData<int, float, float> Cards = new TheoryData<int, float, float> { { 0, 278, 138 }, { 1, 682, 138 }, { 2, 278, 402 } };

	// Makes the payout at index win certain for the card type, or, with -1, makes every payout impossible.
	static void Fix(int type, int win) {
		var payouts = LotteryController.Instance.ticketInfo[type].payouts;
		for (int i = 0; i < payouts.Count; i++)
			payouts[i].probability = i == win ? 1 : 0;
	}

	[Theory]
	[MemberData(nameof(Cards))]
	public void AScratchedCardSettlesCreditsItsWinAndGoesBackToTheSelector(int type, float x, float y) {
		LotteryController lottery = Play.Start();
		Fix(type, 2);
		int amount = lottery.ticketInfo[type].payouts[2].amount;
		LotteryScene.Click(x, y);
		TicketBase card = Play.Ticket(type);
		Play.Scratch(card);
		Assert.Contains(Player.screen, l => l.EndsWith("You won " + amount.ToString("N0") + " Coins"));
		Assert.Contains(Player.screen, l => l.EndsWith("Win Box"));
		Assert.Contains("ScratchSound played at volume 0.8", Player.log);
		Assert.Equal(500 + amount, lottery.coins);
		Assert.Equal(10 - card.cost, lottery.ticketsLeft);

		Play.Click("You won");
		Assert.Contains(Player.screen, l => l.EndsWith($" {10 - card.cost} Tickets Left. Get More? "));
		LotteryScene.Click(x, y);
		Assert.DoesNotContain(Player.screen, l => l.Contains("You won") || l.EndsWith("Win Box"));
		Assert.Equal(10 - 2*card.cost, lottery.ticketsLeft);
	}

	[Theory]
	[MemberData(nameof(Cards))]
	public void EveryDealKeepsItsCardsRules(int type, float x, float y) {
		LotteryController lottery = Play.Start();
		lottery.ticketsLeft = 100;
		LotteryScene.Click(x, y);
		TicketBase card = Play.Ticket(type);
		for (int deal = 0; deal < 40; deal++) {
			Fix(type, deal % 2 == 0 ? deal % 5 : -1);
			card.enabled = false;
			card.enabled = true;
			int[] cells = Play.Field<int[]>(card, "boxValue");
			int won = Play.Field<int>(card, "amountWon");
			Assert.Equal(deal % 2 == 0, won > 0);
			if (type == 0) {
				// The win stands on three cells; no other amount more than twice.
				Assert.All(cells.GroupBy(c => c), g => Assert.True(g.Key == won ? g.Count() == 3 : g.Count() <= 2));
			} else if (type == 1) {
				// Rows of two symbols and a prize: only the winning row pairs its symbols.
				var pairs = Enumerable.Range(0, 5).Where(row => cells[row*3] == cells[row*3 + 1]).Select(row => cells[row*3 + 2]);
				Assert.Equal(won > 0 ? new[] { won } : new int[0], pairs);
			} else {
				// Three dealer numbers, seven player numbers, and a prize under each player number.
				var matches = Enumerable.Range(3, 7).Where(i => cells.Take(3).Contains(cells[i])).Select(i => cells[i + 7]);
				Assert.Equal(won > 0 ? new[] { won } : new int[0], matches);
			}
		}
	}

	[Fact]
	public void ACardThatCannotWinSettlesOnlyOnceEveryPointIsScratched() {
		LotteryController lottery = Play.Start();
		Fix(0, -1);
		LotteryScene.Click(278, 138);
		TicketBase card = Play.Ticket(0);
		Play.Scratch(card, 0.6f);
		Assert.DoesNotContain(Player.screen, l => l.StartsWith("Button"));

		Play.Scratch(card);
		Assert.Contains(Player.screen, l => l.EndsWith("No win this time"));
		Assert.Equal(500, lottery.coins);
	}

	[Fact]
	public void APayoutTableShorterThanTheCardNeedsIsRefused() {
		Play.Start();
		LotteryController.Instance.ticketInfo[2].payouts.RemoveAt(0);
		Assert.Throws<ArgumentException>(() => new GameObject("Short").AddComponent<Ticket3>());
	}
}
