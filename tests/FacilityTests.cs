using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static PlayerRun;

// Levels 6 (facility) and 8 (mountains), loaded from the stage menu with their save key set. In 6 the player wakes at
// x 0 facing the elevator button; the generators stand every 4 m to the right; the chaser comes from behind. In 8 the
// way out runs straight ahead: rocks z 4, markers z 8-16, trees z 20, building z 30, dark room z 34, notebooks z 38
// (x 0, 3), Kate z 48.
public class FacilityTests : System.IDisposable
{
	/// <summary>
	/// Set only by Level, so Dispose resets the shared difficulty only for a test that booted the
	/// world in this process.
	/// </summary>
	bool inWorld;

	/// <summary>
	/// A walk right to the next generator, 4 m along, a short stop, then R to switch it on.
	/// </summary>
	static readonly string[] Generator = { "stick L 1 0", "wait 1.1", "stick L 0 0", "wait 0.2", "press R" };
	/// <summary>
	/// Opens the pause menu, prints it with its current goal, and closes it again.
	/// </summary>
	static readonly string[] Pause = { "wait 1", "press Plus", "wait 0.5", "show", "press Plus", "wait 0.5" };
	// Four generators on, then the torch at the chaser as it comes.
	static readonly string[] Chased = Seq(Repeat(4, Generator), "stick R 1 0", "wait 1.47", "stick R 0 0", "press Y", "wait 22");
	// 75 s of looking round, a turn every 5 s, for the chaser to come back to the torch.
	static readonly string[] LookRound = Repeat(15, "stick R 1 0", "wait 0.3", "stick R 0 0", "wait 4.7");

	[Fact]
	public void AfterTheWakeUpEachGeneratorCountsAndAllEightPowerTheElevatorOut()
	{
		// Ten seconds of waking, then R at the elevator button twice: once still waking, once with
		// control. Then one generator, the goal, seven more, the goal, and a walk back left with
		// ZL held to ride the elevator out.
		string output = Run(Save(6, 1), FirstStage, "wait 10", "press R", "wait 0.5", "show", "wait 7", "press R", "wait 0.5", "show", Generator,
			Pause, Repeat(7, Generator), Pause, "hold ZL", "stick L -1 0", "wait 4.5", "stick L 0 0", "release ZL", "wait 0.5", "press R", "wait 12",
			"stick L 0 1", "wait 2", "stick L 0 0", "wait 8");
		string[] shows = Shows(output);
		Assert.DoesNotContain("unpowered", shows[0]);	// no control while waking up
		Assert.Contains("GUITextCam/lower_center: The elevator is unpowered.", shows[1]);
		// Difficulty 0, the default, spawns ten generators.
		Assert.Equal(10, Regex.Matches(shows[1], "^Generator\\(Clone\\)$", RegexOptions.Multiline).Count);
		// One of the eight the elevator needs is on, so seven are left.
		Assert.Contains("CURRENT GOAL \nActivate 7 generators to \npower", shows[2]);
		Assert.Contains("CURRENT GOAL \nEscape using the elevator", shows[3]);
		Assert.Contains("level 15 loaded", output);
	}

	[Fact]
	public void TheFlashlightStunsTheChaserItsPounceKillsAtLastAndRetryStartsAtTheCheckpoint()
	{
		// The debug key lets the console's SavePlayerPosition write the player's position into
		// this prefs file.
		string prefs = Save(6, 1, "debug", 1);
		// The first chase is survived, and the second, after Y turns the torch off, ends in a
		// kill. Two more rounds after the retry bring the kills to three, and each press A at the
		// end retries.
		string output = Run(prefs, FirstStage, "wait 17", Chased, "show", "console SavePlayerPosition", "press Y", LookRound, "show",
			"stick L 0 1", "wait 1", "stick L 0 0", "console SavePlayerPosition",
			"press Down", "wait 0.1", "press A", "wait 8", Pause,	// the stick also took the menu up to Quit
			Repeat(2, Seq("wait 7", Chased, "press Y", LookRound, "press A")));
		string[] shows = Shows(output);
		Assert.Contains("lower_center: Hold the ZR button to focus your flashlight and blind your foe", shows[0]);
		Assert.DoesNotContain("RetryMenu", shows[0]);
		Assert.Contains("YouLose/RetryMenu/Retry", shows[1]);
		Assert.Contains("CURRENT GOAL \nExplore the area", shows[2]);
		string saved = File.ReadAllText(prefs);
		Assert.Contains("f\tDEBUG_Z\t0\n", saved);	// the stick moves no one behind the retry menu
		Assert.Matches(@"(level 6 loaded[\s\S]*){3}Achievement unlocked: YOUTRIED_ACHIEVEMENT_1", output);	// a kill is one death: the third unlocks it
		Assert.Contains("i\tGotYouTriedAchievement\t1\n", saved);
	}

