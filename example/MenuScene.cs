using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Buttons;
using Assets.Scripts.Gaze;
using Assets.Scripts.Menus;
using Assets.Scripts.Menus.MenuChoices;
using Assets.Scripts.Menus.MenuStates;
using Assets.Scripts.SceneThemes;
using Assets.Scripts.Utility;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	/// <summary>The menu: online or offline, player name, room list, room name, scene theme, and a last panel.</summary>
	public class MenuScene : Scene
	{
		public readonly MenuState[] states;
		public readonly OnlineChoiceState online;
		public readonly PlayerNameState playerName;
		public readonly RoomListState roomList;
		public readonly RoomNameState roomName;
		public readonly SceneThemeState theme;

		public MenuScene()
		{
			// Tagged so that Camera.main, which the look command turns, finds this camera.
			Make("Head", null, Vector3.zero, 1, typeof(Camera)).tag = "MainCamera";
			// Each state is made inactive, so Current sees none of them until one is switched on.
			online = State<OnlineChoiceState>("OnlineChoice");
			online.choicesInput = online.gameObject.AddComponent<MenuChoiceInput>();
			// The choices sit side by side two units ahead: for i = 0 and 1, x = i - 0.5 gives
			// -0.5 and 0.5.
			online.choicesInput.choices = new[] { "Online", "Offline" }
				.Select((n, i) => Make(n, online.transform, new Vector3(i - 0.5f, 0, 2), 0.5f, typeof(MeshRenderer), typeof(Gazeable)).GetComponent<Gazeable>()).ToArray();
			playerName = Field<PlayerNameState>("PlayerName");
			roomList = State<RoomListState>("RoomList");
			roomName = Field<RoomNameState>("RoomName");
			theme = State<SceneThemeState>("Theme");
			var ready = State<SimpleUIMenuState>("Ready");
			// One entry per choice above, and both are playerName.
			online.nextStates = new MenuState[] { playerName, playerName };
			playerName.nextState = roomList;
			roomName.nextState = theme;
			theme.nextState = ready;

			// The rooms list stands left of the create and load buttons (x -1.5), and the worlds
			// list stands right (x 1.5).
			roomList.roomList = Make("Rooms", roomList.transform, new Vector3(-1.5f, 1, 6), 1);
			roomList.listItemHeight = 1.2f;
			roomList.roomListItem = EngineHost.MakePrefab(new GameObject("RoomItem", typeof(MeshRenderer), typeof(GazeButton), typeof(Text), typeof(RoomListItem)));
			// The item's own Text shows its name, which Screen reads back through RoomListItem.
			roomList.roomListItem.GetComponent<RoomListItem>().nameText = roomList.roomListItem.GetComponent<Text>();
			roomList.createButton = Make("Create", roomList.transform, new Vector3(0, -2, 6), 1, typeof(MeshRenderer), typeof(GazeButton)).GetComponent<GazeButton>();
			roomList.loadButton = Make("Load", roomList.transform, new Vector3(0, -3.5f, 6), 1, typeof(MeshRenderer), typeof(GazeButton)).GetComponent<GazeButton>();
			roomList.createRoomState = roomName;
			// Loading and joining both lead to the last panel, and only creating goes through the
			// room name and theme.
			roomList.loadRoomState = ready;
			roomList.joinRoomState = ready;
			DynamicWorldList worlds = Make("Worlds", roomList.transform, new Vector3(1.5f, 1, 6), 1, typeof(DynamicWorldList)).GetComponent<DynamicWorldList>();
			worlds.worldListItem = EngineHost.MakePrefab(new GameObject("WorldItem", typeof(MeshRenderer), typeof(GazeButton), typeof(Text)));
			worlds.listItemHeight = 1.2f;
			roomList.worldLists = new[] { worlds };

			// Theme objects are children of the theme state and registered by name, so Press can
			// find them.
			foreach (string name in new[] { "Beach", "Office" }) Make(name, theme.transform, Vector3.zero, 1, typeof(SceneTheme));
			Make("Menu", null, Vector3.zero, 1, typeof(MenuController)).GetComponent<MenuController>().firstState = online;
			// The order matters: Current takes the first active state in this list.
			states = new MenuState[] { online, playerName, roomList, roomName, theme, ready };
		}

		/// <summary>
		/// Every state is made this way, so all start inactive.
		/// </summary>
		T State<T>(string name) where T : MenuState
		{
			GameObject state = Make(name, null, Vector3.zero, 1, typeof(T));
			state.SetActive(false);
			return state.GetComponent<T>();
		}

		/// <summary>
		/// The input field stands 1 above and the Next button 1 below the state's origin, both 4
		/// ahead.
		/// </summary>
		T Field<T>(string name) where T : Simple3DInputState
		{
			T state = State<T>(name);
			state.mainInput = Make(name + "Field", state.transform, new Vector3(0, 1, 4), 1, typeof(Text), typeof(InputField3D)).GetComponent<InputField3D>();
			state.mainInput.textDisplay = state.mainInput.GetComponent<Text>();
			state.nextButton = Make(name + "Next", state.transform, new Vector3(0, -1, 4), 1, typeof(MeshRenderer), typeof(GazeButton)).GetComponent<GazeButton>();
			return state;
		}

		/// <summary>
		/// "Submit" is the only fixed button. Any other name must be a made object, since Find
		/// throws on an unknown name.
		/// </summary>
		protected override void Press(string button)
		{
			if (button == "Submit") theme.OnSubmit();
			else theme.SelectTheme(Find(button).GetComponent<SceneTheme>());
		}

		/// <summary>
		/// Null while no state is active.
		/// </summary>
		public MenuState Current => states.FirstOrDefault(s => s.gameObject.activeSelf);

		public override IEnumerable<string> Screen()
		{
			MenuState current = Current;
			// The typed text is shown only for input states.
			yield return "state " + (current == null ? "none" : current.name) + (current is Simple3DInputState field ? ": field \"" + field.GetInputText() + "\"" : "");
			if (current == roomList)
			{
				yield return "rooms: " + string.Join(", ", roomList.roomList.GetComponentsInChildren<RoomListItem>().Select(i => i.GetSceneName()));
				// The constructor sets a single world list.
				yield return "worlds: " + string.Join(", ", roomList.worldLists[0].GetComponentsInChildren<Text>().Select(t => t.text));
			}
			yield return "stored: " + string.Join(", ", new[] { "PlayerName", "RoomName", "Offline", "PublicRoom", "LoadedRoom", "RoomTheme" }
				.Select(k => k + "=" + PlayerPrefs.GetString(k)));
			yield return "photon " + (PhotonNetwork.connected ? "connected" : "disconnected");
		}
	}
}
