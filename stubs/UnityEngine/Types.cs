// Stand-in for the Unity engine: value types, textures, styles, the screen, sound and input events.
namespace UnityEngine {
	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			Set(x, y);
		}

		public void Set(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Color {
		public static readonly Color black = new Color(0, 0, 0, 1);
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		Color[] pixels;

		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public Color GetPixel(int x, int y) {
			return pixels[y * width + x];
		}

		// As in Unity, a pixel outside the texture is left alone.
		public void SetPixel(int x, int y, Color color) {
			if (x >= 0 && x < width && y >= 0 && y < height)
				pixels[y * width + x] = color;
		}

		public void Apply() { }
	}

	public class GUIStyle {
		public int fontSize;
		public TextAnchor alignment;
	}

	public enum TextAnchor { UpperLeft, MiddleCenter }

	public enum ScaleMode { StretchToFill }

	public static class Screen {
		public static int width = 960, height = 640;
	}

	public static class Application {
		public static void LoadLevel(string name) {
			Player.log.Add("level " + name + " loaded");
		}
	}

	public class AudioSource : Component {
		public float volume = 1;

		public void Play() {
			Player.log.Add(gameObject.name + " played at volume " + volume);
		}
	}

	public enum EventType { MouseDown, MouseUp, MouseDrag, Repaint, Used }

	public class Event {
		public static Event current;
		public EventType type;
		public Vector2 mousePosition;

		public void Use() {
			type = EventType.Used;
		}
	}
}
