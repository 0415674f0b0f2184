/*
 * On leaving the online/offline choice, saves which one was picked; choosing offline also
 * disconnects from Photon and resets the room prefs to a public, not-loaded room.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts.Menus.MenuChoices;
using Assets.Scripts.Buttons;
using Assets.Scripts.System;
using Assets.Scripts.Placer;

namespace Assets.Scripts.Menus.MenuStates
{
	public class OnlineChoiceState : MenuChoiceState
	{
		public override void Exit ()
		{
			base.Exit ();
			// Choice index 1 is the offline option; any other index counts as online.
			bool isPlayingOffline = (choicesInput.GetActiveChoice() == 1);
			PrefsWrapper.SetOffline(isPlayingOffline);

			if (isPlayingOffline)
			{
				PhotonNetwork.Disconnect();
				PrefsWrapper.SetLoadedRoom(false);
				PrefsWrapper.SetPublicRoom(true);
			}
		}
	}
}
