using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A scratch card: it pays its cost when opened, is scratched with the mouse, and settles once every completion
/// point of its cover is cleared.
/// </summary>
public abstract class TicketBase : MonoBehaviour {
	public int cost;
	public string currency;
	public List<Payout> payouts;

	protected int winIndex, amountWon;
	protected float ratio, boxAlpha;
	protected Rect scratchRect, soundRect, soundRect2;
	// The cover, in pixels counted from the left and from the bottom of the scratch area.
	protected Texture2D scratchEdit;
	protected List<Vector2> completionPoints = new List<Vector2>();

	protected AudioSource scratchSound;
	protected int brushRadius = 20;

	protected abstract void SetPayoutValues();
	protected abstract void GenerateTicket();
	protected abstract void DrawScratchSymbols();
	protected abstract void GetCompletionPoints();

	/// <summary>
	/// The scratch area is width x height units, centred on the screen's centre moved by (x, y), all scaled by
	/// the same ratio as TicketSelector's layout.
	/// </summary>
	protected void Initialize(float x, float y, int width, int height) {
		ratio = Screen.width < 1.5f*Screen.height ? Screen.width/960f : Screen.height/640f;
		scratchRect = new Rect(Screen.width*0.5f + (x - width*0.5f)*ratio, Screen.height*0.5f + (y - height*0.5f)*ratio, width*ratio, height*ratio);
		soundRect = scratchRect;
		soundRect2 = new Rect();
		scratchEdit = new Texture2D(width, height);
		scratchEdit.name = "Scratch Cover";
		Cover(1f);
		scratchSound = GameObject.Find("ScratchSound").GetComponent<AudioSource>();
	}

	/// <summary>
	/// One draw in [0, 1) walked through the payouts' probabilities: the index whose share holds it, or -1.
	/// </summary>
	protected int GetPayoutIndex(List<Payout> payouts) {
		float draw = (float)new System.Random().NextDouble();
		for (int i = 0; i < payouts.Count; i++) {
			draw -= payouts[i].probability;
			if (draw < 0)
				return i;
		}
		return -1;
	}

	void OnEnable() {
		if (!LotteryController.Instance.UseTickets(cost)) {
			enabled = false;
			LotteryController.Instance.ShowTicketStore();
			return;
		}
		// The first opening is dealt by the card's own Start, which makes the cover.
		if (scratchEdit != null) {
			Cover(1f);
			amountWon = 0;
			boxAlpha = 0;
			winIndex = GetPayoutIndex(payouts);
			GenerateTicket();
		}
	}

	void OnGUI() {
		DrawScratchSymbols();
		GUI.DrawTexture(scratchRect, scratchEdit, ScaleMode.StretchToFill, true, 0f);

		// boxAlpha stays 0 until the card settles.
		if (boxAlpha > 0) {
			string result = amountWon > 0 ? "You won " + amountWon.ToString("N0") + " " + currency : "No win this time";
			if (GUI.Button(new Rect(scratchRect.x, scratchRect.y + scratchRect.height + 10f*ratio, scratchRect.width, 50f*ratio), result)) {
				enabled = false;
			}
			return;
		}

		Event e = Event.current;
		if (e.type != EventType.MouseDown && e.type != EventType.MouseDrag)
			return;
		if (soundRect.Contains(e.mousePosition) || soundRect2.Contains(e.mousePosition)) {
			scratchSound.volume = LotteryController.Instance.GetVolume();
			scratchSound.Play();
		}
		if (scratchRect.Contains(e.mousePosition))
			Scratch(e.mousePosition);
	}

	void Scratch(Vector2 position) {
		int x = (int)((position.x - scratchRect.x)/ratio);
		int y = (int)((scratchRect.y + scratchRect.height - position.y)/ratio);
		Color clear = new Color(0, 0, 0, 0);
		for (int i = -brushRadius; i <= brushRadius; i++) {
			for (int j = -brushRadius; j <= brushRadius; j++) {
				if (i*i + j*j <= brushRadius*brushRadius)
					scratchEdit.SetPixel(x + i, y + j, clear);
			}
		}
		scratchEdit.Apply();

		foreach (Vector2 point in completionPoints) {
			if (scratchEdit.GetPixel((int)point.x, (int)point.y).a > 0)
				return;
		}

		Cover(0f);
		boxAlpha = 1;
		if (amountWon > 0)
			LotteryController.Instance.AddWinnings(amountWon);
	}

	void Cover(float alpha) {
		Color color = new Color(0.75f, 0.75f, 0.75f, alpha);
		for (int x = 0; x < scratchEdit.width; x++) {
			for (int y = 0; y < scratchEdit.height; y++)
				scratchEdit.SetPixel(x, y, color);
		}
		scratchEdit.Apply();
	}
}
