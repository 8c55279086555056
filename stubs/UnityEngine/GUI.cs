// Stand-in for the Unity engine: the immediate-mode GUI. Each draw call that shows is written to Player.screen
// as one line (kind, rect, text or texture name); a button is clicked by a mouse-up inside its rect.
using System;

namespace UnityEngine {
	public static class GUI {
		public static Color color, backgroundColor, contentColor;
		public static int depth;

		public static bool Button(Rect position, string text) {
			return Button(position, text, null);
		}

		public static bool Button(Rect position, Texture image, GUIStyle style) {
			return Button(position, image.name, style);
		}

		public static bool Button(Rect position, string text, GUIStyle style) {
			Draw("Button", position, text);
			Event e = Event.current;
			if (e.type != EventType.MouseUp || !position.Contains(e.mousePosition))
				return false;
			e.Use();
			return true;
		}

		public static void Label(Rect position, string text, GUIStyle style) {
			Draw("Label", position, text);
		}

		public static void Label(Rect position, Texture image, GUIStyle style) {
			Draw("Label", position, image.name);
		}

		public static void Box(Rect position, string text) {
			Draw("Box", position, text);
		}

		public static void Box(Rect position, string text, GUIStyle style) {
			Draw("Box", position, text);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) {
			Draw("Texture", position, image.name);
		}

		// What is drawn fully transparent does not show.
		static void Draw(string kind, Rect r, string what) {
			if (color.a > 0)
				Player.screen.Add(FormattableString.Invariant($"{kind} ({r.x},{r.y},{r.width},{r.height}) {what}"));
		}
	}
}