	[Fact]
	public void TheMountainsFireEscapeTheNotebooksAndTheEndingThenTheCreditsAndTheMenu()
	{
		string prefs = Save(8, 1);
		string output = Run(prefs, FirstStage, "wait 8", "stick L 0 1", "wait 2.5", "stick L 0 0", "press Y", "wait 0.5", "show", "press Plus", "wait 0.5",
			"show", "press Plus", "stick L 0 1", "wait 7.5", "stick L 0 0", "wait 3", "press Y", "wait 0.5", "show",
			"press R", "wait 0.5", "press B", "wait 1", "stick L 1 0", "wait 0.8", "stick L 0 0", "wait 0.3", "press R", "wait 0.5",
			"press B", "wait 1", "show", "stick L -1 0", "wait 0.8", "stick L 0 0", "stick L 0 1", "wait 3.7", "stick L 0 0", "wait 40");
		string[] shows = Shows(output);
		Assert.Contains("\nBarricade\n", shows[0]);
		Assert.DoesNotContain("\nTV\n", shows[0]);
		Assert.Single(Regex.Matches(shows[0], @"^Maze/Choke \d$", RegexOptions.Multiline));	// the other closes this path
		Assert.Contains("lower_center: Your flashlight won't do you any good here", shows[0]);
		Assert.Contains("CURRENT GOAL \nFind a way out of the forest fire", shows[1]);
		Assert.Contains("lower_center: Your flashlight is dead", shows[2]);
		Assert.DoesNotContain("\nKate\n", shows[2]);
		Assert.Contains("\nKate\n", shows[3]);
		Assert.DoesNotContain("Stair Collision", shows[3]);
		Assert.Matches(@"Achievement unlocked: FIREPROOF_ACHIEVEMENT_1[\s\S]*level 9 loaded[\s\S]*level 3 loaded", output);
		Assert.Contains("moving forward", output);
		string saved = File.ReadAllText(prefs);
		// The notebook, the ending and the achievement each leave an int key of 1 in the prefs
		// file.
		foreach (string key in new[] { "BurntNotebook", "CRFinal", "FIREPROOF_ACHIEVEMENT_1" })
			Assert.Contains("i\t" + key + "\t1\n", saved);
		// Only the stored time's first digit is checked: it must be nonzero.
		Assert.Matches(@"i\tMountainsTimeEasy\t[1-9]", saved);
	}

	[Fact]
	public void TheFallenTreesBurnUntilTheRetryWhichStartsAtTheFireCheckpoint()
	{
		string prefs = Save(8, 1);
		string[] shows = Shows(Run(prefs, FirstStage, "wait 8", "stick L 0 1", "wait 6.3", "stick L 0 0", "stick L 0 -1", "wait 0.6", "stick L 0 0",
			"wait 2", "press Plus", "wait 12", "show", "press A", "wait 8", Pause));
		Assert.Contains("YouLose/RetryMenu/Retry", shows[0]);
		Assert.DoesNotContain("Tree Collapse", shows[0]);	// the fire that took the last of the player's sanity goes out
		Assert.Contains("\nStorage Building\n", shows[0]);
		Assert.DoesNotContain("\nStorage Building\n", shows[1]);
		Assert.Contains("CURRENT GOAL \nFind a way out of the forest fire", shows[1]);
		Assert.Contains("i\tFailedPauseEasy\t1\n", File.ReadAllText(prefs));
	}

