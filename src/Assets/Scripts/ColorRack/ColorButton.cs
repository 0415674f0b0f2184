/*
 * Picks a color in the color rack when the button is gazed at and pressed. It plays the select
 * sound, tells the rack whether this is the random choice, and sets the rack's active color from
 * its ColorOption unless it is random.
 */
using Assets.Scripts.Gaze;
using Assets.Scripts.Placer;

using UnityEngine;

namespace Assets.Scripts.ColorRack
{
	[RequireComponent(typeof(Gazeable))]
	[RequireComponent(typeof(Renderer))]
	public class ColorButton : MonoBehaviour
	{
		/// <summary>
		/// Assigned from outside; Update reads it only when isRandomChoice is false.
		/// </summary>
		public ColorOption ColorOption { get; set; }
		public ColorRackModel colorRack;
		public bool isRandomChoice;
		public AudioClip selectSound;

		private Gazeable gazeable;

		void Start()
		{
			gazeable = GetComponent<Gazeable>();
		}

		void Update()
		{
			if ((gazeable.CurrentlyGazedAt && PlacerInput.GetStandardInputPressDown()))
			{
				AudioSource.PlayClipAtPoint(selectSound, transform.position);

				colorRack.IsRandomChoice = isRandomChoice;
				if(!isRandomChoice){
					colorRack.ActiveColor = ColorOption;
				}
			} 
		}

		public Renderer GetRenderer()
		{
			return GetComponent<Renderer>();
		}
	}
}
