using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Utility
{
	/// <summary>
	/// One room of the room list, shown by name on its Text.
	/// </summary>
	public class RoomListItem : MonoBehaviour
	{
		private const string PublicSceneName = "Public Sandbox";

		public Text nameText;

		private string _sceneName;
		private bool _isPublicScene;

		public void Init(RoomInfo room)
		{
			SetScene(room.name, room.name == PublicSceneName);
		}

		/// <summary>
		/// The public sandbox's placeholder, listed while no room of that name is hosted.
		/// </summary>
		public void InitPublicScene()
		{
			SetScene(PublicSceneName, true);
		}

		private void SetScene(string sceneName, bool isPublicScene)
		{
			_sceneName = sceneName;
			_isPublicScene = isPublicScene;
			nameText.text = sceneName;
		}

		public string GetSceneName()
		{
			return _sceneName;
		}

		public bool IsPublicScene()
		{
			return _isPublicScene;
		}
	}
}
