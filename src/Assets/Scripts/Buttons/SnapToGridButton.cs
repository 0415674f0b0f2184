/*
 * Toggles snap-to-grid on the placer table when the button is gazed at and pressed, and shows
 * activeColor while snapping is on and inactiveColor while it is off.
 */
using Assets.Scripts.Gaze;
using Assets.Scripts.Placer;

using UnityEngine;

namespace Assets.Scripts.Buttons
{
	[RequireComponent(typeof(Gazeable))]
	public class SnapToGridButton : MonoBehaviour
	{
		public PlacerSpace table;
		public Color inactiveColor = Color.white;
		public Color activeColor = Color.red;

		private Gazeable gazeable;

		private void Start()
		{
			gazeable = GetComponent<Gazeable>();

			// Start toggles once, flipping whatever state the table began with, then colors the
			// button to match.
			table.ToggleSnapToGrid();
			GetComponent<MeshRenderer>().material.color = table.IsSnapToGrid() ? activeColor : inactiveColor;
		}

		private void Update()
		{
			if (gazeable.CurrentlyGazedAt && PlacerInput.GetStandardInputPressDown())
			{
				table.ToggleSnapToGrid();
				GetComponent<MeshRenderer>().material.color = table.IsSnapToGrid() ? activeColor : inactiveColor;
			}
		}
	}
}
