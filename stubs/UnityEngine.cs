// Stand-in for the Unity engine (namespace UnityEngine): a plain replacement with only the members that the
// game's scripts and the other stand-ins call, written from those callers. Nothing is drawn and there is no
// physics beyond sphere contacts; Engine, at the end, is the frame loop that a host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		// Only blank objects are copied here: the copy keeps the name, tag and place, not the components.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Unity's Instantiate also clones every component and child, and it takes a component
			// as the original too.
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.tag = ((GameObject)original).tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object obj, float t = 0)
		{
			Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public void SetActive(bool value) { active = value; }

		public static GameObject Find(string name)
		{
			// A name with '/' is matched here only as a whole name, while Unity reads it as a
			// hierarchy path.
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && activeInHierarchy)
				b.Wake();
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public void SendMessage(string method, object value = null)
		{
			// A component without the method is skipped silently here. Unity's default
			// RequireReceiver option logs an error when no component has it.
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour)
					((MonoBehaviour)c).Call(method, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		internal object Call(string method, object arg = null)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return null;
			return m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { arg });
		}

		internal void Wake()
		{
			if (!awake)
			{
				awake = true;
				Call("Awake");
			}
		}

		/// <summary>
		/// Returns nothing here. Unity's StartCoroutine returns the Coroutine, which can be yielded
		/// on or stopped.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) { Engine.Run(this, routine); }
		public void StartCoroutine(string method) { StartCoroutine((IEnumerator)Call(method)); }
		public void Invoke(string method, float time) { StartCoroutine(Later(method, time)); }

		IEnumerator Later(string method, float time)
		{
			yield return new WaitForSeconds(time);
			Call(method);
		}

		public static void print(object message) { Debug.Log(message); }
	}

	// Children follow their parent's position; rotation is not handed down.
	public class Transform : Component
	{
		Transform _parent;
		List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return _parent; }
			// The local position stays as it was, so the world position moves with the new parent,
			// whereas Unity's setter keeps the world position. Setting null throws here instead of
			// detaching the child.
			set { _parent = value; value.children.Add(this); }
		}

		public Vector3 position
		{
			// Parent scale is ignored as well, whereas Unity applies the parent's scale and
			// rotation to localPosition.
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public Transform FindChild(string name) { return children.Find(c => c.gameObject.name == name); }
		public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
		public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles.x, eulerAngles.y, eulerAngles.z); }
	}

	// position is in screen fractions, pixelInset in pixels; the screen rect's origin is bottom left.
	public class GUITexture : Behaviour
	{
		public Color color = new Color(.5f, .5f, .5f, .5f);
		public Rect pixelInset;

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		/// <summary>
		/// Nothing sounds. isPlaying is a plain field that only these calls change, whereas Unity's
		/// is read-only and turns false by itself when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class SphereCollider : Component
	{
		public float radius = .5f;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class GUI { }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public void Normalize()
		{
			float length = Distance(this, new Vector3());
			this = length > 0 ? this * (1 / length) : new Vector3();
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float d = Distance(current, target);
			return d <= maxDistanceDelta ? target : Lerp(current, target, maxDistanceDelta / d);
		}

		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Vector2
	{
		public float x, y;
		public static implicit operator Vector2(Vector3 v) { return new Vector2 { x = v.x, y = v.y }; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		// Degrees, turned about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z)
		{
			return Turn(0, 1, 0, y) * Turn(1, 0, 0, x) * Turn(0, 0, 1, z);
		}

		static Quaternion Turn(float ax, float ay, float az, float degrees)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		// Normalised linear interpolation along the shorter arc: close enough to a slerp for the stand-in.
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			Quaternion q = new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
			float length = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return length > 0 ? new Quaternion(q.x / length, q.y / length, q.z / length, q.w / length) : q;
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		public override string ToString() { return string.Format("({0:0}, {1:0}, {2:0} x {3:0})", x, y, width, height); }
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool down;
		/// <summary>
		/// Only the left button is ever down here; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return down && button == 0; }
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static void LoadLevel(string name) { Engine.pending = name; }
		/// <summary>
		/// Only logs the URL, where Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("open URL " + url); }
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed here, where Unity reports the window's size. A texture at (.5, .5) with
		/// inset (-30, -20, 60, 40) always gets the screen rect (610, 340, 60 x 40).
		/// </summary>
		public const int width = 1280;
		public const int height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Time
	{
		/// <summary>
		/// Constant here, where Unity measures each frame's real length.
		/// </summary>
		public const float deltaTime = 1 / 60f;
		public static float time { get { return Engine.frame * deltaTime; } }
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 0, so every run draws the same numbers, whereas Unity seeds its generator at
		/// random on startup.
		/// </summary>
		static System.Random random = new System.Random(0);
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static string GetString(string key) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	// A prefab is a blank object, outside the scene, for each Resources/<name>.prefab beside the program.
	public static class Resources
	{
		public static Object Load(string path)
		{
			if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab")))
				return null;
			GameObject prefab = new GameObject(path);
			Engine.objects.Remove(prefab);
			return prefab;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// Editor drawing: nothing is drawn.
	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	// The host's side: scene builders by name, the loaded scene's objects and the frame loop. Frames are
	// counted at 60 a second, never timed by the clock.
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float at;
		}

		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static string scene;
		public static int frame;
		internal static string pending;
		// Callbacks of the plug-in stand-ins, which answer on the next frame as the real services answer later.
		internal static List<Action> nextFrame = new List<Action>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static List<Routine> routines = new List<Routine>();
		static HashSet<(SphereCollider, SphereCollider)> contacts = new HashSet<(SphereCollider, SphereCollider)>();

		// Unloads the scene (OnDisable runs) and builds the one registered under name.
		public static void Load(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Console.WriteLine("error: no scene named " + name);
				return;
			}
			foreach (MonoBehaviour b in Behaviours())
				if (Live(b) && b.enabled && b.awake)
					b.Call("OnDisable");
			foreach (GameObject o in objects)
				Mark(o);
			objects = new List<GameObject>();
			routines.Clear();
			destroys.Clear();
			nextFrame.Clear();
			contacts.Clear();
			scene = name;
			Console.WriteLine("== scene " + name);
			build();
		}

		public static void Tap(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.down = true;
			Frame();
		}

		public static void Wait(float seconds)
		{
			for (int i = (int)Math.Round(seconds * 60); i > 0; i--)
				Frame();
		}

		public static void Frame()
		{
			Action[] answers = nextFrame.ToArray();
			nextFrame.Clear();
			foreach (Action answer in answers)
				answer();
			List<MonoBehaviour> all = Behaviours();
			foreach (MonoBehaviour b in all)
				if (Live(b))
					b.Wake();
			foreach (MonoBehaviour b in all)
				if (Live(b) && b.enabled && !b.started)
				{
					b.started = true;
					b.Call("Start");
				}
			foreach (MonoBehaviour b in all)
				if (Live(b) && b.enabled && b.started)
					b.Call("Update");
			foreach (Routine r in routines.ToArray())
				if (!Live(r.owner) || Time.time >= r.at && !Step(r))
					routines.Remove(r);
			Contacts();
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
				if (Time.time >= d.Value)
				{
					destroys.Remove(d);
					Remove(d.Key);
				}
			frame++;
			Input.down = false;
			if (pending != null)
			{
				string name = pending;
				pending = null;
				Load(name);
			}
		}

		internal static void Run(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Step(r))
				routines.Add(r);
		}

		// Runs a coroutine to its next yield; false once it has ended.
		static bool Step(Routine r)
		{
			if (!r.body.MoveNext())
				return false;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.at = Time.time + (wait == null ? 0 : wait.seconds);
			return true;
		}

		internal static void Remove(Object o)
		{
			GameObject g = o as GameObject;
			if (g != null)
			{
				Mark(g);
				objects.Remove(g);
			}
			else
			{
				o.destroyed = true;
				((Component)o).gameObject.components.Remove((Component)o);
			}
		}

		static void Mark(GameObject o)
		{
			o.destroyed = true;
			foreach (Component c in o.components)
				c.destroyed = true;
		}

		static bool Live(Component c) { return c && c.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray())
				foreach (Component c in o.components)
					if (c is MonoBehaviour)
						all.Add((MonoBehaviour)c);
			return all;
		}

		// Two active spheres whose centres come closer than the sum of their radii start a contact.
		static void Contacts()
		{
			List<SphereCollider> spheres = new List<SphereCollider>();
			foreach (GameObject o in objects)
				if (o.activeInHierarchy && o.GetComponent<SphereCollider>())
					spheres.Add(o.GetComponent<SphereCollider>());
			for (int i = 0; i < spheres.Count; i++)
				for (int j = i + 1; j < spheres.Count; j++)
				{
					SphereCollider a = spheres[i], b = spheres[j];
					// Unlike Unity, no Rigidbody is needed and collider scale is ignored. A
					// contact that ends sends no OnCollisionExit.
					if (Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
						contacts.Remove((a, b));
					else if (contacts.Add((a, b)))
					{
						a.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject });
						b.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = a.gameObject });
					}
				}
		}
	}
}
