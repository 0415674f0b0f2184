/*
 * Screen built on a standard UI input field: Enter focuses the field, and OnSubmit marks the
 * screen to advance, which the base HandleInput then turns into nextState.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Menus.MenuStates
{
	public class SimpleUIMenuState : MenuState
	{
		public InputField mainInput;

		public override void Enter ()
		{
			base.Enter ();
			if (mainInput != null)
			{
				mainInput.Select();
			}
		}

		public void OnSubmit()
		{
			// Screens without a field always advance; with a field, only non-blank text does.
			if (mainInput == null || (mainInput != null && !string.IsNullOrEmpty(mainInput.text.Trim())))
			{
				progressThisFrame = true;

				if (progressionSound != null)
				{
					AudioSource.PlayClipAtPoint(progressionSound, transform.position);
				}
			}
		}

		public string GetInputText() {
			if (mainInput != null) 
			{
				return mainInput.text;
			}

			Debug.LogError("This panel does not have a text field");
			return null;
		}

		public void SetInputText(string text) {
			if (mainInput != null)
			{
				mainInput.text = text;
			}
			else
			{
				Debug.LogError("This panel does not have a text field");
			}
		}
	}
}
