// Stand-in for the Unity engine: the player loop that the host runs, the scene's objects, and what the
// stand-in shows instead of a window and speakers: the screen of the last frame and a log of sounds and levels.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Player {
		public static List<string> screen = new List<string>();
		public static List<string> log = new List<string>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<IEnumerator> coroutines = new List<IEnumerator>();

		// Empties the scene, as loading another one does.
		public static void Reset() {
			screen.Clear();
			log.Clear();
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
		}

		// One frame: Start on what has not started, Update, a step of each coroutine, then OnGUI with the frame's
		// event (a repaint when there is none), lower GUI.depth first, as the top-most GUI gets input first.
		public static void Frame(Event input = null) {
			screen.Clear();
			foreach (MonoBehaviour behaviour in behaviours.ToArray()) {
				if (behaviour.enabled && !behaviour.started) {
					behaviour.started = true;
					behaviour.Call("Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours.ToArray()) {
				if (behaviour.enabled && behaviour.started)
					behaviour.Call("Update");
			}
			foreach (IEnumerator routine in coroutines.ToArray()) {
				if (!routine.MoveNext())
					coroutines.Remove(routine);
			}
			Event.current = input ?? new Event { type = EventType.Repaint };
			foreach (MonoBehaviour behaviour in behaviours.OrderBy(b => b.depth).ToArray()) {
				if (!behaviour.enabled || !behaviour.started)
					continue;
				GUI.depth = 0;
				GUI.color = new Color(1, 1, 1, 1);
				behaviour.Call("OnGUI");
				behaviour.depth = GUI.depth;
			}
		}
	}
}
