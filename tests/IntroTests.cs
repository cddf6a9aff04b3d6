/*
 * Each test replays a scripted session through PlayerRun: Run starts the game with a prefs file
 * and a list of steps, and each "show" step records a snapshot of the screen's text, which Shows
 * splits in order. The assertions then check the HUD lines in those snapshots, the "level N
 * loaded" lines in the output, and the int entries written to the prefs file. The last test skips
 * the script: it sets the FlashbackManager flags itself and loads scenes with World.Load.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static PlayerRun;

// Levels 4 (from the main menu's Start on a first run), 15 and 7 (from the stage menu, their save key set; the level is
// loaded about 3.5 s after the tile's A, and the hub is faded in 3 s later). The stick turns 4 degrees a frame: "stick R 1 0"
// and "wait 0.7" make 88 degrees.
public class IntroTests
{
	/// <summary>
	/// The first-run steps, then A on the main menu's Start and an 8 s wait; the first two tests
	/// begin level 4 from here.
	/// </summary>
	static readonly string[] Intro = Seq(FirstRun, "press A", "wait 8");
	/// <summary>
	/// Each turn holds the right stick for 0.7 s, about 88 degrees, then lets go; Right followed by
	/// Left brings the player back to the facing he started with.
	/// </summary>
	static readonly string[] Right = { "stick R 1 0", "wait 0.7", "stick R 0 0" }, Left = { "stick R -1 0", "wait 0.7", "stick R 0 0" };

	[Fact]
	public void TheIntroMovieSkipsOnBThenThePlayerWalksPastTheCreditsAndTheSlide()
	{
		string prefs = NewPrefs();
		// The first show comes during the movie, so Plus does not pause; after B skips it, Plus
		// pauses for the second show, resumes, and a 14 s walk passes the credits and the slide
		// before the third pause.
		string output = Run(prefs, Intro, "wait 1", "press Plus", "wait 0.3", "show", "press B", "wait 6", "press Plus", "wait 0.3",
			"show", "press Plus", "wait 0.3", "stick L 0 1", "wait 14", "stick L 0 0", "press Plus", "wait 0.3", "show");
		string[] shows = Shows(output);
		Assert.DoesNotContain("Main Menu/Return", shows[0]);
		Assert.Contains("upper_left: CURRENT GOAL \nGet to Kate's house\n", shows[1]);
		Assert.Contains("lower_center: Hold the ZL button to run\n", shows[1]);
		Assert.Contains("upper_right: Harbor Lane Games \n Proudly Present\n", shows[2]);
		Assert.Contains("lower_left: In Association with \n Quiet Hill Media\n", shows[2]);
		Assert.Contains("CURRENT GOAL \nSearch for clues as to \nKate's disappearance\n", shows[2]);
		Assert.Contains("Achievement unlocked: SLIDE_ACHIEVEMENT_1", output);
		// Saved int entries are tab-separated lines of the form "i", key, value.
		string saved = File.ReadAllText(prefs);
		Assert.Contains("i\t4\t1\n", saved);
		Assert.Contains("i\tSlide\t1\n", saved);
	}

	[Fact]
	public void TheKeyOpensKatesDoorThePageCallsToTheGateAndTheNoteEndsTheIntro()
	{
		string prefs = NewPrefs();
		// Walk to the door and press R (no key), turn right for the key, turn back to unlock, then
		// go on to the page and pause; after that comes an 11 s walk to the note, and two B
		// presses end the intro.
		string output = Run(prefs, Intro, "press B", "wait 1", "stick L 0 1", "wait 12.5", "stick L 0 0", "press R", "wait 0.5", "show",
			Right, "press R", "wait 0.5", "show", Left, "press R", "wait 2.5", "show", "stick L 0 1", "wait 1.5", "stick L 0 0", "press R", "wait 7",
			"press Plus", "wait 0.3", "show", "press Plus", "wait 0.3", "stick L 0 1", "wait 11", "stick L 0 0", "press R", "wait 0.5", "press B",
			"wait 2.5", "press B", "wait 8");
		string[] shows = Shows(output);
		Assert.Contains("lower_center: This door needs a key\n", shows[0]);
		Assert.Contains("lower_center: Picked up a key\n", shows[1]);
		Assert.Contains("lower_center: Unlocked the door\n", shows[2]);
		Assert.Contains("CURRENT GOAL \nInvestigate scream \nbeyond the back gate\n", shows[3]);
		// EndsWith requires level 5 to be the last thing the run prints.
		Assert.EndsWith("level 5 loaded\n", output);
		string saved = File.ReadAllText(prefs);
		Assert.Contains("i\tCharlieEncounters\t1\n", saved);
		Assert.Contains("i\tIntro Note\t1\n", saved);
	}

	[Fact]
	public void TheHubsTvAsksForATapeThenKatesTapeLoadsLevel7()
	{
		string prefs = Save(15, 1);
		// The first R at the TV comes before the tape is held; the tape sits to the left, and the
		// last Right with R plays it.
		string output = Run(prefs, FirstStage, "wait 8", Right, "press R", "wait 0.5", "show", Left, "press R", "wait 0.5", "show", Right,
			"press R", "wait 8");
		string[] shows = Shows(output);
		Assert.Contains("lower_center: The VCR needs a tape to play.\n", shows[0]);
		Assert.Contains("lower_center: Picked up an oddly labelled tape.\n", shows[1]);
		Assert.Matches(@"level 15 loaded\s[\s\S]*level 7 loaded\s*$", output);
		Assert.Contains("i\t7\t1\n", File.ReadAllText(prefs));
	}

	[Fact]
	public void TheMathesonFarmNoteRefusesKatesTapeAndTheTvThenLoadsLevel14()
	{
		string prefs = Save(15, 1);
		string output = Run(prefs, FirstStage, "wait 8", Left, "press R", "wait 0.5", "press B", "wait 1", "show", Right, "press R", "wait 0.5",
			"show", Right, "press R", "wait 8");
		string[] shows = Shows(output);
		Assert.Contains("lower_center: Picked up a tape labelled \"Matheson Farm\"\n", shows[0]);
		Assert.Contains("lower_center: You need to play the tape you picked up first.\n", shows[1]);
		Assert.Matches(@"level 15 loaded\s[\s\S]*level 14 loaded\s", output);
		Assert.Contains("i\tcb_39\t1\n", File.ReadAllText(prefs));
	}

	[Fact]
	public void TheTeddyBearTakesControlAwayAndLoadsLevel13()
	{
		// Turning for 1.43 s, twice Right's 0.7 s, faces the player roughly the other way before
		// R.
		string output = Run(Save(15, 1), FirstStage, "wait 8", "stick R 1 0", "wait 1.43", "stick R 0 0", "press R", "wait 17");
		Assert.Contains("level 15 loaded\nlevel 13 loaded\n", output);
	}

	// The storm cutscene holds the player; then the radio (60 degrees right) and, from the special window (32 left), the
	// door and windows 60 degrees apart; the last shut, the player goes back to the hub through Kate's room ahead.
	[Fact]
	public void AfterKatesStormClosingTheHouseSendsThePlayerToHerRoomAndBackToTheHub()
	{
		// 0.47 s is about 60 degrees at the stick's rate, the spacing between door and windows;
		// each turn shuts one of them and waits 2.5 s.
		string[] turn = { "stick R 1 0", "wait 0.47", "stick R 0 0", "press R", "wait 2.5" };
		string prefs = Save(7, 1);
		string output = Run(prefs, FirstStage, "wait 5", "press Plus", "wait 0.3", "show", "wait 7", "show", "stick R 1 0", "wait 0.47", "stick R 0 0",
			Repeat(7, "press R"), "stick R -1 0", "wait 0.73", "stick R 0 0", "press R", "wait 2.5", turn, turn, turn, turn,
			turn, "wait 4", "show", "stick R 1 0", "wait 0.73", "stick R 0 0", "stick L 0 1", "wait 2", "stick L 0 0", "wait 16", "show");
		string[] shows = Shows(output);
		Assert.DoesNotContain("Main Menu/Return", shows[0]);
		Assert.Contains("upper_center: Secure the house by closing\nall open windows and doors.\n", shows[1]);
		Assert.Contains("Achievement unlocked: RADIO_ACHIEVEMENT_1", output);
		Assert.Contains("upper_center: Hide in your room\n", shows[2]);
		Assert.Matches(@"level 15 loaded\s+level 15\s", output);
		Assert.DoesNotContain("KateItems/VHS Tape", shows[3]);
		Assert.Contains("i\t15\t1\n", File.ReadAllText(prefs));
	}

	// The hub's flags last through its levels (Charlie's too) and bring the player back at the finished level's point.
	[Fact]
	public void BackInTheHubThePlayerStartsAtTheFinishedLevelsPointWithoutItsItems()
	{
		// The flags are set before level 13 loads to show they outlast it; loading the hub clears
		// charlieLevelCompleted, and level 4 clears the other two.
		FlashbackManager.kateLevelCompleted = FlashbackManager.homesteadLevelCompleted = FlashbackManager.charlieLevelCompleted = true;
		World.Load(13, 60);
		World.Load(15, 60);
		Transform point = GameObject.Find("KateHomesteadLevelCompletePoint").transform;
		Assert.Equal(point.position.z, Game.player.transform.position.z, 3);
		Assert.Equal(point.eulerAngles.y, Game.player.transform.eulerAngles.y, 3);
		Assert.Null(GameObject.Find("KateItems"));
		Assert.Null(GameObject.Find("cb_39"));
		Assert.Null(GameObject.Find("ExploreMusic"));
		Assert.False(GameObject.Find("teddybroken").GetComponent<interaction_player_bear>().bHighlightable);
		Assert.False(FlashbackManager.charlieLevelCompleted);
		World.Load(4, 60);
		Assert.False(FlashbackManager.kateLevelCompleted || FlashbackManager.homesteadLevelCompleted);
	}
}
