// Stand-in for the engine's host loop: the little the player needs to load a scene built in code,
// run its frames and deliver input, with the engine's order of calls (Awake, Start, Update,
// coroutines, end-of-frame destroys).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		static List<Behaviour> behaviours = new List<Behaviour>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<(Object obj, double at)> pendingDestroy = new List<(Object, double)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool loaded;
		static int frame;
		static double time;
		static GameObject clickTarget;

		internal static float deltaTime;
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static bool mouseDown;
		internal static Vector3 mousePosition;

		/// <summary>
		/// The object the pointer is on, or null.
		/// </summary>
		public static GameObject pointer { get; private set; }

		internal static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[(type, name)] = m;
			}
			return m;
		}

		/// <summary>
		/// Calls a script's callback; an exception is printed, as the engine logs it, and the game
		/// goes on.
		/// </summary>
		static void Call(Action callback)
		{
			try
			{
				callback();
			}
			catch (Exception e)
			{
				if (e is TargetInvocationException && e.InnerException != null)
					e = e.InnerException;
				Console.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
			}
		}

		static void Send(Component c, string name)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m != null)
				Call(() => m.Invoke(c, null));
		}

		static GameObject Root(GameObject go)
		{
			while (go.transform.parent != null)
				go = go.transform.parent.gameObject;
			return go;
		}

		static bool Runs(Behaviour b)
		{
			return !b.destroyed && b.awoken && b.gameObject.activeInHierarchy && !Root(b.gameObject).prefab;
		}

		/// <summary>
		/// As the engine's serializer does, a script's public list or array field is never null.
		/// </summary>
		internal static void Register(Component c)
		{
			for (Type t = c.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (f.GetValue(c) == null && (f.FieldType.IsArray || (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))))
						f.SetValue(c, f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType));
			if (c is Behaviour b)
			{
				behaviours.Add(b);
				if (loaded)
					Activated(c.gameObject);
			}
		}

		static void Awake(Behaviour b)
		{
			b.awoken = true;
			MethodInfo u = Method(b.GetType(), "Update");
			if (u != null)
				b.update = (Action)Delegate.CreateDelegate(typeof(Action), b, u);
			Send(b, "Awake");
		}

		/// <summary>
		/// An object of the scene gets Awake on its first activation.
		/// </summary>
		internal static void Activated(GameObject go)
		{
			if (!loaded || !go.activeInHierarchy || Root(go).prefab)
				return;
			foreach (Behaviour b in behaviours.ToArray())
				if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy && Below(b.gameObject, go))
					Awake(b);
		}

		static bool Below(GameObject go, GameObject ancestor)
		{
			for (Transform t = go.transform; t != null; t = t.parent)
				if (t.gameObject == ancestor)
					return true;
			return false;
		}

		/// <summary>
		/// Deactivating an object stops its coroutines.
		/// </summary>
		internal static void StopInactive()
		{
			foreach (Coroutine c in coroutines)
				if (!c.owner.gameObject.activeInHierarchy)
					c.done = true;
		}

		/// <summary>
		/// The scene exists: its active objects get Awake, in creation order.
		/// </summary>
		public static void Load()
		{
			loaded = true;
			foreach (Behaviour b in behaviours.ToArray())
				if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy && !Root(b.gameObject).prefab)
					Awake(b);
		}

		/// <summary>
		/// The first object of the scene by that name, in creation order.
		/// </summary>
		public static GameObject Find(string name, bool onlyActive)
		{
			foreach (GameObject go in objects)
				if (go.name == name && !go.destroyed && !Root(go).prefab && (!onlyActive || go.activeInHierarchy))
					return go;
			return null;
		}

		internal static T Find<T>() where T : Behaviour
		{
			foreach (Behaviour b in behaviours)
				if (b is T t && Runs(b))
					return t;
			return null;
		}

		/// <summary>
		/// Clones an object with its children and components. References that point inside the
		/// cloned tree point into the clone, others stay. An active clone gets Awake at once.
		/// </summary>
		internal static GameObject Clone(GameObject original, Vector3 position)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(original, null, map);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			foreach (Object o in map.Values)
			{
				if (!(o is Component))
					continue;
				for (Type t = o.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(o) is Object valor && map.TryGetValue(valor, out Object nuevo))
							f.SetValue(o, nuevo);
			}
			Activated(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject();
			objects.Add(go);
			go.name = original.name;
			go.active = original.active;
			map[original] = go;
			foreach (Component c in original.components)
			{
				Component copy = (Component)c.Copy();
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
				if (copy is Transform t)
				{
					go.transform = t;
					t.children = new List<Transform>();
					t.padre = parent;
					if (parent != null)
						parent.children.Add(t);
				}
				if (copy is Behaviour b)
				{
					b.awoken = b.started = false;
					b.update = null;
					behaviours.Add(b);
				}
			}
			foreach (Transform child in original.transform.children)
				CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		internal static void Destroy(Object obj, float t)
		{
			pendingDestroy.Add((obj, time + t));
		}

		static void Destroyed(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
			foreach (Transform child in go.transform.children)
				Destroyed(child.gameObject);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Console.WriteLine("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutine(MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine c in coroutines)
				if (c.owner == owner && (methodName == null || c.methodName == methodName))
					c.done = true;
		}

		/// <summary>
		/// Runs the coroutine up to its next yield: null resumes it next frame, WaitForSeconds(t)
		/// after t seconds of game time.
		/// </summary>
		static void Step(Coroutine c)
		{
			bool sigue = false;
			Call(() => sigue = c.routine.MoveNext());
			if (!sigue)
			{
				c.done = true;
				return;
			}
			c.wakeFrame = frame + 1;
			c.wakeTime = c.routine.Current is WaitForSeconds w ? time + w.seconds : 0;
		}

		public static void Key(KeyCode key)
		{
			keysDown.Add(key);
		}

		/// <summary>
		/// The pointer moves onto go (null: onto nothing), leaving the object it was on.
		/// </summary>
		public static void Hover(GameObject go)
		{
			if (pointer == go)
				return;
			if (pointer != null)
				foreach (Component c in pointer.components.ToArray())
					if (c is IPointerExitHandler h)
						Call(() => h.OnPointerExit(new PointerEventData()));
			pointer = go;
			if (go == null)
				return;
			mousePosition = go.transform.position;
			foreach (Component c in go.components.ToArray())
				if (c is IPointerEnterHandler h)
					Call(() => h.OnPointerEnter(new PointerEventData()));
		}

		/// <summary>
		/// A left click lands on go (null: on nothing) in the next frame.
		/// </summary>
		public static void Click(GameObject go)
		{
			Hover(go);
			mouseDown = true;
			clickTarget = go;
		}

		/// <summary>
		/// OnMouseDown comes before the scripts' Update; a button or a toggle, as the engine's UI
		/// answers the release, after it.
		/// </summary>
		static void DeliverClick(GameObject go, bool ui)
		{
			if (go == null || !go.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToArray())
			{
				if (c is Selectable s && (!ui || !s.interactable))
					continue;
				if (c is Button b)
					Call(() => b.onClick.Invoke());
				else if (c is Toggle t)
					Call(() => t.isOn = !t.isOn);
				else if (!ui && c is MonoBehaviour m && Runs(m))
					Send(m, "OnMouseDown");
			}
		}

		/// <summary>
		/// One frame: mouse down, Start for new objects, Update, UI clicks, coroutines, then the
		/// destroys due.
		/// </summary>
		public static void Frame(float dt)
		{
			frame++;
			time += dt;
			deltaTime = dt;
			DeliverClick(clickTarget, false);
			foreach (Behaviour b in behaviours.ToArray())
				if (!b.started && Runs(b))
				{
					b.started = true;
					Send(b, "Start");
				}
			foreach (Behaviour b in behaviours.ToArray())
				if (b.started && b.update != null && Runs(b))
					Call(b.update);
			DeliverClick(clickTarget, true);
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && !Runs(c.owner))
					c.done = true;
				else if (!c.done && frame >= c.wakeFrame && time + 1e-6 >= c.wakeTime)
					Step(c);
			coroutines.RemoveAll(c => c.done);
			foreach (var (obj, at) in pendingDestroy.ToArray())
				if (at <= time + 1e-6)
				{
					pendingDestroy.Remove((obj, at));
					if (obj is GameObject go && !go.destroyed)
					{
						Destroyed(go);
						go.transform.SetParent(null);
						if (pointer != null && Below(pointer, go))
							pointer = null;
					}
				}
			behaviours.RemoveAll(b => b.destroyed);
			objects.RemoveAll(o => o.destroyed);
			keysDown.Clear();
			mouseDown = false;
			clickTarget = null;
		}

		/// <summary>
		/// Every script gets OnApplicationQuit.
		/// </summary>
		public static void Quit()
		{
			foreach (Behaviour b in behaviours.ToArray())
				if (b.awoken && !b.destroyed)
					Send(b, "OnApplicationQuit");
		}
	}
}
