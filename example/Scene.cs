using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
	/// <summary>A scene built in code from the real classes, and the user's commands run on it.</summary>
	public abstract class Scene
	{
		/// <summary>
		/// One frame is 0.1 seconds, so wait 1 runs ten frames.
		/// </summary>
		public const float FrameLength = 0.1f;

		readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();

		/// <summary>
		/// An unknown scene name gives null.
		/// </summary>
		public static Scene Create(string name) => name switch
		{
			"room" => Open<RoomScene>(),
			"menu" => Open<MenuScene>(),
			"uix" => Open<UixScene>(),
			_ => null,
		};

		/// <summary>An empty scene, built, then one frame so that every script has started.</summary>
		public static T Open<T>() where T : Scene, new()
		{
			// The host is cleared first, because the constructor's objects register with it as
			// they are made.
			EngineHost.Reset();
			var scene = new T();
			EngineHost.Step(FrameLength);
			return scene;
		}

		/// <summary>A new object under the parent at that local position and scale, with these components in order.</summary>
		protected GameObject Make(string name, Transform parent, Vector3 position, float scale, params Type[] components)
		{
			var gameObject = new GameObject(name, components);
			// Position and scale are taken as local to the parent.
			gameObject.transform.SetParent(parent, false);
			gameObject.transform.localPosition = position;
			gameObject.transform.localScale = Vector3.one * scale;
			// A later object of the same name replaces the earlier one in the lookup.
			return named[name] = gameObject;
		}

		/// <summary>The object of that name, else the active one whose text shows it (a list's item).</summary>
		public GameObject Find(string name) => named.TryGetValue(name, out GameObject found) ? found
			: named.Values.SelectMany(o => o.GetComponentsInChildren<Text>()).FirstOrDefault(t => t.text == name)?.gameObject
			?? throw new ArgumentException("no object named " + name);

		public void Do(string line)
		{
			// The command word and the rest are split. Only "type" keeps the rest untrimmed: "type
			// ab " types " ab ".
			string[] words = line.TrimStart().Split(' ', 2);
			string typed = words.Length > 1 ? words[1] : "", argument = typed.Trim();
			switch (words[0])
			{
				case "look":
					Camera.main.transform.LookAt(Find(argument).transform);
					EngineHost.Step(FrameLength);
					break;
				case "click":
					// Commands that carry input return after their own frame. The others fall
					// through to the frame at the end, so look gets two.
					EngineHost.Step(FrameLength, click: true);
					return;
				case "key":
					// The name is parsed ignoring case, and an unknown name throws.
					EngineHost.Step(FrameLength, Enum.Parse<KeyCode>(argument, true));
					return;
				case "pad":
					EngineHost.Step(FrameLength, pad: Enum.Parse<OVRGamepadController.Button>(argument, true));
					return;
				case "type":
					Typed(typed);
					EngineHost.Step(FrameLength, text: typed);
					return;
				case "mouse":
					string[] xy = argument.Split(' ');
					// This needs two numbers, "x y", with a dot as the decimal mark.
					EngineHost.MousePosition = new Vector3(Number(xy[0]), Number(xy[1]), 0);
					break;
				case "hover":
					EngineHost.PointerOverUI = argument == "on";
					break;
				case "press":
					Press(argument);
					break;
				case "scroll":
					Scroll(Number(argument));
					break;
				case "room":
					PhotonNetwork.hostedRooms.Add(new RoomInfo(argument));
					break;
				case "join":
					Join(argument);
					break;
				case "wait":
					// One frame fewer than asked, since the final step adds one. For wait 0.5 that
					// is 4 steps plus 1 frame. The 1e-4 absorbs float drift in t.
					for (float t = FrameLength; t < Number(argument) - 1e-4f; t += FrameLength) EngineHost.Step(FrameLength);
					break;
				default:
					throw new ArgumentException("unknown command " + words[0]);
			}
			EngineHost.Step(FrameLength);
		}

		static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

		protected virtual void Typed(string text) { }
		protected virtual void Press(string button) => throw new ArgumentException("no button " + button);
		protected virtual void Scroll(float value) => throw new ArgumentException("no scrollbar here");
		protected virtual void Join(string player) => throw new ArgumentException("no one joins here");

		public abstract IEnumerable<string> Screen();

		public void Print()
		{
			foreach (string line in Screen()) Console.WriteLine("  " + line);
		}

		/// <summary>
		/// Exact matches only. Any other colour prints as its RGBA values.
		/// </summary>
		protected static string Name(Color c) =>
			c.Equals(Color.white) ? "white" : c.Equals(Color.grey) ? "grey" : c.Equals(Color.red) ? "red"
			: c.Equals(Color.green) ? "green" : c.Equals(Color.blue) ? "blue" : c.ToString();
	}
}
