using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;
using static PlayerRun;

// The Wii U platform jobs and the developer console. Level 7 is reached from the stage menu (save key "7"); after its storm
// cutscene the yard ("Terrain": DontLeaveHouse, Sanity -1 a step) lies 4 m behind the player.
public class PlatformTests
{
	/// <summary>
	/// Level 7 after its storm cutscene, with the player standing.
	/// </summary>
	static readonly string[] Kate = Seq(FirstStage, "wait 10");

	[Fact]
	public void ADisconnectedGamePadHoldsThePlayerUntilAIsPressedAfterReconnecting()
	{
		// Walking back 1.5 s leads into the yard, where Sanity drains. While the pad is
		// disconnected, nothing may reach the Retry menu until A is pressed.
		string[] shows = Shows(Run(Save(7, 1), Kate, "stick L 0 -1", "wait 1.5", "disconnect", "wait 0.5", "reconnect", "wait 12", "show", "press A",
			"wait 12", "show"));
		const string escape = "YouLose/RetryMenu/Retry";
		Assert.Contains("gui: Your Wii U GamePad has disconnected! Please re-connect and press the A button\ngui: OK\n", shows[0]);
		Assert.DoesNotContain(escape, shows[0]);
		Assert.Contains(escape, shows[1]);
		Assert.DoesNotContain("gui: ", shows[1]);
	}

	// The level's AutoSave writes the file while the player still runs.
	[Fact]
	public void TheLevelsAutoSaveCommitsTheSaveFile()
	{
		string prefs = Save(7, 1);
		ProcessStartInfo info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
		info.ArgumentList.Add(typeof(Program).Assembly.Location);
		info.Environment["PLAYERPREFS_PATH"] = prefs;
		using Process p = Process.Start(info);
		// Input is left open so the player keeps running while the file is read.
		p.StandardInput.WriteLine(string.Join("\n", Kate) + "\nshow");
		p.StandardInput.Flush();
		string line;
		// The show's "level 7" line proves the level is running. The file is read at that point,
		// before the process ends.
		while ((line = p.StandardOutput.ReadLine()) != null && line != "level 7")
		{
		}
		string saved = File.ReadAllText(prefs);
		p.StandardInput.Close();
		p.WaitForExit(60000);
		// MouseSensitivity was not in the file written by Save(7, 1), so its presence here proves
		// that AutoSave wrote the file.
		Assert.Contains("f\tMouseSensitivity\t3\n", saved);
		Assert.Contains("f\tMouseSensitivity\t3\n", File.ReadAllText(prefs));
	}

	[Fact]
	public void RumbleReachesTheGamePadMotorAndStops()
	{
		World.Boot();
		HapticsManager.SetVibration(0, true);
		Assert.True(Engine.PadMotorOn);
		Assert.Equal(new byte[] { 255 }, Engine.PadMotorPattern);
		HapticsManager.StopVibration(0);
		Assert.False(Engine.PadMotorOn);
	}

	[Fact]
	public void TheHomeSplashIsDrawnWhileSuspendedAndGoesASecondAfterResuming()
	{
		World.Boot();
		WIIUManager wiiu = Object.FindObjectOfType<WIIUManager>();
		Engine.Suspend();
		World.Frames(1);
		Assert.True(wiiu.enabled);
		Engine.Resume();
		// The splash stays for 25 frames after resuming and is gone 10 frames later.
		World.Frames(25);
		Assert.True(wiiu.enabled);
		World.Frames(10);
		Assert.False(wiiu.enabled);
	}

	// Backward (left stick down) reports no release while idle, and one on the frame it is let go.
	[Fact]
	public void BackwardReportsItsReleaseOnlyWhenLetGo()
	{
		World.Boot();
		World.Frames(1);
		Assert.False(input_manager.BackwardKeyUp());
		Engine.SetPadStick(true, 0f, -1f);
		World.Frames(1);
		input_manager.BackwardKeyDown();
		Engine.SetPadStick(true, 0f, 0f);
		World.Frames(1);
		Assert.True(input_manager.BackwardKeyUp());
	}

	// Refused until ToggleDebug; UnlockScenes reloads the menu with Intro, Forest and Factory before Kate; God holds Sanity
	// at 100 on the ground outside, so the pause opens.
	[Fact]
	public void TheConsoleUnlocksEveryStageOnceDebugIsOnAndGodModeKeepsSanity()
	{
		string prefs = Save();
		// The first UnlockScenes is refused. After ToggleDebug, three Downs in the stage menu pass
		// Intro, Forest and Factory to reach Kate's tile.
		string output = Run(prefs, LaterRun, "console UnlockScenes", "console ToggleDebug", "console UnlockScenes", "wait 10",
			"press Down", "wait 0.3", "press A", "wait 1", "press Down", "wait 0.3", "press Down", "wait 0.3", "press Down", "wait 0.3", "press A", "wait 10",
			"console God true", "stick L 0 -1", "wait 1.5", "stick L 0 0", "wait 5", "press Plus", "wait 0.5", "show");
		Assert.Matches(@"Debug is not enabled[\s\S]*Debug:All Scenes Unlocked\s+level 3 loaded\s+level 7 loaded\s+Debug:God Mode: True", output);
		Assert.Contains("Main Menu/Return", Shows(output)[0]);
		string saved = File.ReadAllText(prefs);
		// "debug" and "12" are saved as well as the stage keys.
		foreach (string key in new[] { "debug", "4", "5", "6", "7", "8", "12", "13", "14", "15" })
			Assert.Contains("i\t" + key + "\t1\n", saved);
	}
}
