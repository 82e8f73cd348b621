// A plain stand-in for the Unity engine: what src/ calls, and Engine for the one who plays it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		public static List<GameObject> scene = new ();
		public static Action<int> build;

		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.timeSinceLevelLoad += deltaTime;
			List<GameObject> objects = scene;
			// Start and Update go through SendMessage to every component, enabled or not, unlike
			// Unity, which calls them only on enabled behaviours.
			for (int i = 0; i < objects.Count; i++)
				if (!objects[i].started) {
					objects[i].started = true;
					objects[i].SendMessage ("Start");
				}
			objects.ForEach (o => o.SendMessage ("Update"));
		}
	}

	public class Object {
		public string name;

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject) original, copy = new GameObject (original.name);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Component component in source.components)
				copy.Add ((Component) component.MemberwiseClone ());
			foreach (Transform child in source.transform.children)
				((GameObject) Instantiate (child.gameObject, child.position, child.rotation)).transform.SetParent (copy.transform);
			return copy;
		}

		public static void Destroy (Object destroyed) {
			((GameObject) destroyed).transform.SetParent (null);
			// Only this object leaves the scene list and its children stay in it, while Unity
			// destroys the children too, and only after the current Update loop.
			Engine.scene.Remove ((GameObject) destroyed);
		}

		public static T[] FindObjectsOfType<T> () => Engine.scene.SelectMany (o => o.components).OfType<T> ().ToArray ();
	}

	public class GameObject : Object {
		public Transform transform;
		internal List<Component> components = new ();
		internal bool started;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.scene.Add (this);
		}

		public static GameObject Find (string name) => Engine.scene.Find (o => o.name == name);

		internal Component Add (Component component) {
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T AddComponent<T> () where T : Component, new () => (T) Add (new T ());
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public void SendMessage (string method) {
			foreach (Component component in components)
				component.GetType ().GetMethod (method, Engine.Members)?.Invoke (component, null);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
		public void Set (string field, object value) => GetType ().GetField (field, Engine.Members).SetValue (this, value);
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour { }

	public class SerializeField : Attribute { }

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		internal List<Transform> children = new ();
		/// <summary>
		/// Positions here are world positions only: SetParent keeps them, and moving a parent
		/// leaves its children behind, unlike Unity.
		/// </summary>
		Transform parent;

		public void SetParent (Transform parent) {
			this.parent?.children.Remove (this);
			this.parent = parent;
			parent?.children.Add (this);
		}

		public Transform GetChild (int index) => children[index];
		public Transform Find (string name) => children.Find (child => child.gameObject.name == name);

		public void Translate (Vector3 step) {
			float angle = float.DegreesToRadians (rotation.z), cos = MathF.Cos (angle), sin = MathF.Sin (angle);
			position += new Vector3 (step.x * cos - step.y * sin, step.x * sin + step.y * cos, step.z);
		}

		public void Rotate (Vector3 angles) => rotation.z += angles.z;
	}

	public class Camera : Component {
		public float orthographicSize = 1;
		public int pixelWidth = 800, pixelHeight = 600;

		public Vector3 WorldToScreenPoint (Vector3 point) => (point - transform.position) / (2 * orthographicSize / pixelHeight) + new Vector3 (pixelWidth / 2, pixelHeight / 2, 0);
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = Color.white;
		public Vector2 size;
	}

	public class Sprite : Object { }

	public class Canvas : Behaviour { }

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 right = new (1, 0), up = new (0, 1);
		public static float Angle (Vector2 a, Vector2 b) => float.RadiansToDegrees (MathF.Atan2 (MathF.Abs (a.x * b.y - a.y * b.x), a.x * b.x + a.y * b.y));
		public static float Distance (Vector2 a, Vector2 b) => float.Hypot (a.x - b.x, a.y - b.y);
		public static Vector2 operator * (Vector2 v, float d) => new (v.x * d, v.y * d);
		public static implicit operator Vector3 (Vector2 v) => new (v.x, v.y, 0);
		public static implicit operator Vector2 (Vector3 v) => new (v.x, v.y);
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero;
		public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator / (Vector3 v, float d) => new (v.x / d, v.y / d, v.z / d);
	}

	// Rotations are about z alone, in degrees.
	public struct Quaternion {
		public float z;
		public static Quaternion identity;
		public static Quaternion Euler (float x, float y, float z) => new Quaternion { z = z };
	}

	public struct Color {
		public float r, g, b, a;
		/// <summary>
		/// Unity's yellow is (1, 0.92, 0.016, 1); here blue is 0.
		/// </summary>
		public static Color white = new Color { r = 1, g = 1, b = 1, a = 1 }, yellow = new Color { r = 1, g = 1, a = 1 };
		public static Color Lerp (Color a, Color b, float t) => new Color { r = a.r + (b.r - a.r) * t, g = a.g + (b.g - a.g) * t, b = a.b + (b.b - a.b) * t, a = a.a + (b.a - a.a) * t };
	}

	public static class Mathf {
		public static float Sin (float f) => MathF.Sin (f);
		public static int Max (int a, int b) => Math.Max (a, b);
	}

	public static class Time {
		public static float deltaTime, timeSinceLevelLoad;
	}

	public static class Resources {
		/// <summary>A prefab, out of the scene: an object a line, tabbed by depth, "Name: Type -Disabled".</summary>
		public static Object Load (string path) {
			Transform[] depths = new Transform[9];
			int first = Engine.scene.Count;
			foreach (string line in System.IO.File.ReadAllLines (AppContext.BaseDirectory + "src/Resources/" + path + ".txt")) {
				int depth = line.Length - line.TrimStart ('\t').Length;
				string[] parts = line.Trim ().Split (':');
				depths[depth] = new GameObject (parts[0]).transform;
				if (depth > 0)
					depths[depth].SetParent (depths[depth - 1]);
				foreach (string type in parts[1].Split (' ', StringSplitOptions.RemoveEmptyEntries))
					if (depths[depth].gameObject.Add ((Component) Activator.CreateInstance (Array.Find (typeof (Engine).Assembly.GetTypes (), t => t.Name == type.TrimStart ('-')))) is Behaviour behaviour)
						behaviour.enabled = type[0] != '-';
			}
			Engine.scene.RemoveRange (first, Engine.scene.Count - first);
			return depths[0].gameObject;
		}
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public int buildIndex;
	}

	public static class SceneManager {
		static Scene active;

		public static Scene GetActiveScene () => active;

		public static void LoadScene (int buildIndex) {
			Engine.scene = new ();
			active.buildIndex = buildIndex;
			Time.timeSinceLevelLoad = 0;
			// The scene is rebuilt within this call, whereas Unity finishes loading only in the
			// next frame.
			Engine.build (buildIndex);
		}
	}
}

namespace UnityEngine.UI {
	public class Button : Component {
		public bool interactable = true;
	}
}
