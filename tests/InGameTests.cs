using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static PlayerRun;

// In level 7, loaded by the developer console's LoadScene (about 7 s of fades and the storm cutscene): the yard ("Terrain",
// DontLeaveHouse: Sanity -1 a step) 4 m behind; in the hub (15, from the stage menu) the note cb_39 to the left. The GamePad menus take input
// 4 frames after a move.
public class InGameTests
{
	/// <summary>
	/// Loads level 7 through the console. The extra wait covers its fades and the storm cutscene.
	/// </summary>
	static readonly string[] Kate = { "console LoadScene 7", "wait 12" };
	const string Lost = "YouLose/RetryMenu/Retry";

	[Fact]
	public void CrouchingIsSlowAndRunningReachesTheYardBehind()
	{
		// Crouching back for 1.5 s stops short of the yard. Running back for only 0.4 s reaches
		// it, and the player loses there.
		string[] shows = Shows(Run(NewPrefs(), Kate, "hold B", "stick L 0 -1", "wait 1.5", "stick L 0 0", "wait 10", "show",
			"release B", "hold ZL", "stick L 0 -1", "wait 0.4", "stick L 0 0", "wait 10", "show"));
		Assert.DoesNotContain(Lost, shows[0]);
		Assert.Contains(Lost, shows[1]);
	}

	[Fact]
	public void OnHardcoreTheBatteryRunsDownAndTheDeadFlashlightSaysSo()
	{
		// On Hardcore, 201 s of light with the flashlight on since the cutscene run the battery
		// down.
		string output = Run(Save("Difficulty", 2), Kate, "wait 201", "press Y", "wait 0.5", "show");	// on since the cutscene
		Assert.Contains("GUITextCam/lower_center: Your flashlight is dead", output);
	}

	[Fact]
	public void TheNoteTurnedToOpensOnRClosesOnBAndIsSavedAndCounted()
	{
		// Saves cb_00 to cb_12, thirteen notes, and the key "15" that unlocks the hub. Reading
		// cb_39 adds one more, and the collector achievement follows.
		string prefs = Save(Enumerable.Range(0, 13).SelectMany(i => new object[] { "cb_" + i.ToString("00"), 1 }).Append(15).Append(1).ToArray());
		// The right stick turns the view left for 0.7 s, onto the note, and R opens it.
		string output = Run(prefs, FirstStage, "wait 8", "stick R -1 0", "wait 0.7", "stick R 0 0", "press R", "wait 0.5",
			"press Plus", "wait 0.5", "show", "press B", "wait 1", "press Plus", "wait 0.5", "show");
		string[] shows = Shows(output);
		Assert.DoesNotContain("Main Menu/Return", shows[0]);	// no pause while reading
		Assert.Contains("Main Menu/Return", shows[1]);
		Assert.Contains("i\tcb_39\t1\n", File.ReadAllText(prefs));
		Assert.Contains("Achievement unlocked: COLLECTOR_ACHIEVEMENT_1", output);
	}

	// Options and Scrapbook come back to the pause page on B; Main Menu's No stays paused; Exit's Yes ends the player.
	[Fact]
	public void ThePausePagesComeBackOnBAndExitAsksThenQuits()
	{
		string[] shows = Shows(Run(NewPrefs(), Kate, "press Plus", "wait 0.3", "show", "press Down", "wait 0.2", "press A", "wait 0.3", "show",
			"press B", "wait 0.3", "press Down", "wait 0.2", "press A", "wait 0.3", "show", "press B", "wait 0.3", "show",
			"press Down", "wait 0.2", "press A", "wait 0.3", "show", "press Right", "wait 0.2", "press A", "wait 0.3",
			"press Down", "wait 0.2", "press A", "wait 0.3", "show", "press Right", "wait 0.2", "press A", "wait 0.3", "show"));
		// One show for each step, so a lost step shows up as a count other than six.
		Assert.Equal(6, shows.Length);
		Assert.Contains("Main Menu/Return", shows[0]);
		Assert.DoesNotContain("Main Menu/Return", shows[1]);	// Options
		Assert.Contains("Scrapbook Menu/Info", shows[2]);
		Assert.Contains("Main Menu/Return", shows[3]);
		Assert.Contains("gui: Are you sure you want to exit to the main menu?", shows[4]);
		Assert.Contains("Main Menu/Return", shows[5]);
		Assert.Contains("gui: Are you sure you want to quit?", shows[5]);	// after one No, the next popup starts on No
	}