	// The rules, on the game's classes in this process (left on the default difficulty for the other tests).
	void Level(int level, int difficulty)
	{
		World.Boot();
		inWorld = true;
		SaveManager.SetInt("Difficulty", difficulty);
		// This value is static, so it is cleared here. Otherwise a retry left by an earlier test
		// would carry into this load.
		GameManager.retry = 0;
		Application.LoadLevel(level);
		// These frames let the level's start-up run before the test reads it.
		World.Frames(10);
	}

	public void Dispose()
	{
		// Only a test that called Level changed the difficulty. Others leave the shared prefs
		// untouched.
		if (inWorld)
			SaveManager.SetInt("Difficulty", 0);
	}

	static string LowerCenter()
	{
		return GameObject.Find("GUITextCam/lower_center").GetComponent<TextMesh>().text;
	}

	[Fact]
	public void EasySpawnsTwoGeneratorsMoreAndHardcoreOneGasCanisterAGenerator()
	{
		// Difficulty 0 gives ten generators and 1 gives eight. On 2 (hardcore) there are eight,
		// plus one canister for each.
		foreach ((int difficulty, int generators, int canisters) in new[] { (0, 10, 0), (1, 8, 0), (2, 8, 8) })
		{
			Level(6, difficulty);
			// Loading the level sets its save key to 1.
			Assert.Equal(1, SaveManager.GetInt("6"));
			// This is filtered by name because the level holds other switches that are not
			// generators.
			Assert.Equal(generators, Object.FindObjectsOfType<interaction_player_switch>().Count(s => s.name == "Generator(Clone)"));
			Assert.Equal(canisters, Object.FindObjectsOfType<interaction_player_canister>().Length);
		}
	}

	[Fact]
	public void OnHardcoreAGeneratorStartsOnlyWithAGasCanisterWhichItUsesUp()
	{
		Level(6, 2);
		interaction_player_switch generator = GameObject.Find("Generator(Clone)").GetComponent<interaction_player_switch>();
		generator.PlayerClicked();
		Assert.Equal("You must first pickup a gas canister", LowerCenter());
		// A refused start does not count toward the eight.
		Assert.Equal(0, Game.view.progress);
		GameObject.Find("GasCanister").GetComponent<interaction_player_canister>().PlayerClicked();
		Assert.Equal(1, inventory_player_manager.HasHowMany("Gas Canister"));
		generator.PlayerClicked();
		Assert.Equal("Gas canister removed from your inventory", LowerCenter());
		Assert.Equal(1, Game.view.progress);
		Assert.Equal(0, inventory_player_manager.HasHowMany("Gas Canister"));
		World.Frames(90);	// the first shuts the closing door, lights the console and opens the sliding doors
		Assert.Equal(90f, GameObject.Find("Facility/Closing Door").transform.localEulerAngles.y, 3);
		Assert.True(generator.consolelight.enabled);
		Assert.Equal(-6.5f, GameObject.Find("Facility/Sliding Door").transform.localPosition.x, 3);
	}

	// The light manager (on since the generators spawned) fades a light taken beyond its reach of 50 m out once, steadily, in a second.
	[Fact]
	public void TheLightManagerFadesALightOutOfReachOutSteadily()
	{
		Level(6, 1);
		Light lamp = GameObject.Find("ElevatorLights/Elevator Light").light;
		// This puts it 60 m from the player, 10 m past the manager's reach.
		lamp.transform.position = Game.player.transform.position + new Vector3(0f, 0f, 60f);
		float intensity = lamp.intensity;
		for (int i = 0; i < 45; i++)
		{
			World.Frames(1);
			// Checked every frame, so a fade that dips and climbs back fails, not just one that
			// ends lit.
			Assert.True(lamp.intensity <= intensity, "rose to " + lamp.intensity + " after " + i + " frames");
			intensity = lamp.intensity;
		}
		Assert.Equal(0f, intensity);
	}

