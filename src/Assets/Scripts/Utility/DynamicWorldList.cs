using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets.Scripts.Buttons;
using Assets.Scripts.Saving;
using Assets.Scripts.System;

using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Utility
{
	/// <summary>
	/// The worlds that WorldSaver wrote, one pushable item each; pushing one picks that world to
	/// load.
	/// </summary>
	public class DynamicWorldList : MonoBehaviour
	{
		// An object with a GazeButton and a Text for the world's name.
		public GameObject worldListItem;
		public float listItemHeight = 1.0f;

		private readonly List<GazeButton> _items = new List<GazeButton>();

		public void RefreshList()
		{
			foreach (GazeButton item in _items)
			{
				Destroy(item.gameObject);
			}
			_items.Clear();

			foreach (string save in Directory.GetFiles(Application.persistentDataPath, "*" + WorldSaver.SaveExtension).OrderBy(s => s))
			{
				GameObject item = Instantiate(worldListItem);
				item.transform.SetParent(transform);
				item.transform.localPosition = new Vector3(0, -_items.Count * listItemHeight);
				item.GetComponent<Text>().text = Path.GetFileNameWithoutExtension(save);
				_items.Add(item.GetComponent<GazeButton>());
			}
		}

		/// <summary>
		/// True on the frame a world is pushed, once that world is stored as the room to load.
		/// </summary>
		public bool HandleInput()
		{
			foreach (GazeButton item in _items)
			{
				if (item.IsPushed())
				{
					PrefsWrapper.SetRoomName(item.GetComponent<Text>().text);
					PrefsWrapper.SetLoadedRoom(true);
					PrefsWrapper.SetPublicRoom(false);
					return true;
				}
			}
			return false;
		}
	}
}
