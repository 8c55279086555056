/*
 * Builds and draws a ticket with three dealer numbers in boxValue 0-2, seven player numbers in
 * 3-9, and each player number's prize at its index plus 7. Numbers run from 1 to 49. On a win,
 * dealerValue is placed in one dealer box and in one player box whose prize is amountWon. Every
 * other number avoids dealerValue and all earlier numbers, so that pair is the only match. Awake
 * loads payouts and disables the component; Start lays out the sections and builds the ticket.
 */
using UnityEngine;
using System;

public class Ticket3 : TicketBase {

	public GUIStyle style;
	public Texture winBox;
	public Texture[] symbols;

	private int[] boxValue;
	private int winningPlayerBox;
	private int winningDealerBox;

	private float xOffset = 0;
	private float yOffset = 0;
	private float topWidth = 0;
	private float sectionHeight = 0;

	void Awake() {
		SetPayoutValues();
		enabled = false;
	}

	void Start () {
		Initialize(0, 94f, 912, 201);
		cost = 2;
		style.fontSize = (int)(44f * ratio);
		boxValue = new int[17];
		// The dealer row starts xOffset in and is sectionHeight tall; the player section starts
		// yOffset down. All four values are scaled by ratio.
		xOffset = 261 * ratio;
		yOffset = 121 * ratio;
		topWidth = 390 * ratio;
		sectionHeight = 80 * ratio;

		// soundRect surrounds the dealer row and soundRect2 surrounds the whole player section,
		// each padded by 20 scaled units on every side.
		soundRect = new Rect(scratchRect.x + xOffset - 20 * ratio, scratchRect.y - 20 * ratio, topWidth + 40 * ratio, sectionHeight + 40 * ratio);
		soundRect2 = new Rect(scratchRect.x - 20 * ratio, scratchRect.y + yOffset - 20 * ratio, scratchRect.width + 40 * ratio, sectionHeight + 40 * ratio);
		winIndex = GetPayoutIndex(payouts);
		GenerateTicket();
	}
	
	protected override void SetPayoutValues() {
		cost = LotteryController.Instance.ticketInfo[2].cost;
		currency = LotteryController.Instance.ticketInfo[2].currency;
		payouts = LotteryController.Instance.ticketInfo[2].payouts;

		// Seven prize cells each take a different amount.
		if (payouts.Count < 7) {
			throw new ArgumentException("There must be at least 7 payouts for this card type");
		}
	}

	protected override void GenerateTicket() {
		for(int i = 0; i < 17; i++) {
			boxValue[i] = 0;
		}

		System.Random rand = new System.Random();
		winningDealerBox = rand.Next(0, 3);
		// winningPlayerBox is 3 to 9, one of the player's numbers.
		winningPlayerBox = rand.Next(0, 7) + 3;
		// Without a win, dealerValue appears nowhere, because every non-winning number is redrawn
		// while it equals dealerValue.
		int dealerValue = rand.Next(1, 50);
		if (winIndex >= 0) {
			amountWon = payouts[winIndex].amount;
		}

		for (int i = 0; i < 3; i++) {
			if (amountWon > 0 && i == winningDealerBox) {
				boxValue[i] = dealerValue;
			}
			else {
				int gameValue;
				do {
					gameValue = rand.Next(1, 50);
					boxValue[i] = gameValue;
				} while(NumberUsedForDealer(gameValue, i) || gameValue == dealerValue);
			}
		}

		for (int i = 3; i < 10; i++) {
			if(amountWon > 0 && i == winningPlayerBox) {
				boxValue[i] = dealerValue;
				boxValue[i + 7] = amountWon;
			}
			else {
				int gameValue;
				do {
					gameValue = rand.Next(1, 50);
					boxValue[i] = gameValue;
				} while (NumberUsedForBoth(gameValue, i) || gameValue == dealerValue);

				do {
					int prizeIndex = rand.Next(0, payouts.Count);
					boxValue[i + 7] = payouts[prizeIndex].amount;
				} while (PrizeUsed(boxValue[i + 7], i + 7));
			}
		}

		GetCompletionPoints();
	}

