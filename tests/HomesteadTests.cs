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
	public void FieldCharlieRestsThenDashesAtThePlayerAndTheRetryStartsAtCheckpointOneWithTheCanister()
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
		Assert.DoesNotContain("HouseCharlie\n", shows[0]);
		Assert.Contains("YouLose/RetryMenu/Retry", shows[1]);
		Assert.Contains("HouseChaseTrigger\n", shows[2]);
		foreach (string trigger in new[] { "CloseChurchDoorExit", "Enter House", "Enter Attic" })
			Assert.DoesNotContain(trigger + "\n", shows[2]);
	}

	[Fact]
	public void RunningFromTheHouseChaseIntoTheEndingLoadsTheHub()
	{
		string output = Play(14, "wait 3", "stick L -1 0", "wait 6.3", "stick L 0 0", "wait 6.5", "hold ZL", "stick L -1 0", "wait 1.2", "stick L 0 0",
			"release ZL", "wait 16");
		Assert.Matches(@"level 14 loaded\s+level 15 loaded\s*$", output);
	}

	[Fact]
	public void CharliesTentaclesCloseInAndTheirFourthContactEndsTheLevelIntoTheHub()
	{
		string output = Play(13, "stick L 0 1", "wait 2.3", "stick L 0 0", "wait 40");
		Assert.Matches(@"level 13 loaded\s+level 15 loaded\s*$", output);
	}
}
