// Stand-in for the Unity engine: only the members that the game's scripts call, each doing what
// the engine does for that call. No drawing and no real audio: sounds and music are printed.
// The frame loop and the input delivery that the player needs are in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public class Object
	{
		string nombre = "";
		internal bool destroyed;

		public virtual string name { get { return nombre; } set { nombre = value; } }

		/// <summary>
		/// Clones a GameObject with its children and components; see Engine.Clone.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Only a GameObject can be cloned here; Unity also accepts a component and clones its
			// GameObject.
			return (T)(Object)Engine.Clone((GameObject)(Object)original, position);
		}

		public static void Destroy(Object obj)
		{
			Engine.Destroy(obj, 0);
		}

		public static void Destroy(Object obj, float t)
		{
			Engine.Destroy(obj, t);
		}

		internal Object Copy()
		{
			return (Object)MemberwiseClone();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		/// <summary>
		/// A prefab is a template outside the scene: neither it nor its children ever run.
		/// </summary>
		public bool prefab;
		public Transform transform;

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			Engine.objects.Add(this);
			bool rect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
			transform = rect ? new RectTransform() : new Transform();
			transform.gameObject = this;
			this.components.Add(transform);
			foreach (Type t in components)
				if (t != typeof(RectTransform))
					AddComponent(t);
		}

		internal GameObject() { }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			active = value;
			if (value)
				Engine.Activated(this);
			else
				Engine.StopInactive();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			Engine.Register(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			var lista = new List<T>();
			foreach (Component c in components)
				if (c is T t)
					lista.Add(t);
			return lista.ToArray();
		}

		/// <summary>
		/// Depth first over the object and its active children.
		/// </summary>
		public T GetComponentInChildren<T>()
		{
			T t = GetComponent<T>();
			if (t != null)
				return t;
			foreach (Transform child in transform.children)
			{
				if (!child.gameObject.active)
					continue;
				t = child.gameObject.GetComponentInChildren<T>();
				if (t != null)
					return t;
			}
			return default(T);
		}

		/// <summary>
		/// Finds an active object of the scene by name.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.Find(name, true);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return gameObject.GetComponentInChildren<T>();
		}
	}

	public class Behaviour : Component
	{
		internal bool awoken, started;
		internal Action update;
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal int wakeFrame;
		internal double wakeTime;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine, null);
		}

		/// <summary>
		/// Finds the (private) method by name; StopCoroutine with the same name stops it.
		/// </summary>
		public Coroutine StartCoroutine(string methodName)
		{
			return Engine.StartCoroutine(this, (IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Engine.StopCoroutine(this, methodName);
		}

		public void StopAllCoroutines()
		{
			Engine.StopCoroutine(this, null);
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform padre;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public Transform parent { get { return padre; } }

		public Vector3 position
		{
			// World position is just the sum of parents' local positions. Unlike Unity, parent
			// rotation and scale are ignored.
			get { return padre == null ? localPosition : padre.position + localPosition; }
			set { localPosition = padre == null ? value : value - padre.position; }
		}

		public void SetParent(Transform p)
		{
			SetParent(p, true);
		}

		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 world = position;
			if (padre != null)
				padre.children.Remove(this);
			padre = p;
			if (p != null)
				p.children.Add(this);
			if (worldPositionStays)
				position = world;
		}

		/// <summary>
		/// A direct child by name, active or not.
		/// </summary>
		public Transform Find(string n)
		{
			// Only an exact direct-child name matches. Unity also accepts a path such as "a/b".
			foreach (Transform child in children)
				if (child.name == n)
					return child;
			return null;
		}

		public Transform FindChild(string n)
		{
			return Find(n);
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public IEnumerator GetEnumerator()
		{
			return new List<Transform>(children).GetEnumerator();
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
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

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
		public static Color green { get { return new Color(0, 1, 0, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }

		/// <summary>
		/// Prints the name of a known colour, otherwise the components with up to two decimals.
		/// Unity prints "RGBA(...)" with three decimals.
		/// </summary>
		public override string ToString()
		{
			foreach (var (nombre, c) in new[] { ("white", white), ("grey", grey), ("green", green), ("black", black) })
				if (c.r == r && c.g == g && c.b == b && c.a == a)
					return nombre;
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a);
		}
	}

	/// <summary>
	/// Art is blank: a sprite or clip is only its name.
	/// </summary>
	public class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public float characterSize = 1;
	}

	public class AudioSource : Behaviour
	{
		public bool playOnAwake;
		public bool isPlaying { get; private set; }

		void Awake()
		{
			if (playOnAwake)
				Play();
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "sound: {0} {1:0.##}", clip.name, volumeScale));
		}

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("music: on");
		}

		public void Stop()
		{
			isPlaying = false;
			Console.WriteLine("music: off");
		}
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Any camera found by type is returned here. Unity returns the first enabled camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main { get { return Engine.Find<Camera>(); } }
	}

	public class Canvas : Behaviour { }

	public static class Time
	{
		public static float deltaTime { get { return Engine.deltaTime; } }
	}

	public static class Random
	{
		static System.Random rnd = new System.Random();

		/// <summary>
		/// A float from min to max, both included.
		/// </summary>
		public static float Range(float min, float max)
		{
			return min + (float)rnd.NextDouble() * (max - min);
		}
	}

	public enum KeyCode { A, D, LeftArrow, RightArrow, Tab }

	public static class Input
	{
		public static Vector3 mousePosition { get { return Engine.mousePosition; } }

		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.keysDown.Contains(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			// Only the left button (0) can report a press. Unity also reports buttons 1 and 2.
			return button == 0 && Engine.mouseDown;
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Kept in a plain text file, one "key=value" a line, whose path comes from the environment
	/// variable PLAYERPREFS (default: PlayerPrefs.txt in the current folder). Save writes it; the
	/// first read loads it.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> claves;

		static string Ruta { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"; } }

		static Dictionary<string, string> Claves
		{
			get
			{
				if (claves == null)
				{
					claves = new Dictionary<string, string>();
					if (File.Exists(Ruta))
						foreach (string linea in File.ReadAllLines(Ruta))
						{
							int i = linea.IndexOf('=');
							if (i > 0)
								claves[linea.Substring(0, i)] = linea.Substring(i + 1);
						}
				}
				return claves;
			}
		}

		public static bool HasKey(string key)
		{
			return Claves.ContainsKey(key);
		}

		public static string GetString(string key)
		{
			return Claves.TryGetValue(key, out string v) ? v : "";
		}

		public static void SetString(string key, string value)
		{
			Claves[key] = value;
		}

		public static void SetInt(string key, int value)
		{
			Claves[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static void Save()
		{
			var lineas = new List<string>();
			foreach (var par in Claves)
				lineas.Add(par.Key + "=" + par.Value);
			File.WriteAllLines(Ruta, lineas);
		}
	}
}
