/*
 * Builds and draws a five-row scratch ticket in which each row holds two symbol indices and a
 * prize amount. On a win, row winningRow gets two equal symbols and amountWon. Every other row
 * gets two different symbols and a prize that differs from earlier rows and from amountWon. Awake
 * loads payouts and disables the component; Start builds the ticket and derives the scratch spots.
 */
using UnityEngine;
using System;

public class Ticket2 : TicketBase {

	public GUIStyle style;
	public Texture winBox;
	public Texture winBoxB;
	public Texture[] symbols;

	private int[] boxValue;
	private int winningRow;

	void Awake() {
		SetPayoutValues();
		enabled = false;
	}

	void Start () {
		Initialize(240f, -17f, 398, 441);
		cost = 1;
		style.fontSize = (int)(44f * ratio);
		boxValue = new int[15];

		winIndex = GetPayoutIndex(payouts);
		GenerateTicket();
	}
	
	protected override void SetPayoutValues() {
		cost = LotteryController.Instance.ticketInfo[1].cost;
		currency = LotteryController.Instance.ticketInfo[1].currency;
		payouts = LotteryController.Instance.ticketInfo[1].payouts;

		if (payouts.Count < 5) {
			throw new ArgumentException("There must be at least 5 payouts for this card type");
		}
	}

	protected override void GenerateTicket() {
		for(int i = 0; i < 15; i++) {
			boxValue[i] = 0;
		}

		System.Random rand = new System.Random();
		// winningRow is drawn even without a win, but every check that uses it also requires
		// amountWon > 0.
		winningRow = rand.Next(0, 5);
		if (winIndex >= 0) {
			amountWon = payouts[winIndex].amount;
		}

		for (int i = 0; i < 5; i++) {
			if (amountWon > 0 && i == winningRow) { 
				// Symbol values 0 to 3 index the symbols textures, so that array needs at least
				// four entries.
				int randomSymbol = rand.Next(0, 4);
				boxValue[i * 3] = randomSymbol;
				boxValue[i * 3 + 1] = randomSymbol;
				boxValue[i * 3 + 2] = amountWon;
			}

			else {
				int randomSymbol = rand.Next(0, 4);
				int randomSymbol2;
				do {
					randomSymbol2 = rand.Next(0, 4);
				} while (randomSymbol2 == randomSymbol);
				boxValue[i * 3] = randomSymbol;
				boxValue[i * 3 + 1] = randomSymbol2;
				// This loop ends only when payouts still hold an amount not used by an earlier row
				// and not equal to amountWon.
				do {
					int prizeIndex = rand.Next(0, payouts.Count);
					boxValue[i * 3 + 2] = payouts[prizeIndex].amount;
				} while(PrizeUsed(boxValue[i * 3 + 2], i));
			}
		}

		GetCompletionPoints();
	}

	protected override void DrawScratchSymbols() {
		float width = scratchRect.width / 4;
		float height = scratchRect.height / 5;

		int index = 0;
		Rect symbol = new Rect(scratchRect.x, scratchRect.y, width, height);
		// Columns are a quarter of the width wide. Symbols fill the first two columns, and
		// prizeBox spans the last two, so the third position of symbol is never drawn.
		Rect prizeBox = new Rect(scratchRect.x + (width * 2), scratchRect.y, width * 2, height);
		for(int i = 0; i < 5; i++) {
			for(int j = 0; j < 3; j++) {
				if (amountWon > 0 && i == winningRow) {
					GUI.color = new Color(1, 1, 1, boxAlpha);
					if (j < 2) {
						GUI.Label(symbol, winBox, style);
					} else {
						GUI.Label(prizeBox, winBoxB, style);
					}
					GUI.color = new Color(1, 1, 1, 1);
				}
				if (j < 2) {
					GUI.Label(symbol, symbols[boxValue[index]], style);
				}
				else {
					GUI.Label(prizeBox, boxValue[index].ToString("N0"), style);
				}
				symbol.x += width;
				index++;
			}
			symbol.x = scratchRect.x;
			symbol.y += height;
			prizeBox.y += height;
		}
	}

	protected override void GetCompletionPoints() {
		float width = scratchEdit.width / 4;
		float height = scratchEdit.height / 5;
		float xOffset = width / 8;
		// Each cell gets points at 1/8, 4/8 and 7/8 of a column, and 1/4, 2/4 and 3/4 of a row
		// below its top.
		float yOffset = height / (3 + 1);
		
		completionPoints.Clear();
		
		Vector2 topLeft = new Vector2(0, scratchEdit.height);
		Vector2 point = new Vector2();
		
		for(int i = 0; i < 5; i++) {
			for (int j = 0; j < 3; j++) {
				for (int k = 1; k <= 3; k++) {
					// On a win only the winning row's cells add points; otherwise all fifteen
					// cells do.
					if (amountWon > 0 && i != winningRow) {
						continue;
					}

					point.Set(topLeft.x + xOffset, topLeft.y - yOffset * k);
					completionPoints.Add(point);

					if(j < 2) {
						point.Set(topLeft.x + xOffset * 4, topLeft.y - yOffset * k);
					} else if (amountWon > 0) {
						// On a win, the prize cell uses 8 and 14 times xOffset, which is 1 and
						// 1.75 columns, so the points spread across the double-width box.
						point.Set(topLeft.x + xOffset * 8, topLeft.y - yOffset * k);
					}
					completionPoints.Add(point);

					if (j < 2) {
						point.Set(topLeft.x + xOffset * 7, topLeft.y - yOffset * k);
					} else if (amountWon > 0) {
						point.Set(topLeft.x + xOffset * 14, topLeft.y - yOffset * k);
					}
					completionPoints.Add(point);
				}
				topLeft.x += width;
			}
			topLeft.x = 0;
			topLeft.y -= height;
		}
	}

	/// <summary>
	/// Rejects a value equal to amountWon or to the prize of a row before index.
	/// </summary>
	private bool PrizeUsed(int value, int index) {
		// index is always below 5, so the loop returns once it reaches that row.
		for (int i = 0; i < 5; i++) {
			if (index == i) {
				return value == amountWon;
			}
			if (boxValue[i * 3 + 2] == value || value == amountWon) {
				return true;
			}
		}
		return false;
	}
}
