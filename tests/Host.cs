using System;
using UnityEngine;
using Xunit;

// The engine's state is global, as the engine's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Host {

	// Loads a scene built by the test, on a phone held level, and steps its first frame.
	public static void Scene(Action build) {
		Application.isEditor = false;
		Application.platform = RuntimePlatform.Android;
		Input.acceleration = new Vector3(0f, -0.5f, 0f);
		Input.Lift();
		Engine.scenes[0] = build;
		Application.LoadLevel(0);
		Run(1);
	}

	// The flight level as the start builds it, with aircraft n.
	public static PlayerWarplane Fly(int n) {
		Selector.num = n;
		Scene(Program.Flight);
		return Program.gc.pw;
	}

	public static void Run(int frames, float deltaTime = 0.02f) {
		for(int i = 0; i < frames; i++) Engine.Step(deltaTime);
	}

	public static void Tap(float x, float y) {
		Input.Touch(x, y);
		Run(1);
		Input.Lift();
	}

	public static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f) {
		Assert.True(Vector3.Distance(expected, actual) < tolerance, "expected " + expected + ", got " + actual);
	}

	public static AudioSource Source(int i) {
		return Program.mCamera.GetComponents<AudioSource>()[i];
	}
}
