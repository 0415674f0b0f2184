using UnityEngine;

namespace Assets.Scripts.GenericScripts
{
	/// <summary>
	/// Fades an overlay in front of the player's eyes to opaque black and back to clear.
	/// </summary>
	public class SceneFadeInOut : MonoBehaviour
	{
		public Renderer overlay;
		public float fadeDuration = 1.0f;

		private float _opacity;
		private float _targetOpacity;

		public void FadeToBlack()
		{
			_targetOpacity = 1f;
		}

		public void FadeToClear()
		{
			_targetOpacity = 0f;
		}

		private void Update()
		{
			_opacity = Mathf.MoveTowards(_opacity, _targetOpacity, Time.deltaTime / fadeDuration);
			overlay.material.color = Color.Lerp(Color.clear, Color.black, _opacity);
		}
	}
}
