using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The homestead (14) and Charlie (13), each reached from the stage menu with only its key saved; the homestead's controls
// come on about 6 s after the load. From the homestead's start (facing +z) the generator, canister, key and padlock stand
// 3 m ahead, 3 m apart from left to right (a 3 m strafe is "wait 0.825"); the field lies ahead, the church and house left.
public class HomesteadTests
{
	static readonly string[] Stage = { "wait 1", "press A", "wait 8", "press A", "wait 16", "press Down", "wait 0.3", "press A", "wait 1", "press A", "wait 8" };

	// The level's first stage tile taken; the commands start 4.5 s after the load (add "wait 3" for the homestead's controls).
	static string Play(int level, params string[] commands)
	{
		string prefs = PlayerRun.NewPrefs();
		File.WriteAllText(prefs, "i\tFirstPlay\t0\ni\t" + level + "\t1\n");
		return PlayerRun.Run(prefs, Stage.Concat(commands).ToArray());
	}

	static string[] Shows(string output)
	{
		return Regex.Split(output, @"^level \d+$", RegexOptions.Multiline).Skip(1).ToArray();
	}

	static string[] Strafe(int metres)
	{
		return new[] { "stick L " + System.Math.Sign(metres) + " 0", "wait " + (System.Math.Abs(metres) * 0.275f).ToString(CultureInfo.InvariantCulture), "stick L 0 0" };
	}

	static readonly string[] Goal = { "press Plus", "wait 0.5", "show", "press Plus", "wait 0.5" };

	[Fact]
	public void TheIntroHoldsPauseBehindItsFadeThenTheGoalIsTheFarm()
	{
		string[] shows = Shows(Play(14, new[] { "press Plus", "wait 0.5", "show", "wait 2" }.Concat(Goal).ToArray()));
		Assert.DoesNotContain("Main Menu/Return", shows[0]);
		Assert.Contains("Main Menu/Return", shows[1]);
		Assert.Contains("CURRENT GOAL \nExplore the farm for clues", shows[1]);
	}

	[Fact]
	public void TheSiloGeneratorWantsTheGasCanisterThenOpensTheSiloDoor()
	{
		string[] shows = Shows(Play(14, new[] { "wait 3" }.Concat(Strafe(-3)).Concat(new[] { "press R", "wait 0.5" }).Concat(Goal).Concat(Strafe(3))
			.Concat(new[] { "press R", "wait 0.5", "show" }).Concat(Strafe(-3)).Concat(new[] { "press R", "wait 0.5", "show" }).ToArray()));
		Assert.Contains("lower_center: The generator is out of fuel.", shows[0]);
		Assert.Contains("CURRENT GOAL \nFind gas for the silo generator", shows[0]);
		Assert.Contains("lower_center: Gas canister added to inventory", shows[1]);
		Assert.DoesNotContain("Gas Canister\n", shows[1]);
		Assert.Contains("SiloDoor\n", shows[1]);
		Assert.DoesNotContain("SiloDoor\n", shows[2]);
	}

	[Fact]
	public void ThePadlockHoldsTheGateUntilTheGateKeyIsPickedUp()
	{
		string[] shows = Shows(Play(14, new[] { "wait 3" }.Concat(Strafe(6)).Concat(new[] { "press R", "wait 0.5" }).Concat(Goal).Concat(Strafe(-3))
			.Concat(new[] { "press R", "wait 0.5", "show" }).Concat(Strafe(3)).Concat(new[] { "press R", "wait 0.5" }).Concat(Goal).ToArray()));
		Assert.Contains("lower_center: The gate appears to be locked.", shows[0]);
		Assert.Contains("CURRENT GOAL \nFind a way through the church \ngate", shows[0]);
		Assert.Contains("lower_center: Picked up a gate key", shows[1]);
		Assert.Contains("CURRENT GOAL \nExplore the farm for clues", shows[2]);
	}

	[Fact]
	public void FieldCharlieRestsThenDashesAtThePlayerAndTheRetryStartsAtCheckpointOne()
	{
		string output = Play(14, new[] { "wait 3", "press R", "wait 0.5", "stick L 0 1", "wait 3.6", "stick L 0 0", "wait 2", "show", "wait 12", "show",
			"press A", "wait 10" }.Concat(Goal).ToArray());
		string[] shows = Shows(output);
		Assert.DoesNotContain("YouLose/RetryMenu/Retry", shows[0]);
		Assert.Contains("YouLose/RetryMenu/Retry", shows[1]);
		Assert.Contains("CURRENT GOAL \nFind gas for the silo generator", shows[2]);
		Assert.Matches(@"level 14\s[\s\S]*level 14 loaded\s+level 14\s", output);
	}

	[Fact]
	public void TheChurchLocksCharlieInThenHisHouseChaseCatchesAndTheRetryStartsAtCheckpointThree()
	{
		string[] shows = Shows(Play(14, "wait 3", "stick L -1 0", "wait 3", "show", "wait 3.3", "stick L 0 0", "wait 10", "show", "press A", "wait 10", "show"));
		Assert.Contains("HouseChaseTrigger\n", shows[0]);
		Assert.Contains("YouLose/RetryMenu/Retry", shows[1]);
		Assert.Contains("HouseChaseTrigger\n", shows[2]);
		foreach (string trigger in new[] { "CloseChurchDoorExit", "Enter House", "Enter Attic" })
			Assert.DoesNotContain(trigger + "\n", shows[2]);
	}

