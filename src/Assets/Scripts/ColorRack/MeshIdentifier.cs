using UnityEngine;

namespace Assets.Scripts.ColorRack
{
	/// <summary>
	/// Marks a mesh object that a colour option switches on.
	/// </summary>
	public class MeshIdentifier : MonoBehaviour
	{
	}
}
