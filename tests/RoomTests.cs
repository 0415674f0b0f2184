/*
 * Opens the room scene and drives it with command strings and raw gamepad steps. It then checks
 * the player and rack transforms, the fader overlay colour, files in the data folder and the
 * colours of named buttons. ColorOf reads a button's renderer material colour. The tests use that
 * colour as the visible state of the snap toggle, the save cooldown and the colour rack.
 */
using System.IO;
using Assets.Scripts.ColorRack;
using Assets.Scripts.System;
using Example;
using UnityEngine;
using Xunit;

public class RoomTests : SceneTest
{
	static Color ColorOf(RoomScene room, string button) => room.Find(button).GetComponent<Renderer>().material.color;

	[Fact]
	public void TurnMovesPlayerAndRackAboutTheTableBehindTheFader()
	{
		RoomScene room = Scene.Open<RoomScene>();
		// A turn fades to black first. Half a second in, the overlay is past 0.4 alpha and nothing
		// has moved. At one second it is fully black, and player and rack have been moved and
		// turned 90° about the table. One second after that, the overlay is clear again.
		Do(room, "key Q", "wait 0.5");
		Assert.True(room.fader.overlay.material.color.a > 0.4f);
		Near(Vector3.zero, room.player.position);
		Do(room, "wait 0.5");
		Assert.Equal(Color.black, room.fader.overlay.material.color);
		Near(new Vector3(-1, 0, 5), room.player.position);
		Near(new Vector3(0, 1.2f, 5), room.rack.position);
		Assert.Equal(90f, room.player.eulerAngles.y, 2);
		Assert.Equal(90f, room.rack.eulerAngles.y, 2);
		Do(room, "wait 1");
		Assert.Equal(Color.clear, room.fader.overlay.material.color);
	}

	[Fact]
	public void TurnDirectionFollowsPadKeyAndGazedButton()
	{
		RoomScene room = Scene.Open<RoomScene>();
		// The shoulder button is held for three frames but yields a single 90° turn.
		for (int i = 0; i < 3; i++) EngineHost.Step(Scene.FrameLength, pad: OVRGamepadController.Button.RightShoulder);
		Do(room, "wait 1.2");
		Assert.Equal(90f, room.player.eulerAngles.y, 2);
		// Key E and the left shoulder together take the heading from 90° to 270°. The TurnRight
		// button then takes it from 270° back to 0°, where the player is at the origin again.
		Do(room, "key E", "wait 1.2", "pad LeftShoulder", "wait 1.2");
		Assert.Equal(270f, room.player.eulerAngles.y, 2);
		Do(room, "look TurnRight", "click", "wait 1.2");
		Near(Vector3.zero, room.player.position);
		Assert.Equal(0f, room.rack.eulerAngles.y, 2);
	}

	[Fact]
	public void NothingTurnsWhileExploring()
	{
		RoomScene room = Scene.Open<RoomScene>();
		// While exploring, the Q key does not turn the player.
		Do(room, "look Explore", "click", "key Q", "wait 1.2");
		Assert.True(room.explore.CanExplore());
		Near(Vector3.zero, room.player.position);
	}

	[Fact]
	public void SaveWritesTheTableAndDisablesTheButtonForAWhile()
	{
		PrefsWrapper.SetRoomName("Den");
		RoomScene room = Scene.Open<RoomScene>();
		string save = Path.Combine(Application.persistentDataPath, "Den.world");
		Do(room, "look Save", "click");
		// Each object on the table is saved as one tab-separated line, name first, in a file named
		// after the stored room name.
		Assert.Equal(new[] { "Chair\t0.5\t0.8\t0\t0\t45.000004\t0", "Lamp\t-0.4\t0.8\t0.3\t0\t0\t0" }, File.ReadAllLines(save));
		Assert.Equal(Color.grey, ColorOf(room, "Save"));
		// The file is deleted to show that a click during the cooldown writes nothing. It is still
		// missing 29 seconds later. By 30.2 seconds the button is white again and a click saves.
		File.Delete(save);
		Do(room, "click", "wait 29");
		Assert.False(File.Exists(save));
		Do(room, "wait 1.2");
		Assert.Equal(Color.white, ColorOf(room, "Save"));
		Do(room, "click");
		Assert.True(File.Exists(save));
	}

	[Fact]
	public void SnapToGridTogglesAtStartAndOnEachPress()
	{
		RoomScene room = Scene.Open<RoomScene>();
		// Snapping is on at start, shown red, and each press flips it.
		Assert.Equal(Color.red, ColorOf(room, "Snap"));
		Do(room, "look Snap", "click");
		Assert.Equal(Color.white, ColorOf(room, "Snap"));
		Do(room, "click");
		Assert.Equal(Color.red, ColorOf(room, "Snap"));
	}

	[Fact]
	public void ColourRackPaintsEachButtonAndKeepsThePickThroughRandom()
	{
		RoomScene room = Scene.Open<RoomScene>();
		Assert.Equal(new[] { Color.red, Color.green, Color.blue }, new[] { ColorOf(room, "Red"), ColorOf(room, "Green"), ColorOf(room, "Blue") });
		Assert.Equal(Color.white, room.colors.material.color);
		Assert.False(room.colors.ActiveColor.IsValid());
		Do(room, "look Green", "click");
		Assert.Equal(Color.green, room.colors.ActiveColor.GetColor());
		// Random keeps the green pick as ActiveColor while IsRandomChoice is set. Picking a plain
		// colour clears the flag.
		Do(room, "look Random", "click");
		Assert.True(room.colors.IsRandomChoice);
		Assert.Equal(Color.green, room.colors.ActiveColor.GetColor());
		Do(room, "look Blue", "click");
		Assert.False(room.colors.IsRandomChoice);
	}

	[Fact]
	public void MeshOptionSwitchesItsMeshOn()
	{
		var mesh = new GameObject("Cushion", typeof(MeshIdentifier));
		mesh.SetActive(false);
		var target = new GameObject("Sofa", typeof(MeshRenderer)).GetComponent<Renderer>();
		// Painting with an option that carries a MeshIdentifier switches that inactive mesh object
		// on, as well as colouring the target.
		new ColorOption(new Material(), Color.blue, mesh.GetComponent<MeshIdentifier>(), false).PaintRenderer(target);
		Assert.True(mesh.activeSelf);
		Assert.Equal(Color.blue, target.material.color);
	}

	[Fact]
	public void AvatarShowsThePlayerNameFromItsData()
	{
		RoomScene room = Scene.Open<RoomScene>();
		Do(room, "join Alex");
		Assert.Equal("Alex", Assert.Single(room.labels).text);
	}
}
