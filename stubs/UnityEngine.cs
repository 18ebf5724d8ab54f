// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): not the
// engine, only the members that the scripts in src/ and the example host call, doing what the engine
// does where a job of the game rests on it. Engine is the host's side: scene builders and frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object obj) { return obj != null; }
		public static bool operator ==(Object a, Object b)
		{
			bool aGone = (object)a == null || a.destroyed, bGone = (object)b == null || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static Object FindObjectOfType(Type type)
		{
			return Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		// The scripts destroy only game objects.
		public static void Destroy(Object obj)
		{
			// Destroys at once, where Unity defers destruction to the end of the frame; a
			// component passed here fails the cast, where Unity removes just that component.
			GameObject gone = (GameObject)obj;
			gone.transform.SetParent(null);
			foreach (GameObject g in gone.Hierarchy())
			{
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
				Engine.Objects.Remove(g);
			}
		}

		// A deep copy of a game object and its children; references to objects inside the copied
		// hierarchy point into the copy.
		public static Object Instantiate(Object original, Transform parent)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy((GameObject)original, parent, copies);
			copy.name += "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in copies.Where(p => p.Key is Component && !(p.Key is Transform)))
			{
				// Copies every instance field declared below Component, private and non-serialized
				// ones too, where Unity copies only serialized fields.
				for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(pair.Key);
						if (value is Object[] array)
						{
							Object[] mapped = (Object[])array.Clone();
							for (int i = 0; i < array.Length; i++)
							{
								if (array[i] != null && copies.ContainsKey(array[i])) mapped[i] = copies[array[i]];
							}
							value = mapped;
						}
						else if (value is Object obj && copies.ContainsKey(obj))
						{
							value = copies[obj];
						}
						f.SetValue(pair.Value, value);
					}
				}
			}
			if (copy.activeInHierarchy) Engine.Enable(copy);
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
			copy.transform.SetParent(parent);
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
			{
				Component made = (Component)Activator.CreateInstance(c.GetType());
				made.gameObject = copy;
				copy.components.Add(made);
				copies[c] = made;
			}
			foreach (Transform child in original.transform.children)
			{
				Copy(child.gameObject, copy.transform, copies);
			}
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.Objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public bool CompareTag(string tag) { return this.tag == tag; }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (!was && activeInHierarchy) Engine.Enable(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			if (activeInHierarchy) Engine.Enable(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T GetComponentInChildren<T>() where T : Component
		{
			return Hierarchy().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
		}

		public void SendMessage(string methodName, object value)
		{
			// A method that no component has is skipped silently here; Unity by default logs an
			// error that the message has no receiver.
			foreach (Component c in components.ToList()) Engine.Call(c, methodName, value);
		}

		internal IEnumerable<GameObject> Hierarchy()
		{
			return new[] { this }.Concat(transform.children.ToList().SelectMany(t => t.gameObject.Hierarchy()));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// A plain field: moving a parent does not move its children, unlike Unity's world-space
		/// position.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent { get; private set; }
		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public void SetParent(Transform parent)
		{
			this.parent?.children.Remove(this);
			this.parent = parent;
			parent?.children.Add(this);
		}

		/// <summary>
		/// Adds the angles component by component, where Unity composes quaternion rotations about
		/// local axes.
		/// </summary>
		public void Rotate(Vector3 eulers) { rotation.eulerAngles = rotation.eulerAngles + eulers; }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			Engine.Timers.Add(new Engine.Timed { owner = this, method = methodName, at = Engine.clock + time });
		}

		/// <summary>
		/// The routine keeps running while its object is inactive; Unity stops a GameObject's
		/// coroutines when it is deactivated.
		/// </summary>
		public void StartCoroutine(string methodName)
		{
			Engine.Timed routine = new Engine.Timed { owner = this, method = methodName, routine = (IEnumerator)Engine.Call(this, methodName) };
			Engine.Timers.Add(routine);
			routine.Run();
		}

		public void StopCoroutine(string methodName)
		{
			Engine.Timers.Where(t => t.owner == this && t.method == methodName && t.routine != null).ToList().ForEach(t => t.done = true);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator *(Vector3 v, float f) { return new Vector3(v.x * f, v.y * f, v.z * f); }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	// Kept as Euler angles: nothing here needs quaternion arithmetic.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public class Material : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake = true, loop, isPlaying;
		public AudioRolloffMode rolloffMode;
		/// <summary>
		/// Plays no sound and prints the clip name; isPlaying stays true until Stop, where Unity
		/// clears it once a non-looping clip ends.
		/// </summary>
		public void Play() { isPlaying = true; Debug.Log("Sound: " + clip.name); }
		public void Stop() { isPlaying = false; }
	}

	public class AudioListener
	{
		public static float volume = 1f;
	}

	public class Animator : Behaviour
	{
		public string trigger;
		/// <summary>
		/// Only records the last trigger name; there is no state machine, so no animation follows.
		/// </summary>
		public void SetTrigger(string name) { trigger = name; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class Rigidbody : Component
	{
		public float mass = 1f;
	}

	public static class Time
	{
		public static float timeScale = 1f, deltaTime;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
	}

	// Kept in a plain text file of "key=value" lines in the working folder.
	public static class PlayerPrefs
	{
		public const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = System.IO.File.Exists(FileName) ? System.IO.File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(kv => kv[0], kv => int.Parse(kv[1])) : new Dictionary<string, int>();
				}
				return prefs;
			}
		}

		public static int GetInt(string key) { return Prefs.GetValueOrDefault(key); }
		/// <summary>
		/// Rewrites the whole file on every change, where Unity keeps changes in memory until Save
		/// or quit.
		/// </summary>
		public static void SetInt(string key, int value) { Prefs[key] = value; Save(); }
		public static void DeleteAll() { Prefs.Clear(); Save(); }
		static void Save() { System.IO.File.WriteAllLines(FileName, Prefs.Select(p => p.Key + "=" + p.Value)); }
	}

	// The host's side of the engine: the scene builders, scene loading and the frames.
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static string Scene;
		internal static readonly List<Timed> Timers = new List<Timed>();
		internal static string pending;
		internal static double clock;
		static bool loading;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal class Timed
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double at;
			public bool done;

			public void Run()
			{
				if (routine == null)
				{
					done = true;
					Call(owner, method);
				}
				else if (!routine.MoveNext())
				{
					done = true;
				}
				else
				{
					at = clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0f);
				}
			}
		}

		// Calls a script's method by name, private ones too; an exception is logged and play goes on.
		internal static object Call(Component c, string name, params object[] args)
		{
			if (!methods.TryGetValue((c.GetType(), name), out MethodInfo m))
			{
				methods[(c.GetType(), name)] = m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			try
			{
				return m?.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException);
				return null;
			}
		}

		internal static void Enable(GameObject g)
		{
			foreach (Component c in g.Hierarchy().Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList()) Enable(c);
		}

		internal static void Enable(Component c)
		{
			if (loading) return;
			if (!c.awoken)
			{
				c.awoken = true;
				Call(c, "Awake");
			}
			if (!(c is Behaviour b) || b.enabled) Call(c, "OnEnable");
		}

		static void Load(string name)
		{
			Objects.Where(g => g.transform.parent == null).ToList().ForEach(Object.Destroy);
			Timers.Clear();
			Scene = name;
			loading = true;
			Scenes[name]();
			loading = false;
			Objects.Where(g => g.transform.parent == null).ToList().ForEach(Enable);
		}

		static bool Live(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		public static void Frame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			clock += Time.deltaTime;
			List<Behaviour> live = Objects.SelectMany(g => g.components).OfType<Behaviour>().ToList();
			foreach (Behaviour b in live.Where(b => !b.started && Live(b)))
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (Behaviour b in live.Where(b => b.started && Live(b))) Call(b, "Update");
			foreach (Timed t in Timers.ToList().Where(t => !t.done && !t.owner.destroyed && clock >= t.at)) t.Run();
			Timers.RemoveAll(t => t.done || t.owner.destroyed);
			foreach (Behaviour b in live.Where(b => b.started && Live(b))) Call(b, "LateUpdate");
			if (pending != null)
			{
				string name = pending;
				pending = null;
				Load(name);
			}
		}

		// Runs frames over the given span of real time.
		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Ceiling(seconds / FrameTime); i++) Frame();
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The scene is replaced at the end of the frame.
		public static void LoadScene(string sceneName) { Engine.pending = sceneName; }
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}

	public class Image : MonoBehaviour
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}
}
