/*
 * Name entry screen that pre-fills the saved player name on start and saves the trimmed name when
 * the player leaves it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Menus.MenuChoices;
using Assets.Scripts.Buttons;
using Assets.Scripts.System;
using Assets.Scripts.Placer;

namespace Assets.Scripts.Menus.MenuStates
{
	public class PlayerNameState : Simple3DInputState
	{
		void Start() 
		{
			string playerName = PrefsWrapper.GetPlayerName();
			
			if (!string.IsNullOrEmpty(playerName))
			{
				mainInput.SetText(playerName);
			}
		}
		
		public override void Exit ()
		{
			base.Exit ();
			string playerName = mainInput.GetText().Trim();

			//Because photon apparently doesn't allow player names longer than 15 chars
			if(playerName.Length > 15)
				playerName = playerName.Substring( 0, 15);

			// A 20-character name is cut to its first 15 characters; shorter names are saved as
			// trimmed.
			PrefsWrapper.SetPlayerName(playerName);
		}
		
	}
}
