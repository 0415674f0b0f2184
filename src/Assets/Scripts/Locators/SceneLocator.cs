using Assets.Scripts.GenericScripts;
using Assets.Scripts.Placer;

using UnityEngine;

namespace Assets.Scripts.Locators
{
	/// <summary>
	/// Where the scripts find the scene's fader, player and table; set in the scene.
	/// </summary>
	public class SceneLocator : Singleton<SceneLocator>
	{
		public SceneFadeInOut Fader;
		public Transform GlobalPlayerTransform;
		public PlacerSpace PlacerTable;
	}
}
