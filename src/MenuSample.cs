/*
 * Draws a Return button in the screen's lower-left corner, but only while the TicketSelector
 * object's component has disabled set; clicking it loads another scene by name.
 */
using UnityEngine;

public class MenuSample : MonoBehaviour {
    static Rect returnButtonRect;
    TicketSelector lottery;

    void Start() {
        returnButtonRect = new Rect(20, Screen.height - 70, 120, 50);
        lottery = GameObject.Find("TicketSelector").GetComponent<TicketSelector>();
    }

    void Update() { }

    void OnGUI() {
        if (!lottery.disabled)
            return;

        if (GUI.Button(returnButtonRect, "Return")) {
            Application.LoadLevel("CaptainStreasure20line");
        }
    }
}
