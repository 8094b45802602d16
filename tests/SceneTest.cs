using UnityEngine;
using Xunit;

// The engine's state is global: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on a fresh scene and runs frames of 1/30 s through the engine stand-in.</summary>
public abstract class SceneTest
{
	protected SceneTest() { Scene.New(); }

	/// <summary>Runs frames until the game time reaches the given second.</summary>
	protected static void RunUntil(float seconds)
	{
		while (Time.time < seconds) Scene.Frame(1 / 30f);
	}

	protected static T Make<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }
}
