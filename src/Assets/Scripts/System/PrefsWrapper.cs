using Assets.Scripts.SceneThemes;

using UnityEngine;

namespace Assets.Scripts.System
{
	/// <summary>
	/// The menu's choices, kept in PlayerPrefs for the room to read.
	/// </summary>
	public static class PrefsWrapper
	{
		public static string GetPlayerName()
		{
			return PlayerPrefs.GetString("PlayerName");
		}

		public static void SetPlayerName(string playerName)
		{
			PlayerPrefs.SetString("PlayerName", playerName);
		}

		public static string GetRoomName()
		{
			return PlayerPrefs.GetString("RoomName");
		}

		public static void SetRoomName(string roomName)
		{
			PlayerPrefs.SetString("RoomName", roomName);
		}

		public static void SetOffline(bool isOffline)
		{
			PlayerPrefs.SetInt("Offline", isOffline ? 1 : 0);
		}

		public static void SetLoadedRoom(bool isLoaded)
		{
			PlayerPrefs.SetInt("LoadedRoom", isLoaded ? 1 : 0);
		}

		public static void SetPublicRoom(bool isPublic)
		{
			PlayerPrefs.SetInt("PublicRoom", isPublic ? 1 : 0);
		}

		/// <summary>
		/// Stores the theme's name; with no theme chosen, none is stored.
		/// </summary>
		public static void SetRoomTheme(SceneTheme theme)
		{
			PlayerPrefs.SetString("RoomTheme", theme == null ? "" : theme.name);
		}
	}
}
