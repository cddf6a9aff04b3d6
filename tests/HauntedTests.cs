using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static PlayerRun;

// The haunted mode. Its states are kept for the session only and its one way in is the intro's unlock, so one player run plays
// it through: the unlock (debug on before it), then menu and house at each state, a loss in the house on the way, and the exit
// (about 4.5 minutes of game time, a few seconds to run). Each test reads its part: visit n is what follows the n-th load.
public class HauntedTests
{
	/// <summary>
	/// One pass forward and back, 0.7 s each way. Thirteen passes make the thirteen doorways.
	/// </summary>
	static readonly string[] Cycle = { "stick L 0 1", "wait 0.7", "stick L 0 -1", "wait 0.7" };
	/// <summary>
	/// The one run of Play is shared: however many tests read Played, Play runs at most once.
	/// </summary>
	static readonly Lazy<string[]> Played = new Lazy<string[]>(Play);

	static string[] Play()
	{
		string prefs = NewPrefs();
		string[] doorways = Repeat(13, Cycle);
		// Six presses 2.1 s apart, to give the rare piano note its chances.
		string[] piano = Repeat(6, "press R", "wait 2.1");
		string output = Run(prefs,
			// 2: intro: the swingset (z 15), the piano (right of Kate's door), Charlie's trigger beyond the back gate.
			"console ToggleDebug", "console LoadScene 4", "wait 8", "press B", "wait 1", "stick L 0 1", "wait 4.3", "show", "wait 8.7", "stick L 1 0",
			"wait 0.86", "stick L 0 1", "wait 1", "stick L 0 0", piano, "show", "stick L 1 0", "wait 0.6", "stick L 0 1", "wait 9", "stick L 0 0",
			"show", "wait 8",
			// 3: menu at 0: the stage page's poster, back, a touch on Credits. 4: house at 0: Plus, the doorways, the room's door, looking away.
			"console ToggleDebug", "press Down", "wait 0.2", "press A", "wait 0.5", "press A", "wait 1", "show", "press B", "wait 0.5",
			"click Main Menu/Credits", "wait 5", "show", "wait 8",
			"wait 4", "press Plus", "wait 0.5", doorways, "stick L 0 0", "press R", "wait 0.2", "show", "stick R 1 0", "wait 1", "stick R 0 0", "wait 22",
			// 5: menu at 0 again. 6: one doorway to the room, its door, the stare. 7: menu at 1: Options twice.
			"wait 4", "press A", "wait 13",
			"wait 4", "stick L 0 1", "wait 0.7", "stick L 0 0", "press R", "wait 6.5", "show", "wait 9",
			"wait 4", "press Down", "wait 0.2", "press Down", "wait 0.2", "press A", "wait 0.5", "show", "wait 1", "press A", "wait 6", "show", "wait 6",
			// 8: house at 1: out of the house to the left, the front door, the doorways to the gotcha and death.
			"wait 4", "stick L -1 0", "wait 4.5", "stick L 0 0", "press R", "wait 0.3", "show", "stick R 1 0", "wait 1.47", "stick R 0 0", doorways,
			"stick L 0 0", "wait 8", "show", "wait 30", "show", "wait 6",
			// 9: menu at 2: Start. 10: house at 2: Plus, then the wait. 11: menu at 2: Exit.
			"wait 4", "show", "press A", "wait 5",
			"wait 4", "press Plus", "wait 25",
			"wait 4", "press Down", "wait 0.2", "press A", "wait 6");
		// The console output first, then the text of the saved prefs file.
		return new[] { output, File.ReadAllText(prefs) };
	}

	static string Visit(int n)
	{
		// Piece 0 is the text before any load, and piece n is the text after the n-th "level N
		// loaded" line.
		return Regex.Split(Played.Value[0], @"^level \d+ loaded$", RegexOptions.Multiline)[n];
	}

	static string Levels()
	{
		// The loaded level numbers in order, joined by spaces, e.g. "0 4 10 11".
		return string.Join(" ", Regex.Matches(Played.Value[0], @"^level (\d+) loaded$", RegexOptions.Multiline).Select(m => m.Groups[1].Value));
	}

	[Fact]
	public void TheSwingsetTheRarePianoNoteAndCharlieOpenTheHauntedMenuAndDebugStaysOff()
	{
		string[] shows = Shows(Visit(2));
		Assert.Contains("lower_center: I remember playing on this swingset with Kate when we were kids.\n", shows[0]);
		Assert.Contains("lower_center: This sounds familiar\n", shows[1]);
		Assert.Contains("upper_center: I should keep an eye out...\n", shows[2]);
		// Debug was toggled on before the unlock, yet it reads False there and is saved as 0.
		Assert.Contains("Debug:False\n", Visit(2));
		Assert.StartsWith("0 4 10 ", Levels());
		// The next visit opens with the answer to the second ToggleDebug.
		Assert.StartsWith("\nDebug:Why would you want to do that?\n", Visit(3));
		Assert.Contains("i\tPIANO_ACHIEVEMENT_1\t1\n", Played.Value[1]);
		Assert.Contains("i\tdebug\t0\n", Played.Value[1]);
	}

	[Fact]
	public void AtFirstThePosterIsLockedAndCreditsTouchedIsLostOnTheWayToTheHouse()
	{
		string[] shows = Shows(Visit(3));
		Assert.Contains("Stage Menu/Poster\n", shows[0]);
		Assert.DoesNotContain("Main Menu/", shows[0]);
		Assert.Contains("lower_center: I'm lost, can you find me?\n", shows[1]);
		Assert.StartsWith("0 4 10 11 ", Levels());
	}

