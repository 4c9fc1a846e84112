// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): not Unity,
// only the members the scripts call, with a plain frame loop and scene list that the example drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The engine's part: scene builders by build index, the scene's objects, Invoke timers and
	/// coroutines on scaled time, and frames of a fixed 0.02 s step.
	/// </summary>
	public static class Engine
	{
		public const double Step = 0.02;
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static Action<string> Print = Console.WriteLine;
		public static bool quit;
		public static int buildIndex;
		internal static int pending = -1;
		internal static double clock;
		static readonly List<(MonoBehaviour who, string method, double due)> timers = new List<(MonoBehaviour, string, double)>();
		static readonly List<(MonoBehaviour who, IEnumerator routine, double due)> routines = new List<(MonoBehaviour, IEnumerator, double)>();

		public static void Load(int index)
		{
			foreach (GameObject g in objects)
				g.destroyed = true;
			objects.Clear();
			timers.Clear();
			routines.Clear();
			pending = -1;
			buildIndex = index;
			scenes[index]();
		}

		public static List<MonoBehaviour> Behaviours()
		{
			return objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		public static void Run(double seconds)
		{
			for (long n = (long)Math.Round(seconds / Step); n > 0 && !quit; n--)
				Frame();
		}

		/// <summary>
		/// Awake, then Start, then Update for each behaviour active in hierarchy; then the scaled
		/// clock moves on and due timers and coroutines run; a requested scene loads last.
		/// </summary>
		public static void Frame()
		{
			Time.deltaTime = (float)Step * Time.timeScale;
			List<MonoBehaviour> live = Behaviours();
			// Here Awake runs in the first frame after the object is made, and only while the
			// behaviour is enabled and active in hierarchy. Unity calls Awake when the object is
			// loaded or instantiated, even if the script is disabled.
			foreach (MonoBehaviour b in live.Where(b => !b.awoken && b.Live))
			{
				b.awoken = true;
				b.Call("Awake");
			}
			foreach (MonoBehaviour b in live.Where(b => !b.started && b.Live))
			{
				b.started = true;
				b.Call("Start");
			}
			foreach (MonoBehaviour b in live.Where(b => b.Live))
				b.Call("Update");
			clock += Step * Time.timeScale;
			foreach (var t in timers.Where(t => t.due <= clock + 1e-6).OrderBy(t => t.due).ToList())
			{
				timers.Remove(t);
				if (!t.who.gameObject.destroyed)
					t.who.Call(t.method);
			}
			foreach (var r in routines.Where(r => r.due <= clock + 1e-6).ToList())
			{
				routines.Remove(r);
				if (!r.who.gameObject.destroyed)
					Resume(r.who, r.routine);
			}
			if (pending >= 0)
				Load(pending);
		}

		internal static void Invoke(MonoBehaviour who, string method, double seconds)
		{
			timers.Add((who, method, clock + seconds));
		}

		internal static void Resume(MonoBehaviour who, IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((who, routine, clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}
	}

	public class Object
	{
		/// <summary>Removes the object and its children from the scene.</summary>
		public static void Destroy(GameObject obj)
		{
			// The objects leave the scene at once here, whereas Unity delays the actual
			// destruction until after the current Update loop.
			foreach (GameObject g in Engine.objects.Where(g => g.IsWithin(obj)).ToList())
			{
				g.destroyed = true;
				Engine.objects.Remove(g);
			}
		}
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public void SendMessage(string methodName, object value)
		{
			// A message that no behaviour answers is dropped silently here, whereas Unity's
			// default SendMessage options log an error when there is no receiver.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				b.Call(methodName, value);
		}

		internal bool IsWithin(GameObject ancestor)
		{
			return this == ancestor || (transform.parent != null && transform.parent.gameObject.IsWithin(ancestor));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal bool Live { get { return enabled && !gameObject.destroyed && gameObject.activeInHierarchy; } }

		public void Invoke(string methodName, float time)
		{
			Engine.Invoke(this, methodName, time);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(this, routine);
		}

		internal void Call(string methodName, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;

		public void SetParent(Transform parent)
		{
			this.parent = parent;
		}

		/// <summary>Nothing here rotates, so local and world directions are the same.</summary>
		public Vector3 TransformDirection(Vector3 direction)
		{
			return direction;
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

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
	}

	public class Collider : Component
	{
	}

	public struct RaycastHit
	{
		public float distance;
		public Transform transform;
	}

	public static class Physics
	{
		/// <summary>
		/// Each collider is a sphere of radius 0.5 around its object; the nearest one ahead that
		/// the ray passes through is hit, but not one the ray starts inside.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = default(RaycastHit);
			double length = Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
			double best = double.MaxValue;
			foreach (GameObject g in Engine.objects.Where(g => g.GetComponent<Collider>() != null && g.activeInHierarchy))
			{
				Vector3 c = g.transform.position;
				double dx = c.x - origin.x, dy = c.y - origin.y, dz = c.z - origin.z;
				double along = (dx * direction.x + dy * direction.y + dz * direction.z) / length;
				double square = dx * dx + dy * dy + dz * dz;
				double aside = square - along * along;
				if (square < 0.25 || along <= 0 || aside > 0.25)
					continue;
				double distance = along - Math.Sqrt(0.25 - aside);
				if (distance < best)
				{
					best = distance;
					hitInfo = new RaycastHit { distance = (float)distance, transform = g.transform };
				}
			}
			return best < double.MaxValue;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>Ints in memory, 0 when missing; Save writes them to file when one is set.</summary>
	public static class PlayerPrefs
	{
		public static string file;
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			return ints.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}

		public static void Save()
		{
			if (file != null)
				File.WriteAllLines(file, ints.Select(p => p.Key + " " + p.Value));
		}
	}

	public static class Application
	{
		public static void LoadLevel(int index)
		{
			Engine.pending = index;
		}

		public static void OpenURL(string url)
		{
			Engine.Print("OpenURL " + url);
		}

		public static void Quit()
		{
			Engine.Print("Quit");
			Engine.quit = true;
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;

		public void Play()
		{
			// Play only prints the object's name, whatever the volume; no clip is played.
			Engine.Print("sound " + gameObject.name);
		}
	}

	public class Canvas : Behaviour
	{
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			bools[name] = value;
		}

		public bool GetBool(string name)
		{
			return bools.TryGetValue(name, out bool value) && value;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class HideInInspector : Attribute
	{
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene()
		{
			return new Scene { buildIndex = Engine.buildIndex };
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
