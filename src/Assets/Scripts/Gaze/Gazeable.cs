using UnityEngine;

namespace Assets.Scripts.Gaze
{
	/// <summary>
	/// An object the user can look at: it is gazed at while the main camera's forward ray meets its
	/// renderer's bounds.
	/// </summary>
	public class Gazeable : MonoBehaviour
	{
		public bool CurrentlyGazedAt { get; private set; }

		private void Update()
		{
			// Worked out each frame, since the head moves freely.
			Transform head = Camera.main.transform;
			CurrentlyGazedAt = GetComponent<Renderer>().bounds.IntersectRay(new Ray(head.position, head.forward));
		}
	}
}