	[Fact]
	public void TheHouseRefusesToPauseAndCountsTheFailedPause()
	{
		// Checked over the whole run: Return never shows, so no pause page opened at any point.
		Assert.DoesNotContain("Main Menu/Return", Played.Value[0]);
		Assert.Contains("i\tFailedPauseEasy\t1\n", Played.Value[1]);
	}

	// Thirteen doorways lead to the barricaded room, where Slender appears; looking away loses (back to the menu, states
	// kept), so the next visit's first doorway leads to the room again, where staring at him is a game: the menu's next state.
	[Fact]
	public void ThirteenDoorwaysLeadToTheLockedRoomAndStaringAtSlenderThereWantsToPlayAGame()
	{
		Assert.Contains("lower_center: This door appears to be locked\n", Shows(Visit(4))[0]);
		Assert.Contains("lower_center: I like you, I want to play a game.\n", Shows(Visit(6))[0]);
		Assert.StartsWith("0 4 10 11 10 11 10 ", Levels());
	}

	[Fact]
	public void ThenTheMenusItemsAnswerAndTheFakeLoadWillFindYouInstead()
	{
		string[] shows = Shows(Visit(7));
		Assert.Contains("lower_center: I like it this way.\n", shows[0]);
		Assert.Contains("lower_center: I will find you instead.\n", shows[1]);
		Assert.StartsWith("0 4 10 11 10 11 10 11 ", Levels());
	}

	// Leaving the house sends the player back to its start, facing the front door, now barricaded; the doorways' gotcha
	// blacks out, then the second Slender at the death zone drains the player to death.
	[Fact]
	public void TheLockedHouseFindsThePlayerAndTheSecondSlenderKillsHim()
	{
		string[] shows = Shows(Visit(8));
		Assert.Contains("lower_center: This door appears to be locked\n", shows[0]);
		Assert.Contains("lower_center: I found you.\n", shows[1]);
		Assert.Contains("lower_center: You are dead.\n", shows[2]);
		Assert.StartsWith("0 4 10 11 10 11 10 11 10 ", Levels());
	}

	// After death only Start and Exit remain; Start brings the death camera, which drains to the menu; Exit leaves the mode.
	[Fact]
	public void AfterDeathOnlyStartAndExitRemainAndExitLeavesTheMode()
	{
		string[] shows = Shows(Visit(9));
		Assert.Contains("Main Menu/Start\nMain Menu/Exit\n", shows[0]);
		Assert.DoesNotContain("Main Menu/Options", shows[0]);
		// The full order of loads. The final 1 is where Exit leaves the mode.
		Assert.Equal("0 4 10 11 10 11 10 11 10 11 10 1", Levels());
	}

	// The state machine's branches off that path, on the game's classes.
	static void Settle(int level, Func<bool> until = null)
	{
		// Waits at most 900 frames. Without until, it waits for the level to be loaded and no load
		// to be running. The loop ends silently at the cap, and the asserts after it catch that.
		for (int i = 0; i < 900 && (until != null ? !until() : Application.loadedLevel != level || GameManager.loading); i++)
			World.Frames(1);
	}

	static void Load(int level)
	{
		World.Boot();
		// Two frames let the scene's objects start before the test touches them.
		Application.LoadLevel(level);
		World.Frames(2);
	}

	[Fact]
	public void EveryPointOfInterestCountsButOnlyCharlieLoadsTheMenuOnceThreeAreCounted()
	{
		Load(4);
		// The states are static and outlive each test, so the count starts again from zero.
		CreepyPastaStates.stateunlocked = 0;
		// Charlie comes first, while fewer than three are counted, so the level stays at 4. Once
		// all three are counted, the second Charlie loads the menu.
		Game.gamegui.InitializeGUI("POI_charlie", 5, GUIManager.displayanimations.FADEINOUT, 1);
		Game.gamegui.InitializeGUI("POI_swingset", 5, GUIManager.displayanimations.FADEINOUT, 1);
		Game.gamegui.InitializeGUI("POI_piano", 3, GUIManager.displayanimations.FADEINOUT, 1);
		World.Frames(60);
		Assert.Equal(3, CreepyPastaStates.stateunlocked);
		Assert.Equal(4, Application.loadedLevel);
		Game.gamegui.InitializeGUI("POI_charlie", 5, GUIManager.displayanimations.FADEINOUT, 1);
		Settle(10);
		Assert.Equal(10, Application.loadedLevel);
	}

	[Fact]
	public void ACatchInTheLockedHouseBeforeTheGotchaIsNotAllowedYetAndKeepsTheStates()
	{
		// Set before the load. The asserts at the end check that the catch left these exact
		// values.
		CreepyPastaStates.menustate = 2;
		CreepyPastaStates.gamestate = 1;
		CreepyPastaStates.doors = 12;
		Load(11);
		LoadingScreen loader = GameObject.Find("Loader").GetComponent<LoadingScreen>();
		Game.player.transform.position = new Vector3(0f, 1f, -30f);
		interaction_player_clickdoor door = GameObject.Find("Room Door").GetComponent<interaction_player_clickdoor>();
		door.bIsBarricaded = true;
		door.PlayerClicked();
		TextMesh line = GameObject.Find("GUITextCam/lower_center").GetComponent<TextMesh>();
		// The line is read once the loader starts, before the menu load replaces it.
		Settle(11, () => loader.loading);
		Assert.Equal("You're not allowed to die yet.", line.text);
		Settle(10);
		Assert.Equal(10, Application.loadedLevel);
		Assert.Equal(new[] { 2, 1, 12 }, new[] { CreepyPastaStates.menustate, CreepyPastaStates.gamestate, CreepyPastaStates.doors });
	}
}
