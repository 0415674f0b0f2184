// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events): only the
// members the project uses. Nothing is drawn; the texts and values are there to read.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> _listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) => _listeners.Add(call);
		public void Invoke(T0 arg0) => _listeners.ForEach(l => l(arg0));
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text { get; set; } = "";
	}

	public class InputField : MonoBehaviour
	{
		public string text { get; set; } = "";
		public bool isFocused { get; private set; }
		public void Select() => isFocused = true;
	}

	public class Scrollbar : MonoBehaviour
	{
		float _size = 0.2f, _value;
		public Events.UnityEvent<float> onValueChanged = new Events.UnityEvent<float>();
		public float size { get => _size; set => _size = Mathf.Clamp01(value); }
		/// <summary>Clamped to 0..1; a change calls the onValueChanged listeners.</summary>
		public float value
		{
			get => _value;
			set
			{
				float v = Mathf.Clamp01(value);
				if (v == _value) return;
				_value = v;
				onValueChanged.Invoke(v);
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		public static EventSystem current { get; } = new EventSystem();
		/// <summary>Whether the host's pointer is over a UI element.</summary>
		public bool IsPointerOverGameObject(int pointerId) => EngineHost.PointerOverUI;
	}

	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) { }
		public GameObject selectedObject { get; set; }
	}
}

namespace UnityEngine
{
	public static class RectTransformUtility
	{
		/// <summary>Plain: the screen is taken as the canvas plane.</summary>
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = rect.InverseTransformPoint(screenPoint);
			return true;
		}
	}
}
