using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Scripts.Avatars;
using Assets.Scripts.Buttons;
using Assets.Scripts.ColorRack;
using Assets.Scripts.GenericScripts;
using Assets.Scripts.Locators;
using Assets.Scripts.Placer;
using Assets.Scripts.Saving;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	/// <summary>The room: the table with its objects, the player's head, the controls rack and the fader.</summary>
	public class RoomScene : Scene
	{
		public readonly Transform player, rack, table;
		public readonly SceneFadeInOut fader;
		public readonly ExploreButton explore;
		public readonly ColorRackModel colors;
		public readonly List<Text> labels = new List<Text>();
		readonly GameObject avatar;

		public RoomScene()
		{
			// The chair and lamp are children of the table, so they move with it. The chair is 0.8
			// up and turned 45 degrees.
			table = Make("Table", null, new Vector3(2, 0, 3), 1, typeof(PlacerSpace)).transform;
			Make("Chair", table, new Vector3(0.5f, 0.8f, 0), 1).transform.localEulerAngles = new Vector3(0, 45, 0);
			Make("Lamp", table, new Vector3(-0.4f, 0.8f, 0.3f), 1);

			player = Make("Player", null, Vector3.zero, 1).transform;
			// Eye height is 1.6 above the player's origin. The tag lets Camera.main and the look
			// command find the head.
			GameObject head = Make("Head", player, new Vector3(0, 1.6f, 0), 1, typeof(Camera));
			head.tag = "MainCamera";
			// The fader is a child of the head 0.1 ahead, so it covers the view wherever the head
			// turns.
			fader = Make("Fader", head.transform, new Vector3(0, 0, 0.1f), 1, typeof(MeshRenderer), typeof(SceneFadeInOut)).GetComponent<SceneFadeInOut>();
			fader.overlay = fader.GetComponent<Renderer>();

			SceneLocator locator = Make("Locator", null, Vector3.zero, 1, typeof(SceneLocator)).GetComponent<SceneLocator>();
			locator.Fader = fader;
			locator.GlobalPlayerTransform = player;
			locator.PlacerTable = table.GetComponent<PlacerSpace>();

			rack = Make("Rack", null, new Vector3(0, 1.2f, 1), 1).transform;
			explore = Make("Explore", rack, new Vector3(0.8f, 0, 0), 0.2f, typeof(MeshRenderer), typeof(ExploreButton)).GetComponent<ExploreButton>();
			// The left turn (not clockwise) is at x -0.8 and the right turn at x -0.4. Both share
			// the rack and the explore button.
			foreach (var (name, x, clockwise) in new[] { ("TurnLeft", -0.8f, false), ("TurnRight", -0.4f, true) })
			{
				var turn = Make(name, rack, new Vector3(x, 0, 0), 0.2f, typeof(MeshRenderer), typeof(RotateAroundTableButton)).GetComponent<RotateAroundTableButton>();
				turn.controlsRack = rack;
				turn.clockwiseTurn = clockwise;
				turn.exploreButton = explore;
				turn.sound = new AudioClip { name = "whoosh" };
			}
			// Make has already registered "Save" when the right side runs, so Find gets this same
			// object and its WorldSaver.
			Make("Save", rack, Vector3.zero, 0.2f, typeof(MeshRenderer), typeof(WorldSaver), typeof(SaveButton)).GetComponent<SaveButton>().saver =
				Find("Save").GetComponent<WorldSaver>();
			Make("Snap", rack, new Vector3(0.4f, 0, 0), 0.2f, typeof(MeshRenderer), typeof(SnapToGridButton)).GetComponent<SnapToGridButton>().table =
				locator.PlacerTable;

			colors = Make("Colors", rack, new Vector3(0, -0.4f, 0), 1, typeof(ColorRackModel)).GetComponent<ColorRackModel>();
			colors.material = new Material { name = "Paint" };
			colors.colors = new[] { Color.red, Color.green, Color.blue };
			// The buttons are 0.4 apart. Only "Random" is the random choice, and the other three
			// name the rack's colours.
			foreach (var (name, x) in new[] { ("Red", -0.4f), ("Green", 0f), ("Blue", 0.4f), ("Random", 0.8f) })
			{
				var button = Make(name, colors.transform, new Vector3(x, 0, 0), 0.2f, typeof(MeshRenderer), typeof(ColorButton)).GetComponent<ColorButton>();
				button.colorRack = colors;
				button.isRandomChoice = name == "Random";
				button.selectSound = new AudioClip { name = "click" };
			}

			// The avatar is kept as a prefab. Its label floats 2 above it and its NameSetter is
			// wired to its own PhotonView.
			avatar = EngineHost.MakePrefab(new GameObject("Avatar", typeof(PhotonView), typeof(NameSetter)));
			NameSetter setter = avatar.GetComponent<NameSetter>();
			setter.photonView = avatar.GetComponent<PhotonView>();
			setter.nameText = Make("Label", avatar.transform, new Vector3(0, 2, 0), 1, typeof(Text)).GetComponent<Text>();
		}

		/// <summary>
		/// Each join adds one avatar with the player's name as its data, so labels keeps join
		/// order.
		/// </summary>
		protected override void Join(string player)
		{
			labels.Add(PhotonNetwork.InstantiateAvatar(avatar, new object[] { player }).GetComponent<NameSetter>().nameText);
		}

		public override IEnumerable<string> Screen()
		{
			yield return $"player {player.position} facing {player.eulerAngles}; rack {rack.position} facing {rack.eulerAngles}";
			yield return "fader " + fader.overlay.material.color;
			yield return "buttons: " + string.Join(", ", new[] { "TurnLeft", "TurnRight", "Save", "Snap", "Explore", "Red", "Green", "Blue", "Random" }
				.Select(n => n + " " + Name(Find(n).GetComponent<Renderer>().material.color)));
			yield return $"snap {(table.GetComponent<PlacerSpace>().IsSnapToGrid() ? "on" : "off")}, explore {(explore.CanExplore() ? "on" : "off")}, colour "
				+ (colors.IsRandomChoice ? "random" : colors.ActiveColor.IsValid() ? Name(colors.ActiveColor.GetColor()) : "none");
			yield return "avatars: " + string.Join(", ", labels.Select(l => l.text));
			// The newest save by last write time is shown, or none when the folder holds no save
			// file.
			FileInfo save = new DirectoryInfo(Application.persistentDataPath).GetFiles("*" + WorldSaver.SaveExtension)
				.OrderBy(f => f.LastWriteTimeUtc).LastOrDefault();
			yield return "last save: " + (save == null ? "none" : save.Name);
			if (save != null)
				foreach (string line in File.ReadAllLines(save.FullName)) yield return "  " + line.Replace('\t', ' ');
		}
	}
}
