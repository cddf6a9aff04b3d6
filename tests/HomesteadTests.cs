using System.Globalization;
using UnityEngine;
using Xunit;
using static PlayerRun;

// The homestead (14) and Charlie (13), each reached from the stage menu with only its key saved ("wait 8" after the tile ends
// 4.5 s after the load); the homestead's controls come on about 6 s after the load ("wait 11"). From the homestead's start
// (facing +z) the generator, canister, key and padlock stand 3 m ahead, 3 m apart from left to right (a 3 m strafe is
// "wait 0.825"); the field lies ahead, the church and house left.
public class HomesteadTests
{
	/// <summary>
	/// 0.275 s a metre, e.g. 3 m is "wait 0.825". InvariantCulture keeps a '.' as the decimal point
	/// in the command in any culture.
	/// </summary>
	static string[] Strafe(int metres)
	{
		return new[] { "stick L " + System.Math.Sign(metres) + " 0", "wait " + (System.Math.Abs(metres) * 0.275f).ToString(CultureInfo.InvariantCulture), "stick L 0 0" };
	}

	/// <summary>
	/// Plus pauses, the show captures the goal on the pause page, and Plus resumes.
	/// </summary>
	static readonly string[] Goal = { "press Plus", "wait 0.5", "show", "press Plus", "wait 0.5" };

	[Fact]
	public void TheIntroHoldsPauseBehindItsFadeThenTheGoalIsTheFarm()
	{
		// The first Plus falls inside the intro's fade and opens nothing. Two seconds later it
		// pauses.
		string[] shows = Shows(Run(Save(14, 1), FirstStage, "wait 8", "press Plus", "wait 0.5", "show", "wait 2", Goal));
		Assert.DoesNotContain("Main Menu/Return", shows[0]);
		Assert.Contains("Main Menu/Return", shows[1]);
		Assert.Contains("CURRENT GOAL \nExplore the farm for clues", shows[1]);
	}

	[Fact]
	public void TheSiloGeneratorWantsTheGasCanisterThenOpensTheSiloDoor()
	{
		// The start faces the canister, so 3 m left is the generator. Every "press R" acts on
		// whatever stands ahead at that point.
		string[] shows = Shows(Run(Save(14, 1), FirstStage, "wait 11", Strafe(-3), "press R", "wait 0.5", Goal, Strafe(3), "press R", "wait 0.5", "show",
			Strafe(-3), "press R", "wait 0.5", "show"));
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
		// From the canister, 6 m right is the padlock and 3 m left of that is the key.
		string[] shows = Shows(Run(Save(14, 1), FirstStage, "wait 11", Strafe(6), "press R", "wait 0.5", Goal, Strafe(-3), "press R", "wait 0.5", "show",
			Strafe(3), "press R", "wait 0.5", Goal));
		Assert.Contains("lower_center: The gate appears to be locked.", shows[0]);
		Assert.Contains("CURRENT GOAL \nFind a way through the church \ngate", shows[0]);
		Assert.Contains("lower_center: Picked up a gate key", shows[1]);
		Assert.Contains("CURRENT GOAL \nExplore the farm for clues", shows[2]);
	}

	[Fact]
	public void FieldCharlieRestsThenDashesAtThePlayerAndTheRetryStartsAtCheckpointOne()
	{
		// Forward for 3.6 s into the field. Charlie has not struck 2 s later but has by the second
		// show. A then retries.
		string output = Run(Save(14, 1), FirstStage, "wait 11", "press R", "wait 0.5", "stick L 0 1", "wait 3.6", "stick L 0 0", "wait 2", "show",
			"wait 12", "show", "press A", "wait 10", Goal);
		string[] shows = Shows(output);
		Assert.DoesNotContain("YouLose/RetryMenu/Retry", shows[0]);
		Assert.Contains("YouLose/RetryMenu/Retry", shows[1]);
		Assert.Contains("CURRENT GOAL \nFind gas for the silo generator", shows[2]);
		// "level 14" is printed again after the reload, so Retry reloaded this same level.
		Assert.Matches(@"level 14\s[\s\S]*level 14 loaded\s+level 14\s", output);
	}

	[Fact]
	public void TheChurchLocksCharlieInThenHisHouseChaseCatchesAndTheRetryStartsAtCheckpointThree()
	{
		string[] shows = Shows(Run(Save(14, 1), FirstStage, "wait 11", "stick L -1 0", "wait 3", "show", "wait 3.3", "stick L 0 0", "wait 10", "show",
			"press A", "wait 10", "show"));
		Assert.Contains("HouseChaseTrigger\n", shows[0]);
		Assert.Contains("YouLose/RetryMenu/Retry", shows[1]);
		Assert.Contains("HouseChaseTrigger\n", shows[2]);
		// A retry at checkpoint three skips these earlier triggers, and the house chase is set up
		// again.
		foreach (string trigger in new[] { "CloseChurchDoorExit", "Enter House", "Enter Attic" })
			Assert.DoesNotContain(trigger + "\n", shows[2]);
	}

	[Fact]
	public void RunningFromTheHouseChaseIntoTheEndingLoadsTheHub()
	{
		string output = Run(Save(14, 1), FirstStage, "wait 11", "stick L -1 0", "wait 6.3", "stick L 0 0", "wait 5", "hold ZL", "stick L -1 0",
			"wait 1.2", "stick L 0 0", "release ZL", "wait 16");
		Assert.Matches(@"level 14 loaded\s+level 15 loaded\s*$", output);
	}

