using Assets.Scripts.Gaze;

using UnityEngine;

namespace Assets.Scripts.Menus.MenuChoices
{
	public class MenuChoiceInput : MonoBehaviour
	{
		public Gazeable[] choices;

		private int _activeChoice;

		private void Update()
		{
			// The choice last gazed at stays active until another one is gazed at.
			for (int i = 0; i < choices.Length; i++)
			{
				if (choices[i].CurrentlyGazedAt)
				{
					_activeChoice = i;
				}
			}
		}

		public int GetActiveChoice()
		{
			return _activeChoice;
		}
	}
}
