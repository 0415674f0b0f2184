using Assets.Scripts.Gaze;
using Assets.Scripts.Placer;

using UnityEngine;

namespace Assets.Scripts.Buttons
{
	/// <summary>
	/// This guarantees the Gazeable that Start fetches and Update reads.
	/// </summary>
	[RequireComponent(typeof(Gazeable))]
	public class ExploreButton : MonoBehaviour
	{
		private Gazeable gazeable;
		private bool _canExplore;

		private void Start()
		{
			gazeable = GetComponent<Gazeable>();
		}

		private void Update()
		{
			// Each gaze and press toggles explore mode.
			if (gazeable.CurrentlyGazedAt && PlacerInput.GetStandardInputPressDown())
			{
				_canExplore = !_canExplore;
			}
		}

		public bool CanExplore()
		{
			return _canExplore;
		}
	}
}
