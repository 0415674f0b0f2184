/*
 * Drives the menu scene with command strings and checks two things after each step: which state is
 * current, and what was written to player prefs under keys such as Offline, PublicRoom,
 * LoadedRoom, RoomName and RoomTheme. The AtRoomList helper takes a fresh menu to the room list,
 * and most tests start from there. Stored reads prefs back as strings, so flags compare as "0" or
 * "1". A key that nothing wrote reads as empty.
 */
using System.IO;
using System.Linq;
using Assets.Scripts.Menus.MenuStates;
using Assets.Scripts.System;
using Assets.Scripts.Utility;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	static string Stored(string key) => PlayerPrefs.GetString(key);

	/// <summary>
	/// Seeds PhotonNetwork's hosted rooms, then chooses Online and submits the name Sam. The tests
	/// that use it take the current state afterwards to be the room list.
	/// </summary>
	static MenuScene AtRoomList(params string[] hostedRooms)
	{
		MenuScene menu = Scene.Open<MenuScene>();
		PhotonNetwork.hostedRooms.AddRange(hostedRooms.Select(r => new RoomInfo(r)));
		Do(menu, "look Online", "click", "type Sam", "key Return");
		return menu;
	}

	[Fact]
	public void OfflineChoiceStoresOfflinePublicRoomAndDisconnects()
	{
		MenuScene menu = Scene.Open<MenuScene>();
		Do(menu, "look Offline", "click");
		Assert.Same(menu.playerName, menu.Current);
		Assert.Equal(new[] { "1", "1", "0" }, new[] { Stored("Offline"), Stored("PublicRoom"), Stored("LoadedRoom") });
		Assert.False(PhotonNetwork.connected);
	}

	[Fact]
	public void OnlineChoiceStoresOnlineAndStaysConnected()
	{
		MenuScene menu = Scene.Open<MenuScene>();
		// Offline is looked at first and Online second. Only the choice looked at when the click
		// comes counts, so Online wins.
		Do(menu, "look Offline", "look Online", "click");
		Assert.Same(menu.playerName, menu.Current);
		Assert.Equal("0", Stored("Offline"));
		// The online choice leaves PublicRoom unwritten. It is written only once a room is created
		// or chosen, as the later tests show.
		Assert.Equal("", Stored("PublicRoom"));
		Assert.True(PhotonNetwork.connected);
	}

	[Fact]
	public void PlayerNameStartsSavedAndIsStoredTrimmedAndCut()
	{
		PrefsWrapper.SetPlayerName("Sam");
		MenuScene menu = Scene.Open<MenuScene>();
		Do(menu, "look Online", "click", "wait 0.1");
		Assert.Equal("Sam", menu.playerName.GetInputText());
		// A name of only spaces must not advance: neither Return nor the PlayerNameNext button
		// leaves the name state.
		menu.playerName.SetInputText("   ");
		Do(menu, "key Return", "look PlayerNameNext", "click");
		Assert.Same(menu.playerName, menu.Current);
		// The typed value " Alexander the Great " is trimmed to "Alexander the Great" (19
		// characters). It is then cut to its first 15 characters, "Alexander the G", and stored,
		// and the menu moves on to the room list.
		Do(menu, "type  Alexander the Great ", "click");
		Assert.Same(menu.roomList, menu.Current);
		Assert.Equal("Alexander the G", PrefsWrapper.GetPlayerName());
	}

	[Fact]
	public void TypingEditsTheFieldAndBackspaceRemovesTheLastCharacter()
	{
		MenuScene menu = Scene.Open<MenuScene>();
		Do(menu, "look Online", "click", "type Sab", "key Backspace", "type m");
		Assert.Equal("Sam", menu.playerName.GetInputText());
	}

	[Fact]
	public void RoomNameSkipsThePublicSandboxAndStoresANewPrivateRoom()
	{
		PrefsWrapper.SetRoomName("Public Sandbox");
		MenuScene menu = AtRoomList();
		// A saved room name equal to Public Sandbox is not offered again, so the field opens
		// empty. The new name Den is then stored with PublicRoom and LoadedRoom both 0, and the
		// menu moves to the theme state.
		Do(menu, "look Create", "click", "wait 0.1");
		Assert.Same(menu.roomName, menu.Current);
		Assert.Equal("", menu.roomName.GetInputText());
		Do(menu, "type Den", "key Return");
		Assert.Same(menu.theme, menu.Current);
		Assert.Equal(new[] { "Den", "0", "0" }, new[] { Stored("RoomName"), Stored("PublicRoom"), Stored("LoadedRoom") });

		// Any other saved name, here Attic, is filled into the field when Create is chosen.
		PrefsWrapper.SetRoomName("Attic");
		menu = Scene.Open<MenuScene>();
		Do(menu, "look Online", "click", "type Sam", "key Return", "look Create", "click", "wait 0.1");
		Assert.Equal("Attic", menu.roomName.GetInputText());
	}

	[Fact]
	public void RoomListShowsHostedRoomsAndThePublicPlaceholder()
	{
		MenuScene menu = AtRoomList("Lobby", "Attic");
		// Hosted rooms keep the order they were given, and the Public Sandbox placeholder comes
		// last. Rows step down 1.2 units each, so the third row sits at y = -2.4. Rounding to
		// three places absorbs float error.
		RoomListItem[] items = menu.roomList.roomList.GetComponentsInChildren<RoomListItem>();
		Assert.Equal(new[] { "Lobby", "Attic", "Public Sandbox" }, items.Select(i => i.GetSceneName()));
		Assert.Equal(new[] { 0f, -1.2f, -2.4f }, items.Select(i => (float)System.Math.Round(i.transform.localPosition.y, 3)));
		Assert.True(items[2].IsPublicScene());
		// Joining a listed room stores its name as a private room that was not loaded, and reaches
		// the Ready state.
		Do(menu, "look Attic", "click");
		Assert.Equal("Ready", menu.Current.name);
		Assert.Equal(new[] { "Attic", "0", "0" }, new[] { Stored("RoomName"), Stored("PublicRoom"), Stored("LoadedRoom") });
	}

	[Fact]
	public void HostedPublicSandboxComesFirstWithoutAPlaceholder()
	{
		// When Public Sandbox is hosted itself, it moves to the front and no placeholder is added,
		// so two hosted rooms give two items.
		MenuScene menu = AtRoomList("Lobby", "Public Sandbox");
		RoomListItem[] items = menu.roomList.roomList.GetComponentsInChildren<RoomListItem>();
		Assert.Equal(new[] { "Public Sandbox", "Lobby" }, items.Select(i => i.GetSceneName()));
		Assert.True(items[0].IsPublicScene());
		Assert.False(items[1].IsPublicScene());
	}

	[Fact]
	public void RoomListLeadsToCreateAndLoad()
	{
		MenuScene menu = AtRoomList();
		Do(menu, "look Create", "click");
		Assert.Same(menu.roomName, menu.Current);
		menu = AtRoomList();
		Do(menu, "look Load", "click");
		Assert.Same(menu.roomList.loadRoomState, menu.Current);
	}

	[Fact]
	public void SavedWorldChosenFromTheListIsJoinedAsALoadedRoom()
	{
		// An empty Den.world file in the data folder is enough for Den to appear as a saved world,
		// with the extension left out of its text. Choosing it sets LoadedRoom to 1.
		File.WriteAllText(Path.Combine(Application.persistentDataPath, "Den.world"), "");
		MenuScene menu = AtRoomList();
		GameObject world = menu.roomList.worldLists[0].GetComponentsInChildren<Text>().Single().gameObject;
		Assert.Equal("Den", world.GetComponent<Text>().text);
		Do(menu, "look Den", "click");
		Assert.Same(menu.roomList.joinRoomState, menu.Current);
		Assert.Equal(new[] { "Den", "0", "1" }, new[] { Stored("RoomName"), Stored("PublicRoom"), Stored("LoadedRoom") });
	}

	[Fact]
	public void ThemeIsStoredOnSubmitAndABlankFieldBlocksIt()
	{
		MenuScene menu = AtRoomList();
		// Office is pressed before Submit. Submit stores Office as RoomTheme and moves to Ready.
		Do(menu, "look Create", "click", "type Den", "key Return", "press Office", "press Submit");
		Assert.Equal("Ready", menu.Current.name);
		Assert.Equal("Office", Stored("RoomTheme"));

		// A detached SceneThemeState checks the blank case directly. After OnSubmit with only
		// spaces, HandleInput returns the panel itself rather than nextState.
		var panel = new GameObject("Panel", typeof(SceneThemeState)).GetComponent<SceneThemeState>();
		panel.mainInput = new GameObject("Field", typeof(InputField)).GetComponent<InputField>();
		panel.mainInput.text = "  ";
		panel.nextState = menu.theme;
		panel.OnSubmit();
		Assert.Same(panel, panel.HandleInput());
	}
}
