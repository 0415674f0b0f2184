/*
 * Room browser: on entering, it refreshes the world lists and rebuilds a vertical list of Photon
 * rooms. Each frame it checks the create, load and room buttons, plus the world lists, to pick the
 * next state. Selecting a room stores its name and flags in the prefs before moving to the join
 * state. The list always gets a public sandbox entry, either the real room moved to the top or a
 * placeholder.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Buttons;
using Assets.Scripts.Utility;
using Assets.Scripts.System;

namespace Assets.Scripts.Menus.MenuStates
{
	public class RoomListState : MenuState
	{
		public GameObject roomList;
		public GameObject roomListItem;

		public GazeButton createButton;
		public GazeButton loadButton;

		public MenuState createRoomState;
		public MenuState loadRoomState;
		public MenuState joinRoomState;

		public DynamicWorldList[] worldLists;

		RoomInfo [] _roomsList;
		RoomInfo _selectedRoom;
		/// <summary>
		/// Mirrors the spawned list items, so CreateItem can place each new item by how many exist
		/// so far.
		/// </summary>
		List<RoomListItem> _roomListItems;

		public float listItemHeight = 1.0f;

		public override MenuState HandleInput()
		{
			if (createButton.IsPushed())
			{
				OnCreateRoomClick();
			}
			else if (loadButton.IsPushed())
			{
				OnLoadRoomClick();
			}
			else
			{
				// Buttons are checked in the order create, load, rooms, and only the first pushed
				// room item is taken.
				for (int i = 0; i < _roomListItems.Count; i++)
				{
					if (_roomListItems[i].GetComponent<GazeButton>().IsPushed())
					{
                        OnSelectRoom(_roomListItems[i]);
						break;
					}
				}
			}

			// Runs even after a button was handled, so a world-list selection overrides nextState
			// with the join state.
			CheckOtherWorldLists();

			if (progressThisFrame && progressionSound != null)
			{
				AudioSource.PlayClipAtPoint(progressionSound, transform.position);
			}

			return progressThisFrame ? nextState : this;
		}

		public override void Enter ()
		{
			base.Enter();

			if (_roomListItems != null)
			{
				//Clear the current list of items if it exists.
				_roomListItems.Clear();
			}

			UpdateWorldLists();
			// Takes the rooms Photon currently knows about and builds the list from them.
			OnReceivedRoomListUpdate();
		}

		private void UpdateWorldLists()
		{
			for (int i = 0; i < worldLists.Length; i++)
			{
				worldLists[i].RefreshList();
			}
		}

		private void CheckOtherWorldLists()
		{
			for (int i = 0; i < worldLists.Length; i++)
			{
				bool didSelect = worldLists[i].HandleInput();

				if (didSelect)
				{
					nextState = joinRoomState;
					progressThisFrame = true;
					break;
				}
			}
		}

		void OnReceivedRoomListUpdate()
		{
			_roomsList = PhotonNetwork.GetRoomList();
			PopulateList(_roomsList);
		}


		void PopulateList(RoomInfo[] rooms)
		{
			if (_roomListItems == null)
			{
				_roomListItems = new List<RoomListItem>();
			}

			ClearList();

			bool hasPublicScene = false;
			//populate the gui with the room list
			for (int i = 0; i < rooms.Length; i++)
			{
				Debug.Log("room: " +i);
				RoomListItem item = CreateItem(roomListItem);
				item.Init(rooms[i]);

				//checked for the public panel
				if(rooms[i].name == "Public Sandbox")
				{
					Debug.Log("a public room exists");
					hasPublicScene = true;
					// Moves the public room to the top of the hierarchy order among the list
					// items.
					item.transform.SetAsFirstSibling();
				}
			}

			// No public room exists yet, so a placeholder entry set up by InitPublicScene is
			// added.
			if(!hasPublicScene)
			{
				RoomListItem item = CreateItem(roomListItem);
				item.InitPublicScene();
			}
		}

		RoomListItem CreateItem(GameObject prefab)
		{
			GameObject roomItem = GameObject.Instantiate(prefab);
			roomItem.transform.SetParent(roomList.transform);
			// Items stack downward: with listItemHeight 1, the third item (two already listed)
			// goes to y = -2.
			roomItem.transform.localPosition = new Vector3(0, -_roomListItems.Count * listItemHeight);
			roomItem.transform.localScale = Vector3.one;
			RoomListItem roomListItem = roomItem.GetComponent<RoomListItem>();
			_roomListItems.Add(roomListItem);

			return roomListItem;
		}

		void ClearList()
		{
			// kill off existing items
			for (int i = 0; i < roomList.transform.childCount; i++)
			{
				GameObject.Destroy(roomList.transform.GetChild(i).gameObject);
			}

			_roomListItems.Clear();
		}

		public void OnSelectRoom(RoomListItem sceneItem)
		{
			PrefsWrapper.SetRoomName(sceneItem.GetSceneName());
			PrefsWrapper.SetPublicRoom(sceneItem.IsPublicScene());
			PrefsWrapper.SetLoadedRoom(false);

			nextState = joinRoomState;
			progressThisFrame = true;
		}

		public void OnCreateRoomClick()
		{
			nextState = createRoomState;
			progressThisFrame = true;
		}

		public void OnLoadRoomClick()
		{
			nextState = loadRoomState;
			progressThisFrame = true;
		}
	}
}