	[Fact]
	public void CharliesTentaclesCloseInAndTheirFourthContactEndsTheLevelIntoTheHub()
	{
		string output = Run(Save(13, 1), FirstStage, "wait 8", Goal, "stick L 0 1", "wait 2.3", "stick L 0 0", "wait 40");
		Assert.Contains("CURRENT GOAL \nExplore the world!", output);
		Assert.Matches(@"level 13 loaded\s+level 13\s[\s\S]*level 15 loaded\s*$", output);
	}

	// HomsteadIntro.cs:54 compared the music's last Lerp value with 0.35f, so its duck never ended before the voice-over.
	[Fact]
	public void TheIntroDucksTheMusicThenPlaysTheVoiceOver()
	{
		World.Load(14, 20);
		bool spoke = false;
		// At most 15 s at 30 frames a second, stopping as soon as the voice-over plays.
		for (int i = 0; i < 30 * 15 && !spoke; i++)
		{
			World.Frames(1);
			spoke = Game.audioEngine.crintro.isPlaying();
		}
		Assert.True(spoke);
	}

	[Fact]
	public void ThePadlockTakesTheKeyAndSwingsTheGatesNinetyDegreesEachWay()
	{
		World.Load(14, 20);
		interaction_player_padlock padlock = Object.FindObjectOfType<interaction_player_padlock>();
		padlock.PlayerClicked();
		// Without the key, the click leaves the gates closed for 7 s.
		World.Frames(30 * 7);
		Assert.Equal(0f, padlock.rightGateToOpen.transform.eulerAngles.y);
		inventory_player_manager.AddItem("Key");
		padlock.PlayerClicked();
		Assert.False(inventory_player_manager.HasItem("Key"));
		// The key is taken at the click, and 6 s plus 5 frames lets the swing finish. The two
		// gates turn opposite ways to 90 and 270 degrees.
		World.Frames(30 * 6 + 5);
		Assert.Equal(90f, padlock.rightGateToOpen.transform.eulerAngles.y, 1);
		Assert.Equal(270f, padlock.leftGateToOpen.transform.eulerAngles.y, 1);
	}

	// Charlie rests at least 3 s after he begins; meanwhile only a player within 5 m of him is attacked (checkpoint 1).
	[Fact]
	public void FieldCharlieAttacksOnlyWithinFiveMetres()
	{
		World.Load(14, 20);
		CharlieFieldAI charlie = Object.FindObjectOfType<CharlieFieldAI>();
		// 5.1 m and then 4.9 m fall just either side of the 5 m limit.
		Game.player.transform.position = charlie.transform.position + Vector3.back * 5.1f;
		charlie.Begin();
		World.Frames(30);
		Assert.False(Game.view.lost);
		Game.player.transform.position = charlie.transform.position + Vector3.back * 4.9f;
		World.Frames(30);
		Assert.True(Game.view.lost);
		Assert.Equal(1, GameManager.retry);
		// retry is static, so it is cleared here so that later loads don't start at checkpoint 1.
		GameManager.retry = 0;
	}

	// The house Charlie's catch draws his scary images over the view, a single one too, and the game is lost.
	[Fact]
	public void HouseCharliesCatchWithASingleScaryImageLosesTheGame()
	{
		World.Load(14, 20);
		CharlieChase charlie = Object.FindObjectOfType<CharlieChase>();
		charlie.ScaryImages = new Texture[] { new Texture2D(2, 2) };
		charlie.StartCoroutine(charlie.Encounter());
		World.Frames(30);
		Assert.True(Game.view.lost);
	}

	// The crawling Charlie, put at his attack point, turns to face the player.
	[Fact]
	public void TheCrawlingCharlieTracksThePlayerFacingHim()
	{
		World.Load(13, 20);
		GameObject crawler = new GameObject("Charlie Crawler");
		new GameObject("charlie", typeof(Animator)).transform.parent = crawler.transform;
		// The attack point is 6 m across and 8 m ahead, which puts it 10 m from the player.
		new GameObject("CharlieAttackFromHere").transform.position = Game.player.transform.position + new Vector3(6f, 0f, 8f);
		CharliePathing pathing = crawler.AddComponent<CharliePathing>();
		pathing.TrackPlayer();
		Assert.Equal(0f, Vector3.Angle(crawler.transform.forward, Game.player.transform.position - crawler.transform.position), 1);
	}

	// Each tentacle touching the player counts once; the fourth starts the ending: the hub's flag, then level 15.
	[Fact]
	public void TheFourthTentacleTouchingThePlayerEndsTheCharlieLevel()
	{
		World.Load(13, 20);
		Object.FindObjectOfType<InitializeTentacles>().Tentacles.SetActive(true);
		TentacleGotchaCharlie[] tentacles = Object.FindObjectsOfType<TentacleGotchaCharlie>();
		// Three contacts are counted but don't yet end the level.
		for (int i = 0; i < 3; i++)
			tentacles[i].transform.position = Game.player.transform.position;
		World.Frames(30);
		Assert.Equal(3, Game.view.entangled);
		tentacles[3].transform.position = Game.player.transform.position;
		// Up to 20 s for the ending to set the hub's flag, then 8 s for the load.
		for (int i = 0; i < 30 * 20 && !FlashbackManager.charlieLevelCompleted; i++)
			World.Frames(1);
		Assert.True(FlashbackManager.charlieLevelCompleted);
		World.Frames(30 * 8);
		Assert.Equal(15, Application.loadedLevel);
	}
}