	[Fact]
	public void TheElevatorStartsOnceOnlyAndOnlyWithEveryGeneratorOn()
	{
		Level(6, 1);
		ElevatorScript elevator = GameObject.Find("Elevator").GetComponent<ElevatorScript>();
		// One short of the eight needed.
		Game.view.progress = 7;
		Assert.False(elevator.StartElevator());
		Assert.Equal("The elevator is unpowered.", LowerCenter());
		Game.view.progress = 8;
		Assert.True(elevator.StartElevator());
		// Once the elevator is running, a second start is refused.
		Assert.False(elevator.StartElevator());
	}

	// The chaser's punch and catch play their own sounds; two generators switched on a moment apart and the elevator's start go
	// on to their loop (a placeholder clip lasts 1 s), where each was started.
	[Fact]
	public void ThePunchAndCatchPlayTheirOwnSoundsAndEachStartedHumGoesOnToItsLoop()
	{
		Level(6, 1);
		GameObject punch = new GameObject("Punch Sound"), caught = new GameObject("Caught Sound");
		Game.audioEngine.chaserpunch.Play(1f, punch);
		Game.audioEngine.chasercaught.Play(1f, caught);
		Assert.Equal("Punch", punch.audio.clip.name);
		Assert.Equal("Caught", caught.audio.clip.name);
		GameObject first = new GameObject("Generator A"), second = new GameObject("Generator B"), lift = new GameObject("Lift");
		Game.audioEngine.generator.Play(1f, first);
		// The second generator starts a moment later, so the two hums reach their loops at
		// different times.
		World.Frames(10);
		Game.audioEngine.generator.Play(1f, second);
		Game.audioEngine.elevator.Play(1f, lift);
		World.Frames(45);
		foreach ((GameObject at, string loop) in new[] { (first, "generator_loop"), (second, "generator_loop"), (lift, "elevator_loop") })
			Assert.Contains(at.GetComponents<AudioSource>(), s => s.isPlaying && s.clip.name == loop);
	}

	[Fact]
	public void TheChaserSetsOffAgainWhenEnabledAgainAndReachesASnappedPathOnce()
	{
		Level(6, 1);
		ChaserV2 chaser = Game.chaserv2;
		GenericNavmeshAgentController nav = chaser.GetComponent<GenericNavmeshAgentController>();
		chaser.isEnabled(true);
		World.Frames(75);	// it breathes for 2 s, then sets off
		// This stops it mid-path, so the next enable must set it off on its own.
		nav.Stop();
		chaser.isEnabled(false);
		Vector3 at = chaser.transform.position;
		chaser.isEnabled(true);
		World.Frames(75);
		Assert.NotEqual(at, chaser.transform.position);

		chaser.isEnabled(false);
		int reached = 0;
		nav._PathReached += () => reached++;
		Vector3 to = chaser.transform.position + new Vector3(0f, 0f, 5f);
		// With true, the agent is put on the point at once, even with the chaser disabled.
		// PathReached must fire once, not on every later frame.
		nav.SetDestination(to, true);
		World.Frames(1);
		Assert.Equal(to, chaser.transform.position);
		Assert.Equal(1, reached);
	}

	[Fact]
	public void FireBurnsItsDamageEachFixedStepAndFourTimesThatOnHardcore()
	{
		// On difficulty 1 a step burns 0.5, on hardcore 2. Over the 50 steps of a second, that is
		// 25 and 100 of sanity.
		foreach ((int difficulty, float damage) in new[] { (1, 0.5f), (2, 2f) })
		{
			Level(8, difficulty);
			Assert.Equal(1, SaveManager.GetInt("8"));
			// This puts the player 0.3 m from the fire volume's centre, inside it.
			Game.player.transform.position = GameObject.Find("FireVolumeLarge").transform.position + new Vector3(0f, 0f, 0.3f);
			// The first frame takes the player into the fire, so the sanity read after it is the
			// baseline.
			World.Frames(1);
			float sanity = Game.view.Sanity;
			World.Frames(30);
			// Standing in the fire for a second counts as one burn, not one per step.
			Assert.Equal(1, GameManager.timesBurned);
			Assert.InRange(sanity - Game.view.Sanity, 49 * damage, 51 * damage);	// a second: 50 fixed steps
		}
	}
}
