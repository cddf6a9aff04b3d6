using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static PlayerRun;

// The forest (5) and Genesis (12), reached from the stage menu's first unlocked stage (each load fades about 8 s); Slender's rules
// in the tests' own world, in the forest's layout: the player on the ground at y 10, the pages of the clearing 2 m ahead.
public class ForestTests
{
	/// <summary>
	/// Both anchors act per line under Multiline, so a line counts only if the pattern matches all
	/// of it, not just part of it.
	/// </summary>
	static int Lines(string show, string pattern)
	{
		return Regex.Matches(show, "^" + pattern + "$", RegexOptions.Multiline).Count;
	}

	[Fact]
	public void EachPageCountsAndAfterTheEighthSlenderTakesThePlayerWhoEscapesToTheFacility()
	{
		// Three shows: on arrival, after one page, and after all eight. The last "wait 30" leaves
		// time for the escape's load.
		string[] shows = Shows(Run(Save(5, 1, "Difficulty", 1), FirstStage, "wait 12", "show", "press R", "wait 1", "show",
			Repeat(7, "press R", "wait 1"), "show", "wait 30"));
		// Every page is its own line under a landmark clone, so eight such lines mean all eight
		// pages spawned.
		Assert.Equal(8, Lines(shows[0], @"Landmark_[LS]_\w+\(Clone\)/Page\d\(Clone\)"));
		Assert.Contains("Landmark_L_InfoCentre(Clone)/", shows[0]);
		Assert.Equal(1, Lines(shows[0], "Gate"));
		Assert.Contains("lower_center: 1 of 8 Pages Collected\n", shows[1]);
		Assert.Equal(2, Lines(shows[1], "Gate"));
		Assert.Matches(@"lower_center: 8 of 8 Pages Collected\n[\s\S]*\nlevel 6 loaded\s*$", shows[2]);
		// The escape loads level 6 once and only once.
		Assert.Single(Regex.Matches(shows[2], "level 6 loaded"));
	}

	// With seven pages he ports 15-42 m away and walks up while unseen; his catch drains the rest of the Sanity.
	[Fact]
	public void SlenderTakesThePlayerBeforeTheLastPageAndRetryPlaysTheForestAgain()
	{
		// Seven pages and then 40 s of standing still, so Slender's catch comes before an eighth.
		string[] shows = Shows(Run(Save(5, 1, "Difficulty", 1), FirstStage, "wait 12", Repeat(7, "press R", "wait 1"), "wait 40", "show",
			"press A", "wait 12", "show"));
		Assert.Contains("lower_center: 7 of 8 Pages Collected\n", shows[0]);
		Assert.Contains("YouLose/RetryMenu/Retry\n", shows[0]);
		Assert.Matches(@"\nlevel 5 loaded\s*$", shows[0]);
		// After Retry the forest is reloaded with all eight pages back in place.
		Assert.DoesNotContain("RetryMenu", shows[1]);
		Assert.Equal(8, Lines(shows[1], @"Landmark_[LS]_\w+\(Clone\)/Page\d\(Clone\)"));
	}

	// The eight "Finish" points lie 61 m apart on the way ahead; running, each R takes the page the player has run into.
	[Fact]
	public void GenesisPagesLieAlongTheWayAndAfterTheEighthSlenderHasPlansForKateThenTheMenu()
	{
		string prefs = Save("CompletedGame", 1, "Difficulty", 2);
		// With ZL held and the stick forward, 33 rounds of "wait 2" give 66 s of running. An R
		// every 2 s takes whichever page the player has reached.
		string[] shows = Shows(Run(prefs, FirstStage, "wait 12", "hold ZL", "stick L 0 1", Repeat(33, "wait 2", "press R"), "show", "wait 13",
			"show", "wait 10"));
		Assert.Matches(@"lower_center: 8 of 8 Pages Collected\n[\s\S]*\nAchievement unlocked: RETRO_ACHIEVEMENT_1\n", shows[0]);
		Assert.Matches(@"lower_center: I have plans for you, Kate.\n[\s\S]*\nlevel 3 loaded\s*$", shows[1]);
		string saved = File.ReadAllText(prefs);
		// A win on Genesis saves its stage number, its name and the achievement, each as an int of
		// 1.
		foreach (string key in new[] { "12", "Genesis", "RETRO_ACHIEVEMENT_1" })
			Assert.Contains("i\t" + key + "\t1\n", saved);
		// Difficulty 2 saves its time under the Hard key, and it must be at least one second.
		Assert.Matches(@"\ni\tGenesisTimeHard\t[1-9]\d*\n", saved);
	}

	// The forest in the tests' own world, its flashlight raised.
	static SlenderMan Forest()
	{
		World.Load(5, 60);
		return Game.slender;
	}

	// Slender's feet d metres ahead of the player (behind for d < 0), on the ground.
	static void Place(SlenderMan slender, float d)
	{
		Vector3 ahead = Game.cam.transform.forward;
		// The forward vector is flattened before it is normalized, so camera pitch never changes
		// d. The feet land one metre below the player's position.
		slender.transform.position = Game.player.transform.position + new Vector3(ahead.x, 0f, ahead.z).normalized * d - Vector3.up;
	}

