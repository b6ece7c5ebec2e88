// Stand-in for the Unity engine, which is not rebuilt here: the members that the game and the host
// call, and a frame loop that the host drives (Engine.Frame) as the Unity player would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static List<GameObject> Objects = new List<GameObject>();
		public static string Scene, Next;
		public static KeyCode? Key;
		public static bool Quit;
		static bool loading;
		static int frame;
		static List<Routine> routines = new List<Routine>();

		class Routine { public Object owner; public IEnumerator it; public float at; public int frame; }

		public static IEnumerable<MonoBehaviour> Behaviours(bool active = true)
		{
			return Objects.Where(o => o.activeSelf || !active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		// Calls the message's method without parameters, private ones and those of base classes too.
		public static void Send(MonoBehaviour behaviour, string message)
		{
			for (var t = behaviour.GetType(); t != typeof(MonoBehaviour); t = t.BaseType) {
				var m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null) {
					if (m.Invoke(behaviour, null) is IEnumerator routine)
						Run(behaviour, routine);
					return;
				}
			}
		}

		internal static void Wake(GameObject o)
		{
			if (loading)
				return;
			foreach (var b in o.components.OfType<MonoBehaviour>().ToList()) {
				if (!b.awoken) {
					b.awoken = true;
					Send(b, "Awake");
				}
				Send(b, "OnEnable");
			}
		}

		// Runs a coroutine up to its first yield; it goes on in later frames while its owner lives.
		public static void Run(Object owner, IEnumerator it)
		{
			var r = new Routine { owner = owner, it = it };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			if (!r.it.MoveNext()) {
				routines.Remove(r);
				return;
			}
			r.frame = frame;
			r.at = Time.time + (r.it.Current is WaitForSeconds w ? w.seconds : 0);
		}

		public static void Frame(float length)
		{
			frame++;
			Time.deltaTime = length * Time.timeScale;
			Time.time += Time.deltaTime;
			if (Next != null) {
				foreach (var o in Objects)
					o.destroyed = true;
				Objects.Clear();
				Scene = Next;
				Next = null;
				loading = true;
				Scenes[Scene]();
				loading = false;
				foreach (var o in Objects.Where(o => o.activeSelf).ToList())
					Wake(o);
			}
			foreach (var b in Behaviours().Where(b => !b.started)) {
				b.started = true;
				Send(b, "Start");
			}
			foreach (var b in Behaviours())
				Send(b, "Update");
			routines.RemoveAll(r => r.owner.Dead);
			foreach (var r in routines.Where(r => r.frame < frame && r.at <= Time.time).ToList())
				Step(r);
			Key = null;
		}
	}

	public class Object
	{
		static int ids;
		int id = ++ids;
		public string name;
		internal bool destroyed;

		internal virtual bool Dead => destroyed;

		public int GetInstanceID()
		{
			return id;
		}

		/// <summary>
		/// Unity destroys at the end of the current frame; this stub marks the object dead and
		/// drops a GameObject from Engine.Objects at once.
		/// </summary>
		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			Engine.Objects.Remove(obj as GameObject);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			// Every object gets a RectTransform here, where Unity gives a new GameObject a plain
			// Transform.
			transform = AddComponent<RectTransform>();
			Engine.Objects.Add(this);
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Unity sends Awake and OnEnable at once when a behaviour is added to an active object;
		/// this stub sends them only on scene load or SetActive(true).
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		// Showing an inactive object sends Awake (the first time) and OnEnable to its behaviours.
		public void SetActive(bool value)
		{
			if (value == activeSelf)
				return;
			// Hiding sends no OnDisable here, unlike Unity.
			activeSelf = value;
			if (value)
				Engine.Wake(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		internal override bool Dead => gameObject.destroyed;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Run(this, routine);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.Run(this, Later(methodName, time));
		}

		IEnumerator Later(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Send(this, methodName);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 localScale = new Vector3(1, 1, 1), localPosition;
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			// Only t above 1 is clamped here; Unity's Vector3.Lerp also clamps t below 0 to 0.
			t = Math.Min(t, 1);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString() => FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})");
	}

	// Keeps ints and strings in a file beside the program, so that a later launch finds them.
	public static class PlayerPrefs
	{
		static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, object> prefs = File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('\t', 3)).ToDictionary(p => p[1], p => p[0] == "i" ? (object)int.Parse(p[2]) : p[2])
			: new Dictionary<string, object>();

		/// <summary>
		/// Each set rewrites the whole file, where Unity writes to disk on PlayerPrefs.Save or when
		/// the application quits.
		/// </summary>
		static void Set(string key, object value)
		{
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => (p.Value is int ? "i\t" : "s\t") + p.Key + "\t" + p.Value));
		}

		public static bool HasKey(string key) => prefs.ContainsKey(key);

		public static int GetInt(string key, int defaultValue) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;

		public static string GetString(string key) => prefs.TryGetValue(key, out var v) ? v as string : "";

		public static void SetInt(string key, int value) => Set(key, value);

		public static void SetString(string key, string value) => Set(key, value);

		public static void DeleteAll()
		{
			prefs.Clear();
			File.Delete(file);
		}
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Engine.Key == key;
	}

	public static class Application
	{
		public static void Quit()
		{
			// This only raises the flag that ends the host's input loop, where Unity closes the
			// player.
			Engine.Quit = true;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;

		public void Play()
		{
			if (clip != null)
				Debug.Log(gameObject.name + " plays " + clip.name);
		}

		public void PlayOneShot(AudioClip clip)
		{
			Debug.Log(gameObject.name + " plays " + clip.name + " once");
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	// Loads a file of the Resources folder beside the program by its name without extension.
	public static class Resources
	{
		public static Object Load(string path)
		{
			var dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			// A missing file throws here, where Unity's Resources.Load returns null.
			return new TextAsset { name = path, text = File.ReadAllText(Directory.GetFiles(dir, path + ".*")[0]) };
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component { }
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single }

	// The scene is swapped at the start of the next frame.
	public static class SceneManager
	{
		/// <summary>
		/// This returns nothing, where Unity returns an AsyncOperation.
		/// </summary>
		public static void LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			Engine.Next = sceneName;
		}
	}
}

namespace UnityEngine.Networking
{
	public class UnityWebRequest { }
}
