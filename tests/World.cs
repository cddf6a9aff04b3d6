// One booted world for the tests that call the game's classes directly (the engine stand-in is one world per process).
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class World
{
	static bool booted;

	public static void Boot()
	{
		if (booted)
			return;
		// Flagged before booting, so a boot that throws is never retried by later calls.
		booted = true;
		// Set before Engine.Boot, so boot already sees this run's prefs path.
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", PlayerRun.NewPrefs());
		Layout.RegisterAll();
		Engine.Boot();
		Frames(1);
	}

	// A level loaded behind a one-frame fade, then that many frames run.
	public static void Load(int level, int frames)
	{
		Boot();
		UnityEngine.Object.FindObjectOfType<LoadingScreen>().Load(level, LoadingScreen.loadScreens.BLACK, false, 1f);
		Frames(frames);
	}

	public static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			Engine.Frame();
	}
}
