using UnityEngine;
using Assets.Scripts.Buttons;
using Assets.Scripts.SceneThemes;
using Assets.Scripts.System;
using Assets.Scripts.Utility;

namespace Assets.Scripts.Menus.MenuStates
{
	public class SceneThemeState : SimpleUIMenuState 
	{
		SceneTheme selectedTheme;

		public void SelectTheme(SceneTheme theme)
		{
			selectedTheme = theme;
		}

		public override void Exit ()
		{
			base.Exit();
			//set the room theme for when we spawn and load the scene
			PrefsWrapper.SetRoomTheme(selectedTheme);
		}
	}
}
