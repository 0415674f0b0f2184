using System.Globalization;
using System.IO;
using System.Text;
using Assets.Scripts.GenericScripts;
using Assets.Scripts.Locators;
using Assets.Scripts.System;

using UnityEngine;

namespace Assets.Scripts.Saving
{
	public class WorldSaver : MonoBehaviour
	{
		public const string SaveExtension = ".world";

		/// <summary>
		/// Writes the save file named after the room: one line for each object placed on the table,
		/// with its name, local position and local euler angles.
		/// </summary>
		public void Save()
		{
			StringBuilder lines = new StringBuilder();
			foreach (Transform placed in Singleton<SceneLocator>.Instance.PlacerTable.transform)
			{
				Vector3 position = placed.localPosition;
				Vector3 angles = placed.localEulerAngles;
				lines.AppendLine(string.Format(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}",
					placed.name, position.x, position.y, position.z, angles.x, angles.y, angles.z));
			}
			File.WriteAllText(Path.Combine(Application.persistentDataPath, PrefsWrapper.GetRoomName() + SaveExtension), lines.ToString());
		}
	}
}
