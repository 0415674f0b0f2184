using UnityEngine;

namespace Assets.Scripts.GenericScripts
{
	public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		private static T _instance;

		/// <summary>
		/// The scene's one T, found on first use and again once that object is gone.
		/// </summary>
		public static T Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = (T)FindObjectOfType(typeof(T));
				}
				return _instance;
			}
		}
	}
}
