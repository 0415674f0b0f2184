using Assets.Scripts.Gaze;
using Assets.Scripts.Placer;

using UnityEngine;

namespace Assets.Scripts.Buttons
{
	[RequireComponent(typeof(Gazeable))]
	public class GazeButton : MonoBehaviour
	{
		/// <summary>
		/// Gazed at, and the standard press went down this frame.
		/// </summary>
		public bool IsPushed()
		{
			return GetComponent<Gazeable>().CurrentlyGazedAt && PlacerInput.GetStandardInputPressDown();
		}
	}
}
