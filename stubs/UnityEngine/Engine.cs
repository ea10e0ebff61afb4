// Stand-in for the Unity engine: the player loop, scenes and the log. Engine is what the example
// host drives in place of Unity's player: it registers the scenes, delivers input and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public const float frameTime = 0.1f;
		public static List<GameObject> objects = new List<GameObject>();
		// What the last frame drew, in drawing order.
		public static List<(bool button, string text, Rect rect)> drawn = new List<(bool, string, Rect)>();
		public static KeyCode? key;
		public static Vector3? click;
		public static bool quit;
		internal static List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static int loaded = -1;
		internal static int pending = -1;
		internal static List<Object> destroyed = new List<Object>();
		static float time;
		static List<(MonoBehaviour script, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

		public static void AddScene (string name, Action build) {
			scenes.Add((name, build));
		}

		public static void Frame () {
			time += frameTime;
			// Objects change only at the end of the frame, so one list serves the whole frame.
			List<MonoBehaviour> scripts = Scripts();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started)) {
				script.started = true;
				Call(script, "Start", null);
			}
			foreach (MonoBehaviour script in scripts) {
				Call(script, "Update", null);
			}
			// Half a frame's slack absorbs the rounding of the float clock.
			foreach (var waiting in routines.Where(r => r.at <= time + frameTime / 2).ToList()) {
				routines.Remove(waiting);
				Step(waiting.script, waiting.routine);
			}
			drawn.Clear();
			foreach (MonoBehaviour script in scripts) {
				Call(script, "OnGUI", null);
			}
			key = null;
			click = null;
			foreach (Object obj in destroyed) {
				objects.Remove(obj as GameObject);
				(obj as Component)?.gameObject.components.Remove((Component) obj);
			}
			destroyed.Clear();
			if (pending >= 0) {
				loaded = pending;
				pending = -1;
				objects.Clear();
				routines.Clear();
				Console.WriteLine("scene " + scenes[loaded].name);
				scenes[loaded].build();
				foreach (MonoBehaviour script in Scripts()) {
					Call(script, "Awake", null);
				}
			}
		}

		static List<MonoBehaviour> Scripts () {
			return objects.SelectMany(obj => obj.components).OfType<MonoBehaviour>().ToList();
		}

		// Calls each method of that name, public or not, that takes no parameter or takes the value.
		internal static bool Call (MonoBehaviour script, string methodName, object value) {
			bool found = false;
			foreach (MethodInfo method in script.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Where(m => m.Name == methodName)) {
				ParameterInfo[] parameters = method.GetParameters();
				if (parameters.Length == 0 || parameters.Length == 1 && parameters[0].ParameterType.IsInstanceOfType(value)) {
					found = true;
					try {
						method.Invoke(script, parameters.Length == 0 ? null : new[] { value });
					} catch (TargetInvocationException e) {
						LogException(e.InnerException);
					}
				}
			}
			return found;
		}

		internal static void Step (MonoBehaviour script, IEnumerator routine) {
			try {
				if (routine.MoveNext()) {
					WaitForSeconds wait = routine.Current as WaitForSeconds;
					routines.Add((script, routine, time + (wait == null ? 0 : wait.seconds)));
				}
			} catch (Exception e) {
				LogException(e);
			}
		}

		static void LogException (Exception e) {
			Debug.LogError(e.GetType().Name + ": " + e.Message);
		}

		// A click is taken by the first button drawn that holds it.
		internal static bool Draw (bool button, string text, Rect rect) {
			drawn.Add((button, text, rect));
			if (button && click.HasValue && rect.Contains(click.Value)) {
				click = null;
				return true;
			}
			return false;
		}
	}

	public static class Application {
		public static int loadedLevel { get { return Engine.loaded; } }
		public static string loadedLevelName { get { return Engine.scenes[Engine.loaded].name; } }

		public static void LoadLevel (string name) {
			Load(Engine.scenes.FindIndex(scene => scene.name == name), name);
		}

		public static void LoadLevel (int index) {
			Load(index, index.ToString());
		}

		public static void LoadLevelAsync (string name) {
			LoadLevel(name);
		}

		public static void LoadLevelAsync (int index) {
			LoadLevel(index);
		}

		// Takes effect at the end of the frame.
		static void Load (int index, string level) {
			if (index < 0 || index >= Engine.scenes.Count) {
				Debug.LogError("Level '" + level + "' is not in the build list");
			} else {
				Engine.pending = index;
			}
		}

		public static void Quit () {
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}

	public static class Debug {
		public static void LogError (object message) {
			Console.WriteLine("error " + message);
		}
	}
}
