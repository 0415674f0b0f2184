using UnityEngine;

namespace Assets.Scripts.ColorRack
{
	/// <summary>
	/// The rack of colour buttons and the colour the user last picked from it.
	/// </summary>
	public class ColorRackModel : MonoBehaviour
	{
		public Material material;
		public Color[] colors;

		public bool IsRandomChoice { get; set; }
		public ColorOption ActiveColor { get; set; } = new ColorOption();

		private void Start()
		{
			// The rack's buttons other than the random one take the colours in order, and show them.
			int colorIndex = 0;
			foreach (ColorButton button in GetComponentsInChildren<ColorButton>(true))
			{
				if (!button.isRandomChoice)
				{
					button.ColorOption = new ColorOption(material, colors[colorIndex++]);
					button.ColorOption.PaintRenderer(button.GetRenderer());
				}
			}
		}
	}
}
