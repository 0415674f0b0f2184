using UnityEngine;

namespace Assets.Scripts.SceneThemes
{
	/// <summary>
	/// A theme for the room, handed by a UI button to the theme menu; its name is what is stored.
	/// </summary>
	public class SceneTheme : MonoBehaviour
	{
	}
}
