/*
 * Room name entry that pre-fills the last saved room name, unless it is the public sandbox, and on
 * leaving stores the typed name as a private, not-loaded room.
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
	public class RoomNameState : Simple3DInputState
	{
		void Start() 
		{
			string roomName = PrefsWrapper.GetRoomName();
				
			if (!string.IsNullOrEmpty(roomName) 
			    && !roomName.Equals("Public Sandbox"))
			{
				SetInputText(roomName);
			}
		}
		
		public override void Exit ()
		{
			base.Exit ();
			string roomName = GetInputText();
			PrefsWrapper.SetRoomName(roomName);
			PrefsWrapper.SetLoadedRoom(false);
			PrefsWrapper.SetPublicRoom(false);
		}
	}
}
