using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The start: builds the lottery scene, as the scene in the Unity editor would, then plays it frame by frame
/// from mouse commands read on standard input.
/// </summary>
public static class LotteryScene {

	public static void Build() {
		Player.Reset();
		LotteryController lottery = new GameObject("LotteryController").AddComponent<LotteryController>();
		lottery.ticketInfo = new TicketInfo[] {
			Info(1, 10, 20, 50, 100, 500),
			Info(1, 5, 10, 25, 50, 250),
			Info(2, 20, 40, 100, 200, 400, 1000, 5000)
		};
		lottery.volume = 0.8f;
		lottery.ticketsLeft = 10;
		lottery.coins = 500;
		lottery.ticketPrice = 100;
		new GameObject("PageSound").AddComponent<AudioSource>();
		new GameObject("ScratchSound").AddComponent<AudioSource>();

		Ticket1 ticket1 = new GameObject("Ticket1").AddComponent<Ticket1>();
		ticket1.style = new GUIStyle();
		ticket1.winBox = Blank("Win Box");
		Ticket2 ticket2 = new GameObject("Ticket2").AddComponent<Ticket2>();
		ticket2.style = new GUIStyle();
		ticket2.winBox = Blank("Win Box");
		ticket2.winBoxB = Blank("Wide Win Box");
		ticket2.symbols = new Texture[] { Blank("Anchor"), Blank("Chest"), Blank("Parrot"), Blank("Skull") };
		Ticket3 ticket3 = new GameObject("Ticket3").AddComponent<Ticket3>();
		ticket3.style = new GUIStyle();
		ticket3.winBox = Blank("Win Box");
		// No fourth card type exists, so the fourth card is a second Ticket1.
		Ticket1 ticket4 = new GameObject("Ticket4").AddComponent<Ticket1>();
		ticket4.style = new GUIStyle();
		ticket4.winBox = Blank("Win Box");

		TicketSelector selector = new GameObject("TicketSelector").AddComponent<TicketSelector>();
		selector.ticketImage = new Texture[] { Blank("Ticket1 Card"), Blank("Ticket2 Card"), Blank("Ticket3 Card"), Blank("Ticket1 Card") };
		selector.buttonImage = Blank("Get More Button");
		selector.ticket = new TicketBase[] { ticket1, ticket2, ticket3, ticket4 };
		selector.boxStyle = new GUIStyle();
		selector.menuStyle = new GUIStyle();
		new GameObject("Menu").AddComponent<MenuSample>();
	}

	// Each prize is half as likely as the one before it, 1 in 4 for the first, so a card can lose.
	static TicketInfo Info(int cost, params int[] amounts) {
		List<Payout> payouts = new List<Payout>();
		float probability = 0.25f;
		foreach (int amount in amounts) {
			payouts.Add(new Payout { amount = amount, probability = probability });
			probability /= 2;
		}
		return new TicketInfo { cost = cost, currency = "Coins", payouts = payouts };
	}

	// Art is not shipped: each texture is a blank placeholder named for what it shows.
	static Texture Blank(string name) {
		return new Texture { name = name };
	}

	public static void Click(float x, float y) {
		Mouse(EventType.MouseDown, x, y);
		Mouse(EventType.MouseUp, x, y);
		Player.Frame();
	}

	// Mouse down, a drag event every 4 pixels along the line, mouse up.
	public static void Drag(float x1, float y1, float x2, float y2) {
		Mouse(EventType.MouseDown, x1, y1);
		int steps = (int)(Math.Max(Math.Abs(x2 - x1), Math.Abs(y2 - y1))/4f) + 1;
		for (int i = 1; i <= steps; i++)
			Mouse(EventType.MouseDrag, x1 + (x2 - x1)*i/steps, y1 + (y2 - y1)*i/steps);
		Mouse(EventType.MouseUp, x2, y2);
		Player.Frame();
	}

	static void Mouse(EventType type, float x, float y) {
		Player.Frame(new Event { type = type, mousePosition = new Vector2(x, y) });
	}

	static void Main() {
		Build();
		Player.Frame();
		Print();
		for (string line; (line = Console.ReadLine()) != null; ) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float[] n = words.Skip(1).Select(w => float.TryParse(w, out float v) ? v : float.NaN).ToArray();
			switch (words.Length == 0 || n.Any(float.IsNaN) ? "" : words[0] + n.Length) {
				case "click2":
					Click(n[0], n[1]);
					break;
				case "drag4":
					Drag(n[0], n[1], n[2], n[3]);
					break;
				case "frames1":
					for (int i = 0; i < n[0]; i++)
						Player.Frame();
					break;
				default:
					Console.WriteLine("usage: click X Y | drag X1 Y1 X2 Y2 | frames N");
					continue;
			}
			Print();
		}
	}

	// The screen of the last frame, then the sounds played and levels loaded since the last command.
	static void Print() {
		Player.screen.ForEach(Console.WriteLine);
		foreach (IGrouping<string, string> played in Player.log.GroupBy(l => l))
			Console.WriteLine(played.Count() > 1 ? played.Key + " (" + played.Count() + " times)" : played.Key);
		Player.log.Clear();
		Console.WriteLine();
	}
}
