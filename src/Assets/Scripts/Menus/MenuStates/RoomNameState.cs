using System;
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Menus.MenuChoices;
using Assets.Scripts.Buttons;
using Assets.Scripts.System;
using Assets.Scripts.Placer;

namespace Assets.Scripts.Menus.MenuStates
{
	public class RoomNameState : Simple3DInputState
	{
		void Start() 
		{
			string playerName = PrefsWrapper.GetRoomName();
				
			// The public sandbox name is not offered as a default, since the name typed here makes
			// a non-public room.
			if (!string.IsNullOrEmpty(playerName) 
			    && !playerName.Equals("Public Sandbox"))
			{
				SetInputText(playerName);
			}
		}
		
		public override void Exit ()
		{
			base.Exit ();
			string playerName = GetInputText();
			PrefsWrapper.SetRoomName(playerName);
			// A name typed here always means a new, non-public room.
			PrefsWrapper.SetLoadedRoom(false);
			PrefsWrapper.SetPublicRoom(false);
		}
	}
}
