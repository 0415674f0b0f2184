// Stand-in for the Unity engine's player loop: the host side that tests and the example drive.
// One Step is one frame: Start, Update, coroutines, LateUpdate, then the deferred destroys.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static int frame;
		static double now;

		public static Vector3 MousePosition { get; set; }
		public static bool PointerOverUI { get; set; }
		public static Texture2D CursorTexture { get; internal set; }
		public static Vector2 CursorHotSpot { get; internal set; }
		public static CursorMode CursorMode { get; internal set; }

		/// <summary>An empty scene at time zero, with no input.</summary>
		public static void Reset()
		{
			foreach (GameObject o in objects.ToList()) DestroyNow(o);
			destroyQueue.Clear();
			coroutines.Clear();
			frame = 0;
			now = 0;
			Time.deltaTime = 0;
			MousePosition = Vector3.zero;
			PointerOverUI = false;
			CursorTexture = null;
			Cursor.visible = true;
			Cursor.lockState = CursorLockMode.None;
			PhotonNetwork.Reset();
		}

		/// <summary>Keeps the object out of the scene, as a prefab asset is.</summary>
		public static GameObject MakePrefab(GameObject gameObject)
		{
			gameObject.isPrefab = true;
			return gameObject;
		}

		/// <summary>Runs one frame of the given length with the input that goes down in it.</summary>
		public static void Step(float seconds = 0.02f, KeyCode key = KeyCode.None, string text = "", bool click = false, OVRGamepadController.Button? pad = null)
		{
			frame++;
			now += seconds;
			Time.deltaTime = seconds;
			Input.keyDown = key;
			Input.mouseDown = click;
			OVRGamepadController.held = pad;
			Input.inputString = text + (key == KeyCode.Backspace ? "\b" : key == KeyCode.Return ? "\n" : "");

			List<MonoBehaviour> live = Live();
			foreach (MonoBehaviour b in live.Where(b => !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			foreach (MonoBehaviour b in Live().Where(b => b.started)) Send(b, "Update");
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
				else if (frame > c.frame && now >= c.resumeAt - 1e-6) Advance(c);
			}
			foreach (MonoBehaviour b in Live().Where(b => b.started)) Send(b, "LateUpdate");

			foreach (Object o in destroyQueue.ToList()) DestroyNow(o);
			destroyQueue.Clear();
			Input.keyDown = KeyCode.None;
			Input.mouseDown = false;
			Input.inputString = "";
			OVRGamepadController.held = null;
		}

		internal static IEnumerable<Component> ActiveComponents() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components);

		static List<MonoBehaviour> Live() => ActiveComponents().OfType<MonoBehaviour>().Where(b => b.enabled).ToList();

		internal static void Advance(Coroutine c)
		{
			coroutines.Remove(c);
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); return; }
			if (!more) return;
			c.frame = frame;
			c.resumeAt = now + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
			coroutines.Add(c);
		}

		static void DestroyNow(Object o)
		{
			if (o is Component c)
			{
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			var go = (GameObject)o;
			go.transform.parent?.children.Remove(go.transform);
			foreach (GameObject g in go.GetComponentsInChildren<Transform>(true).Select(t => t.gameObject))
			{
				g.destroyed = true;
				g.components.ForEach(x => x.destroyed = true);
				objects.Remove(g);
			}
		}

		/// <summary>Awake (once) and OnEnable for each component of an object that has become active.</summary>
		internal static void Activate(GameObject gameObject)
		{
			if (!gameObject.activeInHierarchy) return;
			foreach (Component c in gameObject.components.ToList()) Wake(c);
			foreach (Transform child in gameObject.transform.children.ToList()) Activate(child.gameObject);
		}

		internal static void Wake(Component c)
		{
			if (!(c is MonoBehaviour b)) return;
			if (!b.awoken)
			{
				b.awoken = true;
				Send(b, "Awake");
			}
			if (b.enabled) Send(b, "OnEnable");
		}

		/// <summary>Calls the message if the component defines it; an exception is logged and the frame goes on.</summary>
		internal static void Send(MonoBehaviour b, string message)
		{
			Type type = b.GetType();
			if (!messages.TryGetValue((type, message), out MethodInfo method))
			{
				for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				messages[(type, message)] = method;
			}
			try { method?.Invoke(b, null); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}
	}
}
