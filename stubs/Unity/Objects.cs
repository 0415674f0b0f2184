// Stand-in for the Unity engine (UnityEngine): objects, components, transforms and the services
// the scripts call. Only the members the project uses, behaving as Unity documents them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string _name;
		internal bool destroyed;
		public virtual string name { get => _name; set => _name = value; }

		static bool IsNull(Object o) => (object)o == null || o.destroyed;
		public static implicit operator bool(Object o) => !IsNull(o);
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		/// <summary>
		/// Equals is plain reference identity here, so a destroyed object is not Equal to null;
		/// Unity's Equals uses the same null-aware test as ==.
		/// </summary>
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();

		internal Object Copy() => (Object)MemberwiseClone();

		/// <summary>A copy of the object with its components and children; references inside the copied
		/// hierarchy point at the copies. Awake runs once the whole copy stands.</summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			var map = new Dictionary<Object, Object>();
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			GameObject copy = source.CopyTree(map);
			copy.name = source.name + "(Clone)";
			foreach (MonoBehaviour behaviour in map.Values.OfType<MonoBehaviour>())
				for (Type t = behaviour.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(behaviour) is Object o && map.TryGetValue(o, out Object mapped))
							f.SetValue(behaviour, mapped);
			copy.isPrefab = false;
			EngineHost.Activate(copy);
			return (T)map[original];
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) => EngineHost.destroyQueue.Add(obj);

		public static Object FindObjectOfType(Type type) => EngineHost.ActiveComponents().FirstOrDefault(type.IsInstanceOfType);
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		/// <summary>A prefab's root is kept out of the scene: its components get no messages.</summary>
		internal bool isPrefab;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && !destroyed
			&& (transform?.parent == null ? !isPrefab : transform.parent.gameObject.activeInHierarchy);

		public GameObject() : this("New Game Object") { }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			EngineHost.objects.Add(this);
			transform = (Transform)AddComponent(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
			foreach (Type t in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
				AddComponent(t);
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			// Deactivating sends no OnDisable in this stub; Unity calls OnDisable on the enabled
			// behaviours of objects that become inactive.
			if (!was) EngineHost.Activate(this);
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy) EngineHost.Wake(c);
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var found = new List<T>();
			if (includeInactive || activeInHierarchy) found.AddRange(components.OfType<T>());
			foreach (Transform child in transform.children)
				found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
			return found.ToArray();
		}

		internal GameObject CopyTree(Dictionary<Object, Object> map)
		{
			var copy = (GameObject)Copy();
			map[this] = copy;
			EngineHost.objects.Add(copy);
			copy.components = new List<Component>();
			foreach (Component c in components)
			{
				// MemberwiseClone copies every field, private and non-serialized ones too; Unity's
				// Instantiate copies only serialized fields, so the others start from their
				// initializers in the clone.
				var cc = (Component)c.Copy();
				cc.gameObject = copy;
				if (cc is MonoBehaviour b) b.awoken = b.started = false;
				copy.components.Add(cc);
				map[c] = cc;
			}
			copy.transform = (Transform)map[transform];
			copy.transform.children = new List<Transform>();
			foreach (Transform child in transform.children)
			{
				Transform childCopy = child.gameObject.CopyTree(map).transform;
				childCopy.parentTransform = copy.transform;
				copy.transform.children.Add(childCopy);
			}
			copy.isPrefab = true;
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get => _enabled;
			set
			{
				bool turnsOn = value && !_enabled;
				_enabled = value;
				// Turning a behaviour off sends no OnDisable here, unlike Unity, which calls it
				// when an enabled behaviour on an active object is disabled.
				if (turnsOn && gameObject.activeInHierarchy && this is MonoBehaviour b) EngineHost.Send(b, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		/// <summary>Runs to the first yield at once; the rest resumes in later frames.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine { owner = this, routine = routine };
			// The coroutine starts even when the object is inactive; Unity refuses to start it
			// then and logs an error.
			EngineHost.Advance(c);
			return c;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
		internal double resumeAt;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;
		public Transform parent => parentTransform;

		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			Vector3 p = position;
			Quaternion r = rotation;
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			// Only position and rotation are kept; localScale stays as it was, whereas Unity also
			// changes the local scale to keep the world scale.
			if (worldPositionStays) { position = p; rotation = r; }
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.TransformPoint(localPosition);
			set => localPosition = parent == null ? value : parent.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 up => rotation * Vector3.up;
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, point);
			return parent == null ? p : parent.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			if (parent != null) point = parent.InverseTransformPoint(point);
			Vector3 p = Quaternion.Inverse(localRotation) * (point - localPosition);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}

		/// <summary>Forward points at the target, up as near world up as it can.</summary>
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position, Vector3.up);

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public void SetAsFirstSibling()
		{
			parent?.children.Remove(this);
			parent?.children.Insert(0, this);
		}

		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		/// <summary>
		/// The rect and anchoredPosition act as if the pivot and the anchors were all centred;
		/// Unity takes the pivot and the anchors into account.
		/// </summary>
		public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
		public Vector2 anchoredPosition
		{
			get => localPosition;
			set => localPosition = new Vector3(value.x, value.y, localPosition.z);
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; }
	}

	/// <summary>Draws a unit cube scaled by its transform, so its bounds are that box.</summary>
	public class Renderer : Component
	{
		bool _ownMaterial;
		public Material sharedMaterial;
		/// <summary>The first read gives this renderer its own copy of the shared material.</summary>
		public Material material
		{
			get
			{
				// The copy keeps the shared material's name; Unity names the instance after it
				// with " (Instance)" appended.
				if (!_ownMaterial) { sharedMaterial = sharedMaterial == null ? new Material() : new Material(sharedMaterial); _ownMaterial = true; }
				return sharedMaterial;
			}
			set { sharedMaterial = value; _ownMaterial = false; }
		}
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
	}

	public class MeshRenderer : Renderer { }

	/// <summary>
	/// Camera.main here accepts a disabled Camera on an active object; Unity's needs the camera to
	/// be enabled.
	/// </summary>
	public class Camera : Behaviour
	{
		/// <summary>The first active camera tagged MainCamera.</summary>
		public static Camera main => (Camera)EngineHost.ActiveComponents().FirstOrDefault(c => c is Camera && c.gameObject.tag == "MainCamera");
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		/// <summary>No sound here: it says on the log what would play.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
		{
			if (clip != null) Debug.Log("(sound: " + clip.name + ")");
		}
	}

	public class Texture2D : Object
	{
		public Texture2D(int width, int height) { }
	}

	public enum CursorMode { Auto, ForceSoftware }
	public enum CursorLockMode { None, Locked, Confined }

	public static class Cursor
	{
		public static bool visible = true;
		public static CursorLockMode lockState;
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
		{
			EngineHost.CursorTexture = texture;
			EngineHost.CursorHotSpot = hotspot;
			EngineHost.CursorMode = cursorMode;
		}
	}

	public enum KeyCode { None = 0, Backspace = 8, Return = 13, E = 101, Q = 113 }

	public static class Input
	{
		internal static KeyCode keyDown;
		internal static bool mouseDown;
		public static Vector3 mousePosition => EngineHost.MousePosition;
		public static string inputString { get; internal set; } = "";
		public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == keyDown;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
		public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
		public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
		public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
	}

	public abstract class PropertyAttribute : Attribute { }
	public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
	public class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
	public class HideInInspector : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}
