// Stand-in for the Unity engine: objects, components and messages, only as far as the game's
// scripts, the first-person replacement and the example host use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object {
		public string name;

		// Takes effect at the end of the frame.
		public static void Destroy (Object obj) {
			Engine.destroyed.Add(obj);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject (string name, params Type[] components) {
			this.name = name;
			transform = AddComponent<Transform>();
			foreach (Type type in components) {
				AddComponent(type);
			}
			Engine.objects.Add(this);
		}

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault(obj => obj.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.Where(obj => obj.tag == tag).ToArray();
		}

		public T AddComponent<T> () where T : Component {
			return (T) AddComponent(typeof(T));
		}

		public Component AddComponent (Type type) {
			Component component = (Component) Activator.CreateInstance(type);
			// Unlike Unity, which runs Awake as a component is added, this stub leaves Awake to
			// Engine.Frame, which calls it on a scene's scripts right after building it.
			component.gameObject = this;
			// Unity's serializer fills a new component's public GUIStyle fields.
			foreach (var field in type.GetFields().Where(f => f.FieldType == typeof(GUIStyle))) {
				field.SetValue(component, new GUIStyle());
			}
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) {
				received |= Engine.Call(script, methodName, value);
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public new string name { get { return gameObject.name; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}

		public void SendMessage (string methodName, SendMessageOptions options) {
			gameObject.SendMessage(methodName, null, options);
		}
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.Step(this, routine);
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Camera : Component {
		public static Camera main {
			get { return Engine.objects.FirstOrDefault(obj => obj.tag == "MainCamera")?.GetComponent<Camera>(); }
		}

		public Vector3 WorldToScreenPoint (Vector3 position) {
			// A fixed mapping, 100 pixels per unit around the centre of the 800 by 480 screen,
			// where Unity projects through the camera.
			return new Vector3(Screen.width / 2 + position.x * 100, Screen.height / 2 + position.y * 100, position.z);
		}
	}

	public class Collider : Component { }

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class AudioSource : Component {
		public AudioClip clip;

		public void Play () {
			PlayOneShot(clip);
		}

		public void PlayOneShot (AudioClip clip) {
			// Prints the clip's name instead of playing sound.
			Console.WriteLine("sound " + clip.name);
		}
	}

	public class AudioClip : Object {
		public float length;
	}

	public class Texture : Object { }

	public class Font : Object { }

	public static class Resources {
		// The project ships no resources.
		public static Object Load (string path) {
			return null;
		}
	}
}