	protected override void DrawScratchSymbols() {
		float width = scratchRect.width / 7;
		// Player numbers take the top 65% of the section, and prizes take a 20% strip beneath
		// them. With ratio 1, numbers are 52 tall and prizes 16 tall, starting 52 down.
		float topRowHeight = sectionHeight * 0.65f;
		float bottomRowHeight = sectionHeight * 0.2f;
		int index = 0;
		Rect symbol = new Rect(scratchRect.x + xOffset, scratchRect.y, width, sectionHeight);

		for(int i = 0; i < 3; i++) {
			if (amountWon > 0 && i == winningDealerBox) {
				GUI.color = new Color(1, 1, 1, boxAlpha);
				GUI.Label(symbol, winBox, style);
				GUI.color = new Color(1, 1, 1, 1);
			}
			GUI.Label(symbol, boxValue[index].ToString(), style);
			symbol.x += width;
			index++;
		}

		symbol.x = scratchRect.x;
		symbol.y = scratchRect.y + yOffset;
		symbol.height = topRowHeight;

		// symbol2 keeps the full section height, so the win highlight covers both the number and
		// its prize.
		Rect symbol2 = new Rect(scratchRect.x, scratchRect.y + yOffset, width, sectionHeight);
		for(int i = 3; i < 10; i++) {
			if (amountWon > 0 && i == winningPlayerBox) {
				GUI.color = new Color(1, 1, 1, boxAlpha);
				GUI.Label(symbol2, winBox, style);
				GUI.color = new Color(1, 1, 1, 1);
			}
			GUI.Label(symbol, boxValue[index].ToString(), style);
			symbol.x += width;
			symbol2.x += width;
			index++;
		}

		symbol.x = scratchRect.x;
		symbol.y += topRowHeight;
		symbol.height = bottomRowHeight;

		int fontSize = style.fontSize;
		// style is shared with the rows above, so its font size is restored after the prize row.
		style.fontSize = (int)(28f * ratio);
		for(int i = 10; i < 17; i++) {
			GUI.Label(symbol, boxValue[index].ToString("N0"), style);
			symbol.x += width;
			index++;
		}
		style.fontSize = fontSize;
	}

	protected override void GetCompletionPoints() {
		float width = scratchEdit.width / 7;
		// These locals hide the fields of the same names. Here rows are 20 units apart, and the
		// player section's top edge is 120 below scratchEdit.height.
		float xOffset = width / 8;
		float yOffset = 20;
		
		completionPoints.Clear();
		
		Vector2 topLeft = new Vector2(0, scratchEdit.height - (40 * 3));
		Vector2 point = new Vector2();

		for (int i = 0; i < 7; i++) {
			for(int j = 1; j <= 3; j++) {
				// On a win only the winning player column adds its nine points; otherwise all
				// seven columns do.
				if (amountWon > 0 && i + 3 != winningPlayerBox) {
					continue;
				}

				point.Set(topLeft.x + xOffset, topLeft.y - yOffset * j);
				completionPoints.Add(point);

				point.Set(topLeft.x + xOffset * 4, topLeft.y - yOffset * j);
				completionPoints.Add(point);

				point.Set(topLeft.x + xOffset * 7, topLeft.y - yOffset * j);
				completionPoints.Add(point);
			}
			topLeft.x += width;
		}

		// The dealer row reuses the player column width, with x at 2/8, 4/8 and 6/8 of a column.
		topLeft.x = 261;
		topLeft.y = scratchEdit.height;

		for (int i = 0; i < 3; i++) {
			for(int j = 1; j <= 3; j++) {
				if (amountWon > 0 && i != winningDealerBox) {
					continue;
				}

				point.Set(topLeft.x + xOffset * 2, topLeft.y - yOffset * j);
				completionPoints.Add(point);

				point.Set(topLeft.x + xOffset * 4, topLeft.y - yOffset * j);
				completionPoints.Add(point);

				point.Set(topLeft.x + xOffset * 6, topLeft.y - yOffset * j);
				completionPoints.Add(point);
			}
			topLeft.x += width;
		}
	}

	private bool NumberUsedForDealer(int value, int index) {
		for (int i = 0; i < 3; i++) {
			if (index == i) {
				return false;
			}
			if (boxValue[i] == value) {
				return true;
			}
		}
		return false;
	}

	private bool NumberUsedForBoth(int value, int index) {
		// Stops at index, so all three dealer boxes and only the earlier player boxes are
		// compared.
		for (int i = 0; i < 10; i++) {
			if (index == i) {
				return false;
			}
			if (boxValue[i] == value) {
				return true;
			}
		}
		return false;
	}

	private bool PrizeUsed(int value, int index) {
		for (int i = 10; i < 17; i++) {
			// index runs from 10 to 16, and earlier prize cells are compared before this returns.
			if (index == i) {
				return value == amountWon;
			}
			if (boxValue[i] == value || value == amountWon) {
				return true;
			}
		}
		return false;
	}
}
