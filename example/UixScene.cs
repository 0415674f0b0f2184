using System.Collections.Generic;
using System.Linq;
using HeathenEngineering.UIX;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Example
{
	/// <summary>The UI controls on a canvas: pointer, password mask, ring of four elements, and an arrow aimed at the cursor.</summary>
	public class UixScene : Scene
	{
		public readonly Pointer_Manager pointer;
		public readonly PasswordMask password;
		public readonly RingCollection ring;
		public readonly Rotate2D arrow;

		public UixScene()
		{
			RectTransform canvas = Rect("Canvas", null, Vector3.zero);
			UI_Manager manager = canvas.gameObject.AddComponent<UI_Manager>();
			// The canvas is the UIX root for both the manager and the pointer.
			manager.MainUIXRoot = canvas;

			pointer = Rect("Pointer", canvas, Vector3.zero).gameObject.AddComponent<Pointer_Manager>();
			pointer.selfTest = true;
			pointer.selfPlay = true;
			pointer.MainUIXRoot = canvas;
			pointer.softCursors = new[] { "Arrow", "Hand", "Hover" }.Select(n => Rect(n, pointer.transform, Vector3.zero)).ToList();
			// The hover cursor is the third soft cursor, "Hover".
			pointer.hoverSoftCursor = pointer.softCursors[2];

			password = Rect("Password", canvas, new Vector3(0, 200, 0)).gameObject.AddComponent<PasswordMask>();
			password.source = Rect("Source", password.transform, Vector3.zero).gameObject.AddComponent<Text>();
			password.mask = Rect("Mask", password.transform, Vector3.zero).gameObject.AddComponent<Text>();

			ring = Rect("Ring", canvas, new Vector3(0, -100, 0)).gameObject.AddComponent<RingCollection>();
			ring.ringCenterPivot = Rect("Pivot", ring.transform, Vector3.zero);
			// The highlight spot is 50 below the pivot and 100 by 100.
			ring.ringHighlightPosition = Rect("Highlight", ring.transform, new Vector3(0, -50, 0));
			ring.ringHighlightPosition.sizeDelta = new Vector2(100, 100);
			// The scrollbar sits on the canvas, 150 below the ring, not inside it.
			ring.scrollBar = Rect("Scrollbar", canvas, new Vector3(0, -250, 0)).gameObject.AddComponent<Scrollbar>();
			// There are four elements, each 200 by 100, all placed at the pivot.
			for (int i = 0; i < 4; i++) Rect("Element" + i, ring.ringCenterPivot, Vector3.zero).sizeDelta = new Vector2(200, 100);

			arrow = Rect("Arrow2D", canvas, new Vector3(300, 0, 0)).gameObject.AddComponent<Rotate2D>();
			// The arrow, 300 right of the centre, aims at the pointer.
			arrow.lookAtTransform = pointer.transform;
		}

		/// <summary>
		/// Listing RectTransform makes it the object's transform, so the cast holds.
		/// </summary>
		RectTransform Rect(string name, Transform parent, Vector3 position) =>
			(RectTransform)Make(name, parent, position, 1, typeof(RectTransform)).transform;

		protected override void Typed(string text)
		{
			// The password field's change event, as the canvas wires it.
			password.source.text += text;
			password.SourceTextChanged(password.source.text);
		}

		protected override void Press(string button)
		{
			switch (button)
			{
				case "Next": ring.SelectNext(); break;
				case "Previous": ring.SelectPrevious(); break;
				case "ShowMask": password.ShowMask(true); break;
				case "ShowText": password.ShowRealText(); break;
				case "ToggleMask": password.ToggleMask(); break;
				case "Refresh": password.RefreshText(); break;
				// Only these two cursors are set by name.
				case "Arrow": case "Hand": pointer.SetCursor(button); break;
				// Any other name is taken as a ring element. Find throws on an unknown name.
				default: ring.rotateToChild(new BaseEventData(EventSystem.current) { selectedObject = Find(button) }); break;
			}
		}

		protected override void Scroll(float value) => ring.scrollBar.value = value;

		public override IEnumerable<string> Screen()
		{
			// The first active soft cursor, else none.
			RectTransform shown = pointer.softCursors.FirstOrDefault(c => c.gameObject.activeSelf);
			yield return $"cursor {(shown == null ? "none" : shown.name)} at {((RectTransform)pointer.transform).anchoredPosition}; "
				+ $"system cursor {(Cursor.visible ? "visible" : "hidden")}, {Cursor.lockState}";
			yield return $"password source \"{password.source.text}\" mask \"{password.mask.text}\", showing {(password.source.gameObject.activeSelf ? "source" : "mask")}";
			// The selected scale prints empty when no object is at the selected index.
			yield return $"ring index {ring.selectedIndex}, pivot at {ring.ringCenterPivot.localEulerAngles.y:F1}°, selected scale {ring.GetObjectAtIndex(ring.selectedIndex)?.transform.localScale.x:F2}, scrollbar {ring.scrollBar.value:F2}";
			yield return $"arrow at {arrow.transform.eulerAngles.z:F1}°";
		}
	}
}
