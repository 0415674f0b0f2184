using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene at time zero.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		EngineHost.Reset();
	}

	protected static T Add<T>(string name, Transform parent = null) where T : Component
	{
		var gameObject = new GameObject(name, typeof(RectTransform));
		gameObject.transform.SetParent(parent);
		return gameObject.AddComponent<T>();
	}

	protected static void Run(float seconds, float frame = 0.05f)
	{
		for (float t = 0; t < seconds - 1e-4f; t += frame) EngineHost.Step(frame);
	}

	protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
	{
		Assert.True((expected - actual).magnitude < tolerance, $"expected {expected}, got {actual}");
	}
}
