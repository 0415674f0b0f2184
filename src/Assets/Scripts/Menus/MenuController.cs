using Assets.Scripts.Menus.MenuStates;

using UnityEngine;

namespace Assets.Scripts.Menus
{
	/// <summary>
	/// Runs the menu: enters the first state at start, then each frame asks the current state for
	/// the next one.
	/// </summary>
	public class MenuController : MonoBehaviour
	{
		public MenuState firstState;

		private MenuState _currentState;

		private void Start()
		{
			_currentState = firstState;
			_currentState.Enter();
		}

		private void Update()
		{
			MenuState next = _currentState.HandleInput();
			if (next != _currentState)
			{
				_currentState.Exit();
				_currentState = next;
				_currentState.Enter();
			}
		}
	}
}
