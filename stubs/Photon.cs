// Stand-in for Photon, the game's network server, as the scripts call it: a server held in memory.
// The host side (tests and the example) adds the rooms it hosts and has it instantiate avatars.
using System.Collections.Generic;
using UnityEngine;

public class RoomInfo
{
	public RoomInfo(string name) { this.name = name; }
	public string name { get; private set; }
}

public static class PhotonNetwork
{
	/// <summary>The rooms the server hosts.</summary>
	public static readonly List<RoomInfo> hostedRooms = new List<RoomInfo>();
	/// <summary>The client starts connected; the code that connects is not among the scripts.</summary>
	public static bool connected { get; private set; } = true;
	public static RoomInfo[] GetRoomList() => connected ? hostedRooms.ToArray() : new RoomInfo[0];
	public static void Disconnect() => connected = false;

	/// <summary>A player's avatar, as the network makes it: a copy of the prefab whose PhotonView carries the data.</summary>
	public static GameObject InstantiateAvatar(GameObject prefab, object[] data)
	{
		GameObject avatar = Object.Instantiate(prefab);
		avatar.GetComponent<PhotonView>().instantiationData = data;
		return avatar;
	}

	internal static void Reset()
	{
		hostedRooms.Clear();
		connected = true;
	}
}

public class PhotonView : MonoBehaviour
{
	public object[] instantiationData;
}
