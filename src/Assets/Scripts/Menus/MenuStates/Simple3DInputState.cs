/*
 * Text entry screen with a 3D field that advances to nextState when the next button or Return is
 * pressed, but only if the text is not blank.
 */
using System;
using UnityEngine;
using Assets.Scripts.Buttons;

namespace Assets.Scripts.Menus.MenuStates
{
	public class Simple3DInputState : MenuState
	{
		public InputField3D mainInput;
		public GazeButton nextButton;


		public override MenuState HandleInput()
		{
			if (nextButton.IsPushed() || Input.GetKeyDown(KeyCode.Return))
			{
				// Whitespace-only text counts as empty, so the screen stays put.
				if (!string.IsNullOrEmpty(mainInput.GetText().Trim()))
				{
					progressThisFrame = true;

					if (progressionSound != null)
					{
						AudioSource.PlayClipAtPoint(progressionSound, transform.position);
					}

					return nextState;
				}
			}
			return this;
		}

		public string GetInputText() {
			return mainInput.GetText();
		}

		public void SetInputText(string text) {
			mainInput.SetText(text);
		}
	}
}
