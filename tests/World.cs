// One booted world for the tests that call the game's classes directly (the engine stand-in is one world per process).
using System;
using System.IO;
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
		booted = true;
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", PlayerRun.NewPrefs());
		Layout.RegisterAll();
		Engine.Boot();
		Frames(1);
	}

	public static void Frames(int n)
	{
		for (int i = 0; i < n; i++)
			Engine.Frame();
	}
}
