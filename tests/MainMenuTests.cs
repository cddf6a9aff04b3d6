/*
 * Tests the main menu in two ways. Most tests pass a typed command script to the player through
 * Run, using a save file of their own, then check the printed output and the save file the player
 * leaves behind. The others boot World in this process and drive the game's classes directly.
 * Shows splits the output at each "level N" line, so a script's timing waits must cover the loads
 * and input delays described below.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static PlayerRun;

// The main menu (scene 3) through the player: each load fades about 7 s; the GamePad menus take input 4 frames after a move.
public class MainMenuTests
{
	[Fact]
	public void BackLeavesTheLockedStageMenuAndStartLoadsTheIntroBehindATip()
	{
		// A fresh, empty save file, so the FirstRun script applies; the same file is read back
		// once the player has exited.
		string prefs = NewPrefs();
		// Down and A open the stage menu, and the first show names the Retro tile. The next A
		// takes the menu back to the main menu, where Up and A pick Start, and the show taken 2 s
		// later still sees the tip's gui text.
		string output = Run(prefs, FirstRun, "press Down", "wait 0.3", "press A", "wait 1", "show",
			"press A", "wait 1", "press Up", "wait 0.3", "press A", "wait 2", "show", "wait 8");
		// Shows skips everything before the first show, so shows[0] belongs to the first show in
		// the script.
		string[] shows = Shows(output);
		Assert.Contains("Stage Menu/Stage - Retro", shows[0]);
		Assert.Contains("Main Menu/Button - Start", shows[1]);
		Assert.Contains("gui: ", shows[1]);
		// The whole output has to end in "level 4 loaded". Without the Multiline option, $ matches
		// only at the end of the output.
		Assert.Matches(@"level 3 loaded\s+level 3\s[\s\S]*level 4 loaded\s*$", output);
		// Save lines are type, key and value joined by tabs, so this checks that the int key "1"
		// holds 1 after Start.
		Assert.Contains("i\t1\t1", File.ReadAllText(prefs));
	}

	[Fact]
	public void TheGamePadSkipsLockedStagesAndAnUnlockedOneLoadsItsLevel()
	{
		// Forest (first unlocked), Down: Homestead, Down: Back; then Stage again, Up: Homestead.
		string output = Run(Save(5, 1, 14, 1), LaterRun, "press Down", "wait 0.3", "press A", "wait 1",
			"press Down", "wait 0.3", "press Down", "wait 0.3", "press A", "wait 1", "show", "press A", "wait 1", "press Up", "wait 0.3", "press A", "wait 8");
		// Only keys 5 and 14 are unlocked, so ending on level 14 shows that Up from Back landed on
		// Homestead and not on a locked tile.
		Assert.Matches(@"level 3 loaded\s+level 3\s+Main Menu/Button - Start[\s\S]*level 14 loaded\s*$", output);
	}

	// A click is a touch of the GamePad's screen: GamePadMouseSwitcher turns the menu's colliders on for it, and A off again.
	[Fact]
	public void ClicksReachTheMenuItemsBesideTheGamePadAndALockedStageRefusesThem()
	{
		// Save(5, 1) unlocks only Forest (key 5), so clicking Intro must leave the stage menu
		// open, and B must return to the Stage button.
		string output = Run(Save(5, 1), LaterRun, "click Main Menu/Button - Options", "wait 1", "click Gameplay Menu/Tab - Graphics", "wait 1",
			"click Graphics Menu/Button - Back", "wait 1", "click Main Menu/Button - Stage", "wait 1", "click Stage Menu/Stage - Intro", "wait 1",
			"show", "press B", "wait 1", "show", "press Down", "wait 0.3", "press A", "wait 1", "click Stage Menu/Stage - Forest", "wait 8");
		string[] shows = Shows(output);
		Assert.Contains("Stage Menu/Stage - Intro", shows[0]);
		Assert.Contains("Main Menu/Button - Stage", shows[1]);
		Assert.DoesNotContain("click: ", output);
		Assert.Matches(@"level 3 loaded\s+level 3\s[\s\S]*level 5 loaded\s*$", output);
	}

	// The menu's IntroScript applies the saved audio settings.
	[Fact]
	public void TheMenuAppliesTheSavedSpeakerMode()
	{
		World.Boot();
		// The value is set before the menu loads, so IntroScript reads it on start.
		SaveManager.SetInt("SpeakerConfig", 1);
		// Resetting the mode to Stereo first means the assertion can pass only if loading the menu
		// changed it.
		AudioSettings.speakerMode = AudioSpeakerMode.Stereo;
		World.Load(3, 5);
		Assert.Equal(AudioSpeakerMode.Surround, AudioSettings.speakerMode);
	}

	[Fact]
	public void OptionArrowsCycleTheirValuesAndTheSavedOnesComeBackOnTheNextRun()
	{
		string prefs = NewPrefs();
		// Difficulty starts at 0 and cycles NORMAL, ???, EASY, so two Rights show ??? and four
		// land on NORMAL, which is saved as 1.
		string output = Run(prefs, FirstRun, "press Down", "wait 0.3", "press Down", "wait 0.3", "press A", "wait 1",
			"press Right", "wait 0.3", "press Right", "wait 0.3", "show", "press Right", "wait 0.3", "press Right", "wait 0.3",
			"press Down", "wait 0.3", "press Right", "wait 0.3", "press Down", "wait 0.3", "press Right", "wait 0.3",
			"press R", "wait 1", "press Right", "wait 0.3", "press Right", "wait 0.3",
			"press R", "wait 1", "press Left", "wait 0.3", "press Down", "wait 0.3", "press Right", "wait 0.3", "press B", "wait 1");
		Assert.Contains("Gameplay Menu/Difficulty Value: ???", Shows(output)[0]);
		string saved = File.ReadAllText(prefs);
		// The trailing newline makes each check match the whole value, so "1.15" cannot also match
		// a longer number.
		foreach (string line in new[] { "i\tDifficulty\t1", "f\tMouseSensitivity\t4", "i\tMouseInvert\t1", "f\tGamma\t1.15", "f\tVolume\t0.95", "i\tSpeakerConfig\t1" })
			Assert.Contains(line + "\n", saved);

		// A second run on the same file must show the saved values again. The two L presses end on
		// the Audio tab.
		string[] next = Shows(Run(prefs, LaterRun, "press Down", "wait 0.3", "press Down", "wait 0.3", "press A", "wait 1", "show",
			"press L", "wait 1", "press L", "wait 1", "show"));
		Assert.Contains("Difficulty Value: NORMAL\n", next[0]);
		Assert.Contains("Sensitivity Value: HIGH\n", next[0]);
		Assert.Contains("Invert Value: ON\n", next[0]);
		Assert.Contains("Audio Menu/Speakers Value: SURROUND\n", next[1]);
	}

	[Fact]
	public void ExtrasTurnTheCollectedNotesThenShowTheStatsByDifficultyAndTheLeaderboardAndBLeaves()
	{
		// The times are in seconds: 125 prints as 2M 5S, and 4000 = 3600 + 360 + 40 prints as 1H
		// 6M 40S.
		string output = Run(Save("cb_01", 1, "cb_05", 1, "CompletedGame", 1, "DifficultyCompleted", 2, "IntroTimeEasy", 125,
			"FailedPauseEasy", 3, "IntroTime", 4000), LaterRun, "press Down", "wait 0.3", "press Down", "wait 0.3",
			"press Down", "wait 0.3", "press A", "wait 1", "show", "press Right", "wait 1", "press A", "wait 1", "press Left", "wait 1", "show",
			"press A", "wait 1", "press Left", "wait 1", "show", "press R", "wait 1", "show", "press Right", "wait 0.3", "show",
			"press A", "wait 1", "show", "press B", "wait 1", "press B", "wait 1", "show");
		string[] shows = Shows(output);
		Assert.Contains("Info: FOUND ITEM 1 OF 50\nScrapbook Menu/cb_01(Clone)\n", shows[0]);
		// The counter rises from 1 to 2 because the next collected note is cb_05, and the
		// uncollected notes in between are skipped.
		Assert.Contains("Info: FOUND ITEM 2 OF 50\nScrapbook Menu/cb_05(Clone)\n", shows[1]);	// viewing it holds the arrows
		Assert.Contains("Info: FOUND ITEM 1 OF 50\n", shows[2]);
		foreach (string line in new[] { "Difficulty Value: EASY", "Completed/Value: HARDCORE", "IntroTime/Value: 2M 5S", "FailedPause/Value: 3", "GameTime/Value: 2M 5S" })
			Assert.Contains("Stats Menu/StatsView/" + line + "\n", shows[3]);
		// FailedPause has no NORMAL key in the save, so it reads 0.
		foreach (string line in new[] { "Difficulty Value: NORMAL", "IntroTime/Value: 1H 6M 40S", "FailedPause/Value: 0", "GameTime/Value: 1H 6M 40S" })
			Assert.Contains("Stats Menu/StatsView/" + line + "\n", shows[4]);
		// A on a time replaces the stats view with that time's leaderboard, which holds the
		// player's own row.
		Assert.Contains("Stats Menu/Leaderboard/ScrollableBox/Row(Clone)/Name: YOU\n", shows[5]);
		Assert.Contains("Stats Menu/LeaderboardView/Title: PROLOGUE TIME (NORMAL)\n", shows[5]);
		Assert.DoesNotContain("StatsView", shows[5]);
		Assert.Contains("Main Menu/Button - Extras", shows[6]);
	}

	// Extras, R to the stats, A on the first time's leaderboard: once its rows are drawn, Down scrolls a row and Up back to the top.
	[Fact]
	public void TheLeaderboardScrollsARowDownAndBackToTheTop()
	{
		// Thirty frames give the menu time to come up behind the one-frame fade before any buttons
		// are pressed.
		World.Load(3, 30);
		InGameTests.Menu(WiiUGamePadButton.Down, WiiUGamePadButton.Down, WiiUGamePadButton.Down, WiiUGamePadButton.A, WiiUGamePadButton.R,
			WiiUGamePadButton.A, WiiUGamePadButton.Down);
		// One row down moves the scroll to 0.85.
		Assert.Equal(0.85f, Leaderboard.currentScroll);
		InGameTests.Menu(WiiUGamePadButton.Up);
		Assert.Equal(0f, Leaderboard.currentScroll);
	}

	[Fact]
	public void CreditsPlayTheirMovieAndTheMainMenuComesBack()
	{
		// Two Ups reach Credits, which loads level 9 and then returns to level 3 by itself.
		string output = Run(NewPrefs(), FirstRun, "press Up", "wait 0.3", "press Up", "wait 0.3", "press A", "wait 30", "show");
		Assert.Matches(@"level 3 loaded\s+level 9 loaded\s+level 3 loaded\s+level 3\s+Main Menu/Button - Start", output);
	}

	[Fact]
	public void ExitAsksFirstBCancelsAndAConfirmsAndEndsThePlayer()
	{
		string[] shows = Shows(Run(NewPrefs(), FirstRun, "press Up", "wait 0.3", "press A", "wait 1", "show",
			"press B", "wait 1", "show", "press A", "wait 1", "press A", "wait 1", "show"));
		// The confirmed Exit ends the player, so the third show prints nothing and only two shows
		// remain.
		Assert.Equal(2, shows.Length);
		Assert.Contains("gui: Are you sure you want to quit?", shows[0]);
		Assert.Contains("Main Menu/Button - Exit", shows[1]);
		Assert.DoesNotContain("gui: ", shows[1]);
	}

	[Theory]
	[InlineData(typeof(stagemenu_intro), "4")]
	[InlineData(typeof(stagemenu_forest), "5")]
	[InlineData(typeof(stagemenu_factory), "6")]
	[InlineData(typeof(stagemenu_kate), "7")]
	[InlineData(typeof(stagemenu_final), "8")]
	[InlineData(typeof(stagemenu_charlie), "13")]
	[InlineData(typeof(stagemenu_homestead), "14")]
	[InlineData(typeof(stagemenu_flashback), "15")]
	[InlineData(typeof(stagemenu_retro), "CompletedGame")]
	public void AStageIsLockedUntilItsSaveKeyIsSet(Type stage, string key)
	{
		World.Boot();
		foreach (int set in new[] { 0, 1 })
		{
			// Each key is tried at 0 and then at 1, and a fresh tile is built each time, because
			// the tile reads the key when it is created.
			SaveManager.SetInt(key, set);
			GameObject tile = new GameObject("tile", stage);
			Assert.Equal(set == 1, tile.GetComponent<stagemenu_base>().isEnabled);
			// Destroying the tile now leaves only one tile in the world on the next pass.
			UnityEngine.Object.DestroyImmediate(tile);
		}
	}

	[Theory]
	[InlineData(0, "NORMAL ??? EASY", "1 1 0")]
	[InlineData(1, "NORMAL HARDCORE EASY", "1 2 0")]
	public void DifficultyWrapsAndHardcoreIsSavedOnlyOnceTheGameIsCompleted(int completed, string shown, string saved)
	{
		World.Boot();
		// CompletedGame decides what the second slot shows and saves: ??? saving 1, or HARDCORE
		// saving 2.
		SaveManager.SetInt("CompletedGame", completed);
		SaveManager.SetInt("Difficulty", 0);
		GameObject page = new GameObject("page");
		optionsmenu_difficulty right = Layout.Row<optionsmenu_difficulty>("Difficulty", page);
		// One frame lets the row start up before it is clicked.
		World.Frames(1);
		string[] texts = new string[3], values = new string[3];
		for (int i = 0; i < 3; i++)
		{
			// Three clicks from 0 step through NORMAL (1), the second slot, and then EASY (0).
			right.OnMouseDown();
			texts[i] = right.textmesh.text;
			values[i] = SaveManager.GetInt("Difficulty").ToString();
		}
		UnityEngine.Object.DestroyImmediate(page);
		Assert.Equal(shown, string.Join(" ", texts));
		Assert.Equal(saved, string.Join(" ", values));
	}
}