	// Each landmark spawned (two large, six small) takes a slot of its own in the distance cull.
	[Fact]
	public void EachSpawnedLandmarkTakesItsOwnCullSlot()
	{
		Forest();
		// Null entries are skipped, and Distinct makes a landmark listed twice count once. Eight
		// therefore means eight separate slots.
		Assert.Equal(8, DistanceCull.dynamicCullGroup.Where(landmark => landmark != null && landmark.name.StartsWith("Landmark_")).Distinct().Count());
	}

	[Fact]
	public void SlenderIsHiddenOutOfViewOrBehindAGroundColliderAndLitOnlyInTheFlashlightsCone()
	{
		SlenderMan slender = Forest();
		Place(slender, 8f);
		Assert.False(slender.isHidden());
		Assert.True(slender.IsVisibleInPlayerView());
		Assert.True(slender.isIlluminated());

		// A 3 m cube 4 m ahead of the camera stands between the player and Slender at 8 m. It is
		// on the ground layer so that it counts as an occluder.
		GameObject wall = new GameObject("Wall", typeof(BoxCollider));
		wall.layer = ForestScenes.GroundLayer;
		wall.transform.position = Game.cam.transform.position + Game.cam.transform.forward * 4f;
		wall.transform.localScale = new Vector3(3f, 3f, 3f);
		Assert.True(slender.isHidden());
		Assert.True(slender.isOccluded());
		Assert.False(slender.isIlluminated());
		Object.DestroyImmediate(wall);

		// The flashlight is now off, so he is not lit even in plain view. Placed 8 m behind, he is
		// hidden by the view alone, with nothing occluding him.
		Game.flashlight.ToggleFlashlight();
		Assert.False(slender.isIlluminated());
		Place(slender, -8f);
		Assert.True(slender.isHidden());
		Assert.False(slender.isOccluded());
	}

	[Fact]
	public void APortLandsOnTheGroundBetweenTheRangesAndOutOfSight()
	{
		SlenderMan slender = Forest();
		Game.view.progress = 2;
		Game.view.minrange = 20f;
		Game.view.maxrange = 30f;
		Game.flashlight.bFocused = false;	// a focused beam on the landing spot would retry it behind the player 0.5 s later
		// Twelve ports in a row, so a single lucky landing can't pass the test.
		for (int i = 0; i < 12; i++)
		{
			slender.CalculateMove(2);
			Vector3 offset = slender.transform.position - Game.player.transform.position;
			Assert.InRange(new Vector2(offset.x, offset.z).magnitude, 20f, 30f);
			Assert.Equal(10f, slender.transform.position.y);
			Assert.True(slender.isHidden());
		}
	}

	// One physics step of Slender; he was shown where he stands (at six pages a visible spot takes no new port).
	[Fact]
	public void SeenSlenderDrainsSanityByDistanceStartlesUpCloseAndCatchesAtTwoMetres()
	{
		SlenderMan slender = Forest();
		Game.view.progress = 6;
		slender.ToggleRenderer(true);
		// Progress goes back to 0 for the steps below, once he has been shown.
		Game.view.progress = 0;
		System.Func<float, float, float> drain = (d, sanity) =>
		{
			Place(slender, d);
			Game.view.Sanity = sanity;
			slender.SendMessage("FixedUpdate");
			return sanity - Game.view.Sanity;
		};
		float dist = new Vector2(20f, 0.01f).magnitude;	// from his head (0.99 m above his feet) to the player's middle
		// A focused beam at 20 m gives 2^(-20/10) = 0.25 a step, and an unfocused one gives
		// 2^(-20/5) = 0.0625. Seen from behind the player, Sanity rises by 0.1 instead.
		Assert.Equal(Mathf.Pow(2f, -dist / 10f), drain(20f, 100f), 4);
		Game.flashlight.bFocused = false;
		Assert.Equal(Mathf.Pow(2f, -dist / 5f), drain(20f, 100f), 4);
		Assert.Equal(-0.1f, drain(-20f, 50f), 4);

		// With lastsawrange at 1, seeing him at 10 m startles the player (pad rumble, Scared 600)
		// without a catch. At 1.5 m he catches the player.
		slender.lastsawrange = 1;
		drain(10f, 100f);
		Assert.True(Engine.PadMotorOn);
		Assert.Equal(600, Game.view.Scared);
		Assert.False(Game.view.caught);
		drain(1.5f, 100f);
		Assert.True(Game.view.caught);
		Assert.Equal(1, SaveManager.GetInt("INSTAKILLED_ACHIEVEMENT_1"));
	}

	// Unseen behind the player after a port, at four pages he walks up at progress/2 metres a second, one step a frame.
	[Fact]
	public void UnseenSlenderWalksUpAtHisSpeedEachSecond()
	{
		SlenderMan slender = Forest();
		Game.view.progress = 4;
		slender.isEnabled(true);
		slender.makejump = 0;
		slender.ported = true;
		Place(slender, -20f);
		// Three frames let the walk start before the first distance is taken.
		World.Frames(3);
		System.Func<float> dist = () =>
		{
			Vector3 offset = slender.transform.position - Game.player.transform.position;
			return new Vector2(offset.x, offset.z).magnitude;
		};
		float start = dist();
		World.Frames(30);
		// 30 frames are one second. At progress 4 he walks 4 / 2 = 2 m in that second.
		Assert.Equal(2f, start - dist(), 1);
	}
}