	[Fact]
	public void ReturnAndBResumeAndMainMenuYesLoadsTheMainMenu()
	{
		string output = Run(NewPrefs(), Kate, "press Plus", "wait 0.3", "press A", "wait 0.3", "show", "press Plus", "wait 0.3", "press B",
			"wait 0.3", "show", "press Plus", "wait 0.3", "press Up", "wait 0.2", "press Up", "wait 0.2", "press A", "wait 0.3", "press A", "wait 8");
		string[] shows = Shows(output);
		Assert.DoesNotContain("Main Menu/Return", shows[0]);
		Assert.DoesNotContain("Main Menu/Return", shows[1]);
		Assert.Matches(@"level 3 loaded\s*$", output);
	}

	// Behind the spawn DontLeaveHouse takes Sanity: Plus only glitches and counts; back in the house Sanity comes back and Plus pauses.
	// Out there again Sanity 0 loses; then Plus quits to the main menu.
	[Fact]
	public void BelowFullSanityPlusCountsAFailedPauseAndAtZeroThePlayerLoses()
	{
		string prefs = NewPrefs();
		// Two Plus presses in the yard count two failed pauses. After walking back and waiting 3
		// s, Plus pauses and A resumes.
		string output = Run(prefs, Kate, "stick L 0 -1", "wait 1.4", "stick L 0 0", "press Plus", "wait 0.2", "press Plus", "wait 0.2", "show",
			"stick L 0 1", "wait 1.4", "stick L 0 0", "wait 3", "press Plus", "wait 0.5", "show", "press A", "wait 0.5",
			"stick L 0 -1", "wait 1.4", "stick L 0 0", "wait 10", "show", "press Plus", "wait 8");
		string[] shows = Shows(output);
		Assert.DoesNotContain("Main Menu/Return", shows[0]);
		Assert.Contains("Main Menu/Return", shows[1]);
		Assert.Contains("YouLose/RetryMenu/Retry", shows[2]);
		Assert.Matches(@"level 3 loaded\s*$", output);
		Assert.Contains("i\tFailedPauseEasy\t2\n", File.ReadAllText(prefs));
	}

	[Fact]
	public void OutsideThePlayerLosesAndRetryReloadsTheLevelAndQuitLoadsTheMainMenu()
	{
		string output = Run(NewPrefs(), Kate, "stick L 0 -1", "wait 1.5", "stick L 0 0", "wait 10", "show", "press A", "wait 12", "show",
			"stick L 0 -1", "wait 1.5", "stick L 0 0", "wait 10", "press Down", "wait 0.2", "press A", "wait 8");
		string[] shows = Shows(output);
		Assert.Contains("YouLose/RetryMenu/Quit", shows[0]);
		Assert.DoesNotContain("YouLose/RetryMenu", shows[1]);
		// Level 7 loads twice, for the first entry and the Retry, before Quit loads the main menu.
		Assert.Matches(@"level 7 loaded\s+level 7\s[\s\S]*level 7 loaded\s+level 7\s[\s\S]*level 3 loaded\s*$", output);
	}

	// Beside the GamePad, a touch turns the menu's colliders on: the pause's Options, then Return, and the retry menu's Retry.
	[Fact]
	public void TouchesReachThePausePagesAndTheRetryMenuBesideTheGamePad()
	{
		string output = Run(NewPrefs(), Kate, "press Plus", "wait 0.3", "click Main Menu/Options", "wait 0.3", "show", "press B", "wait 0.3",
			"click Main Menu/Return", "wait 0.3", "show", "stick L 0 -1", "wait 1.5", "stick L 0 0", "wait 10", "click " + Lost, "wait 12");
		string[] shows = Shows(output);
		Assert.Contains("Gameplay Menu/Difficulty Value", shows[0]);
		Assert.DoesNotContain("Main Menu/Return", shows[1]);
		// Every touch hit a collider, so none was reported as unhandled.
		Assert.DoesNotContain("click: ", output);
		Assert.Matches(@"level 7 loaded\s+level 7\s[\s\S]*level 7 loaded\s*$", output);
	}

