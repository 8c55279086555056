/*
 * Draws a ticket-picking menu with Unity's immediate-mode GUI: four ticket images in a two-by-two
 * grid, each with a cost label, plus a button that opens the ticket store. Start computes every
 * rectangle and font size once from a screen scale factor, and OnGUI reuses them each frame.
 * Clicking a ticket starts ShowTicket, which hides the menu until that ticket's component switches
 * itself off.
 */
using UnityEngine;
using System.Collections;

public class TicketSelector : MonoBehaviour {
	public Texture[] ticketImage;
	public Texture buttonImage;
	public TicketBase[] ticket;
	public bool shown,disabled;
	public GUIStyle boxStyle,menuStyle;
	
	protected AudioSource pageSound;
	protected float buttonSize;
	protected Rect[] ticketRect,labelRect;
	protected Rect buttonRect;
	protected float ratio;
	
	void Start () {
		pageSound = GameObject.Find("PageSound").GetComponent<AudioSource>();
		float aspectRatio = (float)Screen.width/Screen.height;
		// Scales by whichever screen side limits a 960x640 layout: 1024x768 (1.33) gives 1024/960
		// ≈ 1.07, while 1136x640 gives 640/640 = 1.
		if (aspectRatio < 1.5f) {
			ratio = Screen.width/960f;
		} else {
			ratio = Screen.height/640f;
		}
		
		ticketRect = new Rect[4];
		labelRect = new Rect[4];
		
		float t_width = 384f*ratio;
		float t_height = 224f*ratio;
		float t_spacing = 10f*ratio;
		float t_labelHeight = 30f*ratio;
		float t_buttonHeight = 80f*ratio;
		
		float t_overallY = 30f*ratio;
		
		// The top row ends t_spacing + t_labelHeight above centre to leave room for its labels,
		// and the bottom row starts at centre; both shift up by t_overallY. At ratio 1 on a
		// 640-high screen the top row's y is 320 - 264 - 30 = 26.
		ticketRect[0] = new Rect(Screen.width*0.5f - (t_width + t_spacing) ,Screen.height*0.5f - (t_height + t_spacing + t_labelHeight) - t_overallY,t_width,t_height);
		ticketRect[1] = new Rect(Screen.width*0.5f + t_spacing ,Screen.height*0.5f - (t_height + t_spacing + t_labelHeight) - t_overallY,t_width,t_height);
		ticketRect[2] = new Rect(Screen.width*0.5f - (t_width + t_spacing) ,Screen.height*0.5f - t_overallY,t_width,t_height);
		ticketRect[3] = new Rect(Screen.width*0.5f + t_spacing ,Screen.height*0.5f - t_overallY,t_width,t_height);
		
		labelRect[0] = new Rect(Screen.width*0.5f - (t_width+t_spacing) ,Screen.height*0.5f - (t_spacing+t_labelHeight) - t_overallY,t_width,t_labelHeight);
		labelRect[1] = new Rect(Screen.width*0.5f + t_spacing ,Screen.height*0.5f - (t_spacing+t_labelHeight) - t_overallY,t_width,t_labelHeight);
		// Bottom-row labels sit directly under their tickets rather than above them.
		labelRect[2] = new Rect(Screen.width*0.5f - (t_width + t_spacing) ,Screen.height*0.5f + t_height - t_overallY,t_width,t_labelHeight);
		labelRect[3] = new Rect(Screen.width*0.5f + t_spacing ,Screen.height*0.5f + t_height - t_overallY,t_width,t_labelHeight);
		
		// Placed one t_spacing below the bottom labels, centred horizontally.
		buttonRect = new Rect(Screen.width*0.5f - t_width*0.5f,Screen.height*0.5f + (t_height + t_spacing + t_labelHeight) - t_overallY,t_width,t_buttonHeight);
		
		boxStyle.fontSize = (int)(18f * ratio);
		menuStyle.fontSize = (int)(28f * ratio);
		
		menuStyle.alignment = TextAnchor.MiddleCenter;
		
		shown = true;
		disabled = true;
	}
	
	void OnGUI () {
		// The menu draws only while shown and disabled are both true; ShowTicket clears disabled
		// while a ticket is open.
		if (!shown || !disabled)
			return;
		
		GUI.backgroundColor = Color.black;
		GUI.depth = 2;
		
		for (int n=0; n<4; n++) {
			if (GUI.Button(ticketRect[n],ticketImage[n],menuStyle)) {
				pageSound.volume = LotteryController.Instance.GetVolume();
				pageSound.Play();
				// Started by name so the index can be passed as the coroutine's single argument.
				StartCoroutine("ShowTicket",n);
			}
			string cost = "<b>Cost: " + ticket[n].cost + " Ticket</b>";
			// Adds a plural "s" for any cost above one.
			if  (ticket[n].cost > 1)
				cost += "s";
			
			GUI.Box(labelRect[n],cost,boxStyle);
		}
		
		GUI.DrawTexture (buttonRect,buttonImage,ScaleMode.StretchToFill,true,0f);
		GUI.contentColor = Color.black;
		string text = " " + LotteryController.Instance.GetTicketsLeft() + " Tickets Left. Get More? ";
		if (GUI.Button(buttonRect,text,menuStyle)) {
			LotteryController.Instance.ShowTicketStore();
		}
		GUI.contentColor = Color.black;
		// A fully transparent colour makes the controls drawn after it invisible.
		GUI.color = new Color(0, 0, 0, 0);
		// This full-screen button is drawn last, unseen, and uses up clicks anywhere else on the screen.
		if (GUI.Button(new Rect(0f,0f,Screen.width,Screen.height)," ")) {
			Event.current.Use();
		}
		GUI.color = new Color(1, 1, 1, 1);
	}
	
	public void Show () {
		shown = true;
	}
	
	/// <summary>
	/// Enables the chosen ticket, then checks once per frame until that ticket is disabled again
	/// before showing the menu.
	/// </summary>
	IEnumerator ShowTicket(int selected) {
		disabled = false;
		ticket[selected].enabled = true;
		
		while(ticket[selected].enabled) {
			yield return null;
		}
		
		disabled = true;
	}
} 
