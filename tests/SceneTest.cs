/*
 * Base class for the scene tests. Its constructor gives each test its own data folder name and
 * resets EngineHost. Its helpers run command strings, build RectTransform objects, step time and
 * compare vectors. Tests run one at a time because they share static state such as EngineHost,
 * PlayerPrefs and PhotonNetwork.
 */
using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene at time zero, with its own folder for saved data.</summary>
public abstract class SceneTest
{
	protected SceneTest()
	{
		// A new GUID per test keeps files written by one test out of the next.
		string folder = Path.Combine(Path.GetTempPath(), "RoomDesignTests", Guid.NewGuid().ToString());
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", folder);
		EngineHost.Reset();
	}

	protected static void Do(Scene scene, params string[] commands)
	{
		foreach (string command in commands) scene.Do(command);
	}

	protected static T Add<T>(string name, Transform parent = null) where T : Component
	{
		// The object is made with a RectTransform, so callers can cast its transform to
		// RectTransform.
		var gameObject = new GameObject(name, typeof(RectTransform));
		gameObject.transform.SetParent(parent);
		return gameObject.AddComponent<T>();
	}

	protected static void Run(float seconds, float frame = 0.05f)
	{
		// The small margin keeps float drift from adding a step. Run(10) at 0.05 gives 200 steps,
		// where error accumulated in t could otherwise allow a 201st.
		for (float t = 0; t < seconds - 1e-4f; t += frame) EngineHost.Step(frame);
	}

	protected static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
	{
		Assert.True((expected - actual).magnitude < tolerance, $"expected {expected}, got {actual}");
	}
}
