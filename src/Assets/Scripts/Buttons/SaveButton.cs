/*
 * Saves the world through the assigned saver when the button is gazed at and pressed. It then
 * locks itself for disableDuration seconds, showing disabledColor until the wait ends and
 * pressableColor again afterwards.
 */
using Assets.Scripts.GenericScripts;
using Assets.Scripts.Gaze;
using Assets.Scripts.Locators;
using Assets.Scripts.Placer;
using Assets.Scripts.Saving;

using System.Collections;
using UnityEngine;

namespace Assets.Scripts.Buttons
{
	[RequireComponent(typeof(Gazeable))]
	public class SaveButton : MonoBehaviour
	{
		public WorldSaver saver;
		public float disableDuration = 30f;
		public Color pressableColor = Color.white;
		public Color disabledColor = Color.grey;

		private Gazeable gazeable;
		/// <summary>
		/// DisableForTime clears this flag, so Update ignores presses during the wait.
		/// </summary>
		private bool _pressable = true;

		private void Start()
		{
			gazeable = GetComponent<Gazeable>();
		}

		private void Update()
		{
			if (_pressable)
			{
				if (gazeable.CurrentlyGazedAt && PlacerInput.GetStandardInputPressDown())
				{
					saver.Save();
					StartCoroutine(DisableForTime(disableDuration));
				}
			}
		}

		private IEnumerator DisableForTime(float duration)
		{
			_pressable = false;
			SetColor(disabledColor);

			yield return new WaitForSeconds(duration);

			_pressable = true;
			SetColor(pressableColor);
		}

		private void SetColor(Color color)
		{
			// Reading material gives this renderer its own material instance, so only this button
			// changes color.
			GetComponent<Renderer>().material.color = color;
		}
	}
}
