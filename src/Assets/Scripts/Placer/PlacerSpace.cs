using UnityEngine;

namespace Assets.Scripts.Placer
{
	/// <summary>
	/// The table that objects are placed on; each of its children is a placed object.
	/// </summary>
	public class PlacerSpace : MonoBehaviour
	{
		private bool _snapToGrid;

		public void ToggleSnapToGrid()
		{
			_snapToGrid = !_snapToGrid;
		}

		public bool IsSnapToGrid()
		{
			return _snapToGrid;
		}
	}
}
