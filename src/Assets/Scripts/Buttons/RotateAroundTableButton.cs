/*
 * Turns the player and the controls rack a quarter turn around the placer table when the button is
 * gazed at and pressed, or when a shoulder button or key is pressed. Update ignores all of this
 * input while exploreButton.CanExplore() returns true. The turn runs as a coroutine: it fades to
 * black, waits one second, rotates both transforms about the table's up axis through its position,
 * then fades back.
 */
using Assets.Scripts.GenericScripts;
using Assets.Scripts.Gaze;
using Assets.Scripts.Locators;
using Assets.Scripts.Placer;

using System.Collections;
using UnityEngine;

namespace Assets.Scripts.Buttons
{
	[RequireComponent(typeof(Gazeable))]
	public class RotateAroundTableButton : MonoBehaviour
	{
		public Transform controlsRack;
		public bool clockwiseTurn;
		public ExploreButton exploreButton;
		public AudioClip sound;

		private SceneFadeInOut fader;
		private Transform player;
		private Transform table;
		private Gazeable gazeable;
		/// <summary>
		/// Shoulder state from the previous frame, used by RotateInput to detect the press edge.
		/// </summary>
		private bool controllerHeld;

		private void Start()
		{
			gazeable = GetComponent<Gazeable>();
			fader = Singleton<SceneLocator>.Instance.Fader;
			player = Singleton<SceneLocator>.Instance.GlobalPlayerTransform;
			table = Singleton<SceneLocator>.Instance.PlacerTable.transform;
		}

		private void Update()
		{
			if (exploreButton.CanExplore())
			{
				return;
			}

			if (RotateInput() || (gazeable.CurrentlyGazedAt && PlacerInput.GetStandardInputPressDown()))
			{
				// The sign of the angle follows clockwiseTurn, so two instances of this button
				// cover both directions.
				float angle = clockwiseTurn ? 90f : -90f; 
				StartCoroutine(Rotate(angle));
				if (sound)
				{
					AudioSource.PlayClipAtPoint(sound, transform.position, 0.3f);
				}
			}   
		}

		private bool RotateInput()
		{
			if (clockwiseTurn)
			{
				bool controller = OVRGamepadController.GPC_GetButton(OVRGamepadController.Button.RightShoulder);
				// The shoulder reads as held, so only the frame it goes down counts as a press.
				bool pressed = controller && !controllerHeld;
				controllerHeld = controller;
				// Q belongs to the clockwise instance and E to the other; GetKeyDown already fires
				// only on the press frame.
				return pressed || Input.GetKeyDown(KeyCode.Q);
			}
			else
			{
				bool controller = OVRGamepadController.GPC_GetButton(OVRGamepadController.Button.LeftShoulder);
				bool pressed = controller && !controllerHeld;
				controllerHeld = controller;
				return pressed || Input.GetKeyDown(KeyCode.E);
			}
		}

		private IEnumerator Rotate(float angle)
		{
			fader.FadeToBlack();
			yield return new WaitForSeconds(1.0f);

			// Both transforms move by the same angle around the same pivot, so the rack keeps its
			// place relative to the player.
			controlsRack.RotateAround(table.position, table.up, angle);
			player.RotateAround(table.position, table.up, angle);

			fader.FadeToClear();
		}
	}
}
