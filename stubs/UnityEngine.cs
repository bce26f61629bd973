// Stand-in for the Unity engine: the members that the game's scripts, the example and the tests
// call, and the engine's own part (Engine: scenes, assets, messages and frames), run from a console.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			if (original == null)
				throw new ArgumentException ("The Object you want to instantiate is null.");
			// Only a GameObject original works here; any other Object fails the cast, unlike
			// Unity, which also clones components.
			GameObject copy = Engine.copy ((GameObject)original, null);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.enable (copy);
			return copy;
		}
	}

	public class GameObject : Object
	{
		public List<Component> components = new List<Component> ();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Turning an object off here sends no OnDisable, unlike Unity, which calls it on every
		/// enabled script that goes inactive; only a switch from inactive to active in the
		/// hierarchy sends messages.
		/// </summary>
		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy)
				Engine.enable (this);
		}

		public T GetComponent<T> () where T : class
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}

		internal Component copy ()
		{
			// MemberwiseClone copies each field as it stands, so a reference to another part of
			// the original still points at the original, whereas Unity's Instantiate redirects
			// references within the copied hierarchy to the copy.
			return (Component)MemberwiseClone ();
		}
	}

	public class MonoBehaviour : Component
	{
		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 position;
		public Quaternion rotation;
		private Transform parentTransform;
		private List<Transform> children = new List<Transform> ();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public IEnumerator GetEnumerator ()
		{
			return children.ToList ().GetEnumerator ();
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString ()
		{
			return string.Format ("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	// Kept in memory, as on a fresh install.
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> values = new Dictionary<string, object> ();

		public static bool HasKey (string key) { return values.ContainsKey (key); }
		public static string GetString (string key) { return values.TryGetValue (key, out object v) && v is string s ? s : ""; }
		public static void SetString (string key, string value) { values [key] = value; }
		public static int GetInt (string key) { return values.TryGetValue (key, out object v) && v is int i ? i : 0; }
		public static void SetInt (string key, int value) { values [key] = value; }
		public static void DeleteAll () { values.Clear (); }
	}

	public static class Application
	{
		public static int targetFrameRate;
	}

	public static class QualitySettings
	{
		private static int level;

		public static int GetQualityLevel () { return level; }
		public static void SetQualityLevel (int index, bool applyExpensiveChanges) { level = index; }
	}

	public static class Time
	{
		/// <summary>
		/// A fixed sixtieth of a second here, so 1200 frames are 20 seconds; in Unity it is the
		/// measured length of the last frame.
		/// </summary>
		public static float deltaTime = 1f / 60;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public static class Resources
	{
		public static Object Load (string path)
		{
			return Engine.assets.TryGetValue (path, out GameObject asset) ? asset : null;
		}
	}

	/// <summary>
	/// The engine's own part: builds the registered scenes and sends the scripts their messages.
	/// </summary>
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject> ();
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static Dictionary<string, GameObject> assets = new Dictionary<string, GameObject> ();
		public static string sceneName;
		internal static string nextScene;

		// The old scene's objects go, each woken one told OnDestroy; the new one is built, then its
		// active objects are woken.
		public static void load (string name)
		{
			foreach (Component component in objects.SelectMany (o => o.components).Where (c => c.awoken).ToList ())
				send (component, "OnDestroy");
			sceneName = name;
			nextScene = null;
			objects.Clear ();
			scenes [name] ();
			foreach (GameObject root in objects.Where (o => o.transform.parent == null).ToList ())
				enable (root);
		}

		// Start once before a component's first Update; a loaded scene takes effect at the end.
		public static void frame ()
		{
			List<Component> live = objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).ToList ();
			foreach (Component component in live.Where (c => !c.started))
			{
				component.started = true;
				send (component, "Start");
			}
			foreach (Component component in live.Where (c => c.gameObject.activeInHierarchy))
				send (component, "Update");
			if (nextScene != null)
				load (nextScene);
		}

		// Awake on first activation, then OnEnable, for the object and its active children.
		internal static void enable (GameObject gameObject)
		{
			if (!gameObject.activeInHierarchy)
				return;
			foreach (Component component in gameObject.components.ToList ())
			{
				if (!component.awoken)
				{
					component.awoken = true;
					send (component, "Awake");
				}
				send (component, "OnEnable");
			}
			foreach (Transform child in gameObject.transform)
				enable (child.gameObject);
		}

		internal static GameObject copy (GameObject original, Transform parent)
		{
			GameObject copy = new GameObject (original.name);
			copy.transform.parent = parent;
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			foreach (Component component in original.components.Where (c => !(c is Transform)))
			{
				Component clone = component.copy ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			foreach (Transform child in original.transform)
				Engine.copy (child.gameObject, copy.transform);
			copy.SetActive (original.activeSelf);
			return copy;
		}

		// A message is the script's own method, called by name; what it throws is logged, as in Unity.
		private static void send (Component component, string message)
		{
			MethodInfo method = component.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				method?.Invoke (component, null);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine (e.InnerException);
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene (string sceneName)
		{
			Engine.nextScene = sceneName;
		}
	}
}