	[Fact]
	public void RunningFromTheHouseChaseIntoTheEndingLoadsTheHub()
	{
		string output = Play(14, "wait 3", "stick L -1 0", "wait 6.3", "stick L 0 0", "wait 5", "hold ZL", "stick L -1 0", "wait 1.2", "stick L 0 0",
			"release ZL", "wait 16");
		Assert.Matches(@"level 14 loaded\s+level 15 loaded\s*$", output);
	}

	[Fact]
	public void CharliesTentaclesCloseInAndTheirFourthContactEndsTheLevelIntoTheHub()
	{
		string output = Play(13, Goal.Concat(new[] { "stick L 0 1", "wait 2.3", "stick L 0 0", "wait 40" }).ToArray());
		Assert.Contains("CURRENT GOAL \nExplore the world!", output);
		Assert.Matches(@"level 13 loaded\s+level 13\s[\s\S]*level 15 loaded\s*$", output);
	}

	// The rules, in the tests' own world: a level loaded behind a one-frame fade.
	static void Load(int level)
	{
		World.Boot();
		GameManager.retry = 0;
		Object.FindObjectOfType<LoadingScreen>().Load(level, LoadingScreen.loadScreens.BLACK, false, 1f);
		World.Frames(20);
	}

	// HomsteadIntro.cs:54 compared the music's last Lerp value with 0.35f, so its duck never ended before the voice-over.
	[Fact]
	public void TheIntroDucksTheMusicThenPlaysTheVoiceOver()
	{
		Load(14);
		bool spoke = false;
		for (int i = 0; i < 30 * 15 && !spoke; i++)
		{
			World.Frames(1);
			spoke = Game.audioEngine.crintro.isPlaying();
		}
		Assert.True(spoke);
	}

	[Fact]
	public void TheSiloGeneratorStartsOnceAndOnlyWithTheGasCanister()
	{
		Load(14);
		interaction_player_homesteadgenerator generator = Object.FindObjectOfType<interaction_player_homesteadgenerator>();
		generator.PlayerClicked();
		World.Frames(1);
		Assert.NotNull(GameObject.Find("SiloDoor"));
		Assert.True(generator.bHighlightable);
		inventory_player_manager.AddItem("Gas Canister");
		generator.PlayerClicked();
		World.Frames(1);
		Assert.Null(GameObject.Find("SiloDoor"));
		Assert.False(generator.bHighlightable);
	}

	[Fact]
	public void ThePadlockTakesTheKeyAndSwingsTheGatesNinetyDegreesEachWay()
	{
		Load(14);
		interaction_player_padlock padlock = Object.FindObjectOfType<interaction_player_padlock>();
		padlock.PlayerClicked();
		World.Frames(30 * 7);
		Assert.Equal(0f, padlock.rightGateToOpen.transform.eulerAngles.y);
		inventory_player_manager.AddItem("Key");
		padlock.PlayerClicked();
		Assert.False(inventory_player_manager.HasItem("Key"));
		World.Frames(30 * 6 + 5);
		Assert.Equal(90f, padlock.rightGateToOpen.transform.eulerAngles.y, 1);
		Assert.Equal(270f, padlock.leftGateToOpen.transform.eulerAngles.y, 1);
	}

	// Charlie rests at least 3 s after he begins; meanwhile only a player within 5 m of him is attacked (checkpoint 1).
	[Fact]
	public void FieldCharlieAttacksOnlyWithinFiveMetres()
	{
		Load(14);
		CharlieFieldAI charlie = Object.FindObjectOfType<CharlieFieldAI>();
		Game.player.transform.position = charlie.transform.position + Vector3.back * 5.1f;
		charlie.Begin();
		World.Frames(30);
		Assert.False(Game.view.lost);
		Game.player.transform.position = charlie.transform.position + Vector3.back * 4.9f;
		World.Frames(30);
		Assert.True(Game.view.lost);
		Assert.Equal(1, GameManager.retry);
		GameManager.retry = 0;
	}

	// Each tentacle touching the player counts once; the fourth starts the ending: the hub's flag, then level 15.
	[Fact]
	public void TheFourthTentacleTouchingThePlayerEndsTheCharlieLevel()
	{
		Load(13);
		Object.FindObjectOfType<InitializeTentacles>().Tentacles.SetActive(true);
		TentacleGotchaCharlie[] tentacles = Object.FindObjectsOfType<TentacleGotchaCharlie>();
		for (int i = 0; i < 3; i++)
			tentacles[i].transform.position = Game.player.transform.position;
		World.Frames(30);
		Assert.Equal(3, Game.view.entangled);
		tentacles[3].transform.position = Game.player.transform.position;
		for (int i = 0; i < 30 * 20 && !FlashbackManager.charlieLevelCompleted; i++)
			World.Frames(1);
		Assert.True(FlashbackManager.charlieLevelCompleted);
		World.Frames(30 * 8);
		Assert.Equal(15, Application.loadedLevel);
	}
}
