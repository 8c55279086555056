using UnityEngine;
using System.Linq;
using System.Reflection;
using Xunit;

// The scene and the player loop are shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play {
	public static LotteryController Start() {
		LotteryScene.Build();
		Player.Frame();
		return LotteryController.Instance;
	}

	public static TicketBase Ticket(int n) {
		return GameObject.Find("TicketSelector").GetComponent<TicketSelector>().ticket[n];
	}

	public static T Field<T>(object o, string name) {
		return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
	}

	// Clicks the middle of the first button on screen that shows the text.
	public static void Click(string text) {
		string line = Player.screen.First(l => l.StartsWith("Button") && l.Contains(text));
		float[] r = line.Split('(', ')')[1].Split(',').Select(float.Parse).ToArray();
		LotteryScene.Click(r[0] + r[2]/2, r[1] + r[3]/2);
	}

	// Drags lines 20 pixels apart over the card's scratch area, down to the given share of its height.
	public static void Scratch(TicketBase card, float share = 1) {
		Rect r = Field<Rect>(card, "scratchRect");
		for (float y = r.y; y < r.y + r.height*share; y += 20)
			LotteryScene.Drag(r.x, y, r.x + r.width - 1, y);
	}
}
