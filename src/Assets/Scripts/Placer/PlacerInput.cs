using UnityEngine;

namespace Assets.Scripts.Placer
{
	public static class PlacerInput
	{
		/// <summary>
		/// True on the frame the standard press goes down: mouse button 0, which is also a headset's
		/// touchpad tap.
		/// </summary>
		public static bool GetStandardInputPressDown()
		{
			return Input.GetMouseButtonDown(0);
		}
	}
}
