/*
 * Builds and draws a three-by-three scratch ticket of prize amounts. Awake loads the payouts and
 * disables the component, so Start runs only once something enables it. Start picks winIndex and
 * then calls GenerateTicket. That method fills boxValue and then derives the scratch spots from
 * it, and DrawScratchSymbols draws boxValue on each GUI pass.
 */
using UnityEngine;
using System;

public class Ticket1 : TicketBase {

	public GUIStyle style;
	public Texture winBox;

	private int[] boxValue;

	void Awake() {
		SetPayoutValues();
		enabled = false;
	}

	void Start () {
		Initialize(175f , 26f , 528, 295);
		style.fontSize = (int)(44f * ratio);
		// Allocated before GenerateTicket, which writes every cell.
		boxValue = new int[9];

		winIndex = GetPayoutIndex(payouts);
		GenerateTicket();
	}
	
	protected override void SetPayoutValues() {
		cost = LotteryController.Instance.ticketInfo[0].cost;
		currency = LotteryController.Instance.ticketInfo[0].currency;
		payouts = LotteryController.Instance.ticketInfo[0].payouts;

		// Five distinct amounts are enough to fill nine cells at no more than two each (5 x 2 =
		// 10), which the fill loop in GenerateTicket relies on to end.
		if (payouts.Count < 5) {
			throw new ArgumentException("There must be at least 5 payouts for this card type");
		}
	}

	protected override void GenerateTicket() {

		for (int i = 0; i < 9; i++) {
			boxValue[i] = 0;
		}

		int[] grids = new int[9];
		for (int i = 0; i < 9; i ++) grids[i] = i;

		//shuffle the array
		System.Random rand = new System.Random();
		// Swaps use rand.Next(0, i + 1), which includes i, so every order of the cells is equally likely.
		for (int i = 8; i >= 0; i --) {
			int k = rand.Next(0, i + 1);
			int temp = grids[i];
			grids[i] = grids[k];
			grids[k] = temp;
		}

		// index carries over: the first three shuffled cells get the won amount, and the loop
		// below fills the rest.
		int index = 0;
		if(winIndex >= 0) {
			amountWon = payouts[winIndex].amount;
			for (; index < 3; index++) {
				boxValue[grids[index]] = amountWon;
			}
		}

		for (; index < 9; index++) {
			do {
				int prizeIndex = rand.Next(0, payouts.Count);
				boxValue[grids[index]] = payouts[prizeIndex].amount;
			} while (InstancesOfSymbol(boxValue[grids[index]]) > 2);
		}

		GetCompletionPoints();
	}

	protected override void DrawScratchSymbols() {
		float width = scratchRect.width / 3;
		float height = scratchRect.height / 3;

		int index = 0;
		Rect symbol = new Rect(scratchRect.x, scratchRect.y, width, height);
		for(int i = 0; i < 3; i++) {
			for(int j = 0; j < 3; j++) {
				if (boxValue[index] == amountWon) {
					GUI.color = new Color(1, 1, 1, boxAlpha);
					GUI.Label(symbol, winBox, style);
					GUI.color = new Color(1, 1, 1, 1);
				}
				GUI.Label(symbol, boxValue[index].ToString("N0"), style);
				symbol.x += width;
				index++;
			}
			symbol.x = scratchRect.x;
			symbol.y += height;
		}
	}

	protected override void GetCompletionPoints() {
		float width = scratchEdit.width / 3;
		float height = scratchEdit.height / 3;
		// Each cell gets a three-by-three grid of points at 1/8, 4/8 and 7/8 of its width, and
		// 1/4, 2/4 and 3/4 of its height below its top. For a 100-wide cell, x falls at 12.5, 50
		// and 87.5.
		float xOffset = width / 8;
		float yOffset = height / (3 + 1);
		
		completionPoints.Clear();
		
		Vector2 topLeft = new Vector2(0, scratchEdit.height);
		Vector2 point = new Vector2();
		
		int index = 0;
		for(int i = 0; i < 3; i++) {
			for (int j = 0; j < 3; j++) {
				for (int k = 1; k <= 3; k++) {
					// On a win only the three winning cells add points (27 in all); otherwise all
					// nine do (81).
					if (boxValue[index] != amountWon && winIndex >= 0) {
						continue;
					}

					point.Set(topLeft.x + xOffset, topLeft.y - yOffset * k);
					completionPoints.Add(point);

					point.Set(topLeft.x + xOffset * 4, topLeft.y - yOffset * k);
					completionPoints.Add(point);

					point.Set(topLeft.x + xOffset * 7, topLeft.y - yOffset * k);
					completionPoints.Add(point);
				}
				topLeft.x += width;
				index++;
			}
			topLeft.x = 0;
			topLeft.y -= height;
		}
	}
	
	private int InstancesOfSymbol(int value) {
		int instances = 0;
		for (int i = 0; i < 9; i++) {
			if (boxValue[i] == value) {
				instances++;
			}
		}
		return instances;
	}
}