	// The rules, in the tests' own world: GamePad presses of one frame.
	static void Press(WiiUGamePadButton button)
	{
		// Down for one frame and up for one frame, so each call reads as exactly one press.
		Engine.SetPadButton(button, true);
		World.Frames(1);
		Engine.SetPadButton(button, false);
		World.Frames(1);
	}

	[Fact]
	public void PlusPausesOnlyAtFullSanityInAPausableLevelAndThePauseSetsTheOptionsAndTurnsTheScrapbook()
	{
		World.Boot();
		SaveManager.SetInt("cb_05", 1);
		SaveManager.SetInt("cb_21", 1);
		World.Load(15, 20);
		SaveManager.SetInt("Difficulty", 0);
		// The count is kept from earlier tests, so it is checked against this baseline.
		int failed = SaveManager.GetInt("FailedPauseEasy");
		Game.view.Sanity = 50f;
		Press(WiiUGamePadButton.Plus);
		Assert.False(Game.controls.isPaused());
		Assert.Equal(failed + 1, SaveManager.GetInt("FailedPauseEasy"));

		// When the level is not pausable, Plus counts nothing.
		Game.controls.pauseable = false;
		Game.view.Sanity = 50f;
		Press(WiiUGamePadButton.Plus);
		Assert.Equal(failed + 1, SaveManager.GetInt("FailedPauseEasy"));

		Game.controls.pauseable = true;
		Game.view.Sanity = 100f;
		ObjectiveManager.objective = ObjectiveManager.objectives.EXPLORE;
		Press(WiiUGamePadButton.Plus);
		Assert.True(Game.controls.isPaused());
		// Time is slowed to 0.0001 rather than stopped.
		Assert.Equal(0.0001f, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.Equal("CURRENT GOAL \nExplore the area", GameObject.Find("GUITextCam/upper_left").GetComponent<TextMesh>().text);
		// Options: Sensitivity and Invert one step right, R to Graphics and the gamma one step right; B to the pause, Return.
		SaveManager.SetFloat("MouseSensitivity", 3f);
		Menu(WiiUGamePadButton.Down, WiiUGamePadButton.A, WiiUGamePadButton.Down, WiiUGamePadButton.Right, WiiUGamePadButton.Down,
			WiiUGamePadButton.Right, WiiUGamePadButton.R, WiiUGamePadButton.Right, WiiUGamePadButton.B, WiiUGamePadButton.Up, WiiUGamePadButton.A);
		Assert.False(Game.controls.isPaused());
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(new Vector2(4f, 4f), Game.camscript.MouseSensitivity);
		Assert.True(GameManager.MouseInverted);
		Assert.Equal(1.075f, SaveManager.GetFloat("Gamma"), 3);
		Assert.Equal(1.075f, Game.cam.GetComponent<GammaCorrectionEffect>().gamma, 3);
		ObjectiveManager.objective = ObjectiveManager.objectives.NOTHING;

		// The pause's Scrapbook turns to the second found note and opens it; A closes it, still paused.
		Menu(WiiUGamePadButton.Plus, WiiUGamePadButton.Down, WiiUGamePadButton.Down, WiiUGamePadButton.A, WiiUGamePadButton.Right, WiiUGamePadButton.A);
		// cb_05 and cb_21 were saved before the load, so the second found note is item 2 of 50.
		Assert.Equal("FOUND ITEM 2 OF 50", GameObject.Find("Scrapbook Menu/Info").GetComponent<TextMesh>().text);
		interaction_player_readable opened = GameObject.Find("Scrapbook Menu").GetComponentInChildren<interaction_player_readable>();
		Assert.True(opened.enabled);
		Menu(WiiUGamePadButton.A);
		World.Frames(5);
		Assert.False(opened.enabled);
		// Unpause and put the options back, since they would otherwise carry into the next tests.
		Game.controls.TogglePauseGame(false);
		SaveManager.SetInt("MouseInvert", 0);
		SaveManager.SetFloat("Gamma", 1f);
	}

	// Presses, each after the frames a GamePad menu waits before it takes one.
	internal static void Menu(params WiiUGamePadButton[] buttons)
	{
		foreach (WiiUGamePadButton button in buttons)
		{
			// Five frames, one more than the 4 a GamePad menu waits before taking input.
			World.Frames(5);
			Press(button);
		}
		World.Frames(5);
	}

	[Fact]
	public void FailedPausesCountByDifficultyAndUnlockAtTenAndFifty()
	{
		World.Boot();
		SaveManager.SetInt("Difficulty", 2);
		// At difficulty 2 the count goes to the Hard key. 8 becomes 9 with nothing unlocked, then
		// 10 unlocks the first achievement. 49 becomes 50 and unlocks the second.
		SaveManager.SetInt("FailedPauseHard", 8);
		SaveManager.SetInt("PAUSE_ACHIEVEMENT_1", 0);
		SaveManager.SetInt("PAUSE_ACHIEVEMENT_2", 0);
		GameManager.AddFailedPause();
		Assert.Equal(0, SaveManager.GetInt("PAUSE_ACHIEVEMENT_1"));
		GameManager.AddFailedPause();
		Assert.Equal(1, SaveManager.GetInt("PAUSE_ACHIEVEMENT_1"));
		SaveManager.SetInt("FailedPauseHard", 49);
		GameManager.AddFailedPause();
		Assert.Equal(50, SaveManager.GetInt("FailedPauseHard"));
		Assert.Equal(1, SaveManager.GetInt("PAUSE_ACHIEVEMENT_2"));
		SaveManager.SetInt("Difficulty", 0);
	}

	// A SmokeDetector trigger (a scene's kill volume) shows its line when the player walks in, and he loses 3 s later.
	[Fact]
	public void ASmokeDetectorLosesThePlayerThreeSecondsAfterItsLine()
	{
		World.Load(15, 20);
		BoxCollider smoke = Layout.Obj("SmokeDetector", null, typeof(SmokeDetector)).AddComponent<BoxCollider>();
		smoke.isTrigger = true;
		smoke.transform.position = Game.player.transform.position;
		World.Frames(30);
		Assert.Equal("Not even a bug in this game will save you from me", GameObject.Find("GUITextCam/lower_center").GetComponent<TextMesh>().text);
		Assert.False(Game.view.lost);
		// 30 + 75 frames make 3.5 s from walking in. The loss is checked at 1 s, before it is due,
		// and again at 3.5 s.
		World.Frames(75);
		Assert.True(Game.view.lost);
	}

	// A checkpoint leaves retry at n (Retry makes it 1); the reload puts the player at "Teleport<n>" ("Teleport" for 1), then retry is 0.
	[Fact]
	public void ARetryStartsAtItsCheckpointsTeleport()
	{
		// Scene 16 is built by the test with a first teleport and a second one turned 90 degrees.
		Engine.RegisterScene(16, () =>
		{
			Gameplay.Build(typeof(FlashbackAudio));
			Layout.Obj("Teleport", null).transform.position = new Vector3(-10f, 1f, 0f);
			GameObject second = Layout.Obj("Teleport2", null);
			second.transform.position = new Vector3(10f, 1f, 20f);
			second.transform.eulerAngles = new Vector3(0f, 90f, 0f);
		});
		// Retry 2 puts the player at Teleport2, with its yaw.
		GameManager.retry = 2;
		World.Load(16, 20);
		Assert.Equal(new Vector3(10f, 1f, 20f), Game.player.transform.position);
		Assert.Equal(90f, Game.player.transform.eulerAngles.y, 3);
		Assert.Equal(0, GameManager.retry);
	}

	[Fact]
	public void EachSecondOfUnpausedPlayCountsToTheLevelsTime()
	{
		World.Load(15, 20);
		int seconds = GameManager.seconds[15];
		// Waits for a second to tick first, which makes the count seconds + 1. Another 75 frames
		// (2.5 s) then bring it to + 3.
		for (int i = 0; i < 30 && GameManager.seconds[15] == seconds; i++)
			World.Frames(1);
		World.Frames(75);
		Assert.Equal(seconds + 3, GameManager.seconds[15]);
		Press(WiiUGamePadButton.Plus);
		// Paused for 300 frames (10 s), nothing is counted. One second after resuming, the count
		// rises by 1.
		World.Frames(300);
		Assert.Equal(seconds + 3, GameManager.seconds[15]);
		Press(WiiUGamePadButton.Plus);
		World.Frames(30);
		Assert.Equal(seconds + 4, GameManager.seconds[15]);
	}

	// A sound bus of the tests' own: a clip started part-way counts from there; a crossfade fades out every other channel of
	// the bus, whatever its volume (a step of 1/100 of its target each 0.04 s).
	[Fact]
	public void AClipStartedPartWayCountsFromThereAndACrossfadeFadesOutEveryOtherChannel()
	{
		World.Load(15, 20);
		AudioClip clip = (AudioClip)Resources.LoadAll("Sounds/Test")[0];
		// A bus of three channels. Each playClip below takes the next channel.
		AudioBus bus = new AudioBus("Test", 3, 1f, new GameObject("Test Bus"));
		ClipManager part = new ClipManager(clip, Vector2.zero, 1f, true);
		bus.playClip(part, false, false, null, 0.25f);
		// A start at 0.25 counts 0.25 as already played.
		Assert.Equal(0.25f, part.getClipTime(), 3);
		Assert.Equal(0.75f, part.getRemainingTime(), 3);
		bus.playClip(new ClipManager(clip, Vector2.zero, 1f, true), false, false, null);
		bus.AudioChannels[0].setChannelVolume(0.3f);
		// The third call crossfades. At 1/100 a step every 0.04 s, a fade takes 100 × 0.04 = 4 s,
		// so 8 s covers it, even for channel 0 at volume 0.3.
		bus.playClip(new ClipManager(clip, Vector2.zero, 1f, true), true, false, null);
		World.Frames(30 * 8);
		Assert.False(bus.AudioChannels[0].audioSource.isPlaying);
		Assert.False(bus.AudioChannels[1].audioSource.isPlaying);
		Assert.True(bus.AudioChannels[2].audioSource.isPlaying);
	}

	// The first visit's message fades in to half, holds 4 s and fades out; a touch hides the HUD (GUICam), Minus shows it.
	[Fact]
	public void MessagesFadeInAndOutAndTouchOrMinusTogglesTheHud()
	{
		World.Boot();
		// Clearing "15" makes this a first visit, so the progress message shows.
		SaveManager.SetInt("15", 0);
		World.Load(15, 20);
		TextMesh message = GameObject.Find("GUITextCam/upper_center").GetComponent<TextMesh>();
		Assert.Equal("Progress saved in the scene selection menu.", message.text);
		// 45 frames (1.5 s) in, the message stands at half alpha. 150 frames later it has faded
		// out.
		World.Frames(45);
		Assert.Equal(0.5f, message.renderer.material.color.a, 3);
		World.Frames(150);
		Assert.Equal(0f, message.renderer.material.color.a, 3);
		Engine.TouchPad();
		World.Frames(2);
		Assert.False(Game.guicam.camera.enabled);
		Press(WiiUGamePadButton.Minus);
		Assert.True(Game.guicam.camera.enabled);

		// Asked to fade in and out, a message does so whatever animation the inspector holds.
		Game.gamegui.displayanimation = GUIManager.displayanimations.NONE;
		// The FADEINOUT passed in is used even though the inspector holds NONE. 135 frames (4.5 s)
		// cover one second of display plus both fades.
		Game.gamegui.InitializeGUI("progress", 1f, GUIManager.displayanimations.FADEINOUT);
		World.Frames(135);
		Assert.Equal(0f, message.renderer.material.color.a, 3);
	}

	// In a level built without the pause's scrapbook, the pointer over its note changes nothing and R reads it.
	[Fact]
	public void ANoteInALevelWithoutTheScrapbookOpensOnR()
	{
		Engine.RegisterScene(16, () =>
		{
			Gameplay.Build(typeof(FlashbackAudio));
			UnityEngine.Object.DestroyImmediate(GameObject.Find("Scrapbook Menu"));
			interaction_player_readable note = Layout.Item<interaction_player_readable>("note", null);
			note.readingMaterial = new Texture2D(2, 2);
			Layout.At(note.gameObject, 0f, 1.8f, 2f);
		});
		World.Load(16, 20);
		interaction_player_readable read = GameObject.Find("note").GetComponent<interaction_player_readable>();
		// The full pointer sequence over the note leaves it closed.
		foreach (string message in new[] { "OnMouseOver", "OnMouseDown", "OnMouseUp", "OnMouseExit" })
			Engine.SendMouseMessage(read.gameObject, message);
		Assert.False(read.enabled);
		Press(WiiUGamePadButton.R);
		Assert.True(read.enabled);
		// While the note is being read, the level is not pausable.
		Assert.False(Game.controls.pauseable);
	}

	// Lights and effects, each on an object of its own: a flicker holds each intensity for its time, a trigger fades all its lights
	// out, a tween 5 m into its 10 m blends halfway from the scene's ambient light.
	[Fact]
	public void AFlickerHoldsItsTimeATriggerFadesAllItsLightsAndATweenBlendsFromTheScenesAmbient()
	{
		World.Load(15, 20);
		light_effects_flicker flicker = Layout.Add<light_effects_flicker>("Flicker", null);
		flicker.gameObject.AddComponent<Light>();
		// Min and max are both 0.5 s, so each intensity holds 0.5 s. The 60 frames (2 s) give
		// about 2 / 0.5 = 4 changes, or 3 if a boundary falls outside the window.
		flicker.fMinSpeed = flicker.fMaxSpeed = 0.5f;
		flicker.fMaxIntensity = 1f;
		InsideOutsideToggleGameObjects toggle = Layout.Add<InsideOutsideToggleGameObjects>("Toggle", null);
		toggle.activeOnStart = false;
		toggle.reverse = true;
		toggle.gameObjects = new[] { Layout.Obj("Lamp 0", null, typeof(Light)), Layout.Obj("Lamp 1", null, typeof(Light)) };
		// The tween is 5 m into its 10 m, halfway. From an ambient of 0.2 to white, that gives 0.2
		// + 0.5 × (1 − 0.2) = 0.6.
		RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
		camera_effects_tween tween = Layout.Add<camera_effects_tween>("Tween", null);
		tween.transform.position = Game.cam.transform.position + new Vector3(5f, 0f, 0f);
		tween.activationDistance = 10f;
		tween.blendedAmbientLightNoShadows = true;
		tween.blendedAmbientLightIfNoShadowsColor = Color.white;
		World.Frames(1);
		toggle.SendMessage("OnTriggerEnter", Game.player.collider);
		int changes = 0;
		for (int i = 0; i < 60; i++)
		{
			float intensity = flicker.light.intensity;
			World.Frames(1);
			if (flicker.light.intensity != intensity)
				changes++;
		}
		Assert.InRange(changes, 3, 4);	// 2 s
		Assert.All(toggle.gameObjects, lamp => Assert.False(lamp.activeSelf));
		Assert.Equal(0.6f, RenderSettings.ambientLight.r, 3);
		Object.Destroy(tween.gameObject);
	}

	// A gravity object pulls the airborne player down, faster each frame.
	[Fact]
	public void GravityPullsTheAirbornePlayerDown()
	{
		World.Load(15, 20);
		// 1000 m up, the player stays airborne for the whole check.
		Game.player.transform.position += Vector3.up * 1000f;
		Gravity gravity = Layout.Add<Gravity>("Gravity", null);
		gravity.transform.position = Game.player.transform.position + new Vector3(0f, 0f, 10f);
		World.Frames(2);
		float[] heights = new float[3];
		for (int i = 0; i < heights.Length; i++)
		{
			heights[i] = Game.player.transform.position.y;
			World.Frames(1);
		}
		// Each frame's drop must be larger than the one before, and the first must be a real fall.
		Assert.True(heights[1] - heights[2] > heights[0] - heights[1] && heights[0] - heights[1] > 0f, string.Join(" ", heights));
		Object.Destroy(gravity.gameObject);
	}
}
