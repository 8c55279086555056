using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Payout {
	public int amount;
	// The chance that this prize is the card's win.
	public float probability;
}

[System.Serializable]
public class TicketInfo {
	public int cost;
	public string currency;
	public List<Payout> payouts;
}

public class LotteryController : MonoBehaviour {
	public static LotteryController Instance;

	public TicketInfo[] ticketInfo;
	public float volume;
	public int ticketsLeft, coins, ticketPrice;

	protected TicketSelector selector;
	protected bool storeShown;

	void Awake () {
		Instance = this;
	}

	void Start () {
		selector = GameObject.Find("TicketSelector").GetComponent<TicketSelector>();
	}

	public float GetVolume () {
		return volume;
	}

	public int GetTicketsLeft () {
		return ticketsLeft;
	}

	/// <summary>
	/// Takes count tickets, or none when there are too few.
	/// </summary>
	public bool UseTickets (int count) {
		if (count > ticketsLeft)
			return false;
		ticketsLeft -= count;
		return true;
	}

	public void AddWinnings (int amount) {
		coins += amount;
	}

	public void ShowTicketStore () {
		selector.shown = false;
		storeShown = true;
	}

	void OnGUI () {
		if (!storeShown)
			return;

		float x = Screen.width*0.5f - 150f;
		float y = Screen.height*0.5f;
		GUI.Box(new Rect(x, y - 130f, 300f, 240f), "Coins: " + coins + "   Tickets Left: " + ticketsLeft);
		if (GUI.Button(new Rect(x + 20f, y - 70f, 260f, 50f), "Buy 1 Ticket: " + ticketPrice + " Coins") && coins >= ticketPrice) {
			coins -= ticketPrice;
			ticketsLeft++;
		}
		if (GUI.Button(new Rect(x + 20f, y + 20f, 260f, 50f), "Close")) {
			storeShown = false;
			selector.Show();
		}
	}
}
