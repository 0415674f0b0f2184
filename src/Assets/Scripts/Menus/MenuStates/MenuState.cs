/*
 * Base for menu screens run as a state machine: HandleInput returns either this state or
 * nextState, and Enter and Exit show or hide the screen's object.
 */
using UnityEngine;
using Assets.Scripts.Menus.MenuChoices;
using Assets.Scripts.Buttons;
using Assets.Scripts.System;
using Assets.Scripts.Placer;

namespace Assets.Scripts.Menus.MenuStates
{
	public abstract class MenuState : MonoBehaviour
	{
		public MenuState nextState;
		public AudioClip progressionSound;

		/// <summary>
		/// Set by subclasses when the screen should advance; LateUpdate and OnEnable clear it so it
		/// never carries into the next frame or a re-entry.
		/// </summary>
		protected bool progressThisFrame = false;

		public virtual MenuState HandleInput()
		{
			return progressThisFrame ? nextState : this;
		}

		public virtual void Enter()
		{
			gameObject.SetActive(true);
		}

		public virtual void Exit()
		{
			gameObject.SetActive(false);
		}

		private void LateUpdate()
		{
			progressThisFrame = false;
		}

		private void OnEnable()
		{
			progressThisFrame = false;
		}
	}
}
