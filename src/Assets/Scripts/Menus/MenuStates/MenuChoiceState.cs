/*
 * Moves the menu to the state paired with the option the player has picked, once the standard
 * input is pressed down; otherwise the state stays where it is.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Menus.MenuChoices;
using Assets.Scripts.Buttons;
using Assets.Scripts.System;
using Assets.Scripts.Placer;

namespace Assets.Scripts.Menus.MenuStates
{
	public class MenuChoiceState : MenuState
	{
		public MenuChoiceInput choicesInput;
		public MenuState[] nextStates;

		public override MenuState HandleInput()
		{
			if (MenuStandardInputDown())
			{
				int chosenIndex = choicesInput.GetActiveChoice();
				progressThisFrame = true;

				// Choice index i maps to nextStates[i], so the choices and this array must match
				// in order and length.
				nextState = nextStates[chosenIndex];

				if (progressionSound != null)
				{
					AudioSource.PlayClipAtPoint(progressionSound, transform.position);
				}
			}

			return progressThisFrame ? nextState : this;
		}

		bool MenuStandardInputDown()
		{
			return PlacerInput.GetStandardInputPressDown();
		}
	}
}
