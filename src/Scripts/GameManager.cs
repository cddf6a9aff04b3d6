/*
 * Central static store for scene build indices, per-level play timers, saved settings and
 * difficulty. It seeds and resets keys through SaveManager and applies audio and mouse settings.
 * AddTime counts seconds per loaded level. UpdateTimes turns those counts into best times,
 * leaderboard entries and achievements, keyed by a difficulty suffix from GetDifficulty.
 * ApplyGameplaySettings depends on Game.values, Game.controls and Game.camscript, which Game.Awake
 * sets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public static class GameManager
{
	//Static
	public const int lvl_opening = 0;
	/// <summary>
	/// Scene build indices. They are not in scene order: lvl_forest2 is 12 between lvl_forest 5 and
	/// lvl_facility 6. The highest is lvl_trial at 17, which matches the 18 slots of seconds.
	/// </summary>
	public const int lvl_start = 1;
	public const int lvl_gamma = 2;
	public const int lvl_mainMenu = 3;
	public const int lvl_intro = 4;
	public const int lvl_forest = 5;
	public const int lvl_forest2 = 12;
	public const int lvl_facility = 6;
	public const int lvl_kate = 7;
	public const int lvl_mountains = 8;
	public const int lvl_credits = 9;
	public const int lvl_hauntedMenu = 10;
	public const int lvl_haunted = 11;
	public const int lvl_charlie = 13;
	public const int lvl_homestead = 14;
	public const int lvl_flashback = 15;
	public const int lvl_empty = 16;
	public const int lvl_trial = 17;
	
	/// <summary>
	/// Read by UpdateTimes. A value of 0 when Mountains is tallied awards the fireproof
	/// achievement.
	/// </summary>
	public static int timesBurned = 0;
	public static int timesKilled = 0;
	public static int totalseconds = 0;
	/// <summary>
	/// Indexed by Application.loadedLevel in AddTime. A loaded level index of 18 or more throws
	/// IndexOutOfRangeException.
	/// </summary>
	public static int[] seconds = new int[18];
	public static bool loading = false;
	public static int retry = 0;
	public static bool MouseInverted = false;
	public static int lvl_current = 0;
	public static bool shadows = true;
	public static Light[] gamelights;
	public static LightShadows[] gamelightshadows;
	public static Material[] materials;
	public static Shader[] shaders;
	public static List<Material> terrainMaterials;
	public static List<Shader> terrainShaders;
	public static float detailDensity;
	/// <summary>
	/// Keeps a second WaitForPauseEnd from running while one is already waiting.
	/// </summary>
	private static bool running = false;
	
	/// <summary>
	/// Writes a key only when it is missing, or for every key when reset is true. Existing player
	/// choices survive a normal call.
	/// </summary>
	public static void InitializePlayerPrefs (bool reset = false)
	{
		if (!SaveManager.HasKey ("TextureQuality") || reset)
			SaveManager.SetInt ("TextureQuality", 0);
		if (!SaveManager.HasKey ("ShadowQuality") || reset)
			SaveManager.SetInt ("ShadowQuality", 1);
		if (!SaveManager.HasKey ("TreeDetail") || reset)
			SaveManager.SetInt ("TreeDetail", 0);
		if (!SaveManager.HasKey ("TerrainDetail") || reset)
			SaveManager.SetInt ("TerrainDetail", 1);
		
		
		if (!SaveManager.HasKey ("ScreenWidth") || reset)
			SaveManager.SetInt ("ScreenWidth", Screen.currentResolution.width);
		if (!SaveManager.HasKey ("ScreenHeight") || reset)
			SaveManager.SetInt ("ScreenHeight", Screen.currentResolution.height);
		if (!SaveManager.HasKey ("Aniso") || reset)
			SaveManager.SetInt ("Aniso", 0);
		
		if (!SaveManager.HasKey ("VSync") || reset)
			SaveManager.SetInt ("VSync", 0);
		if (!SaveManager.HasKey ("Bloom") || reset)
			SaveManager.SetInt ("Bloom", 1);
		
		if (!SaveManager.HasKey ("SSAO") || reset)
			SaveManager.SetInt ("SSAO", 1);
		
		if (!SaveManager.HasKey ("DOF") || reset)
			SaveManager.SetInt ("DOF", 1);
		
		if (!SaveManager.HasKey ("Reflections") || reset)
			SaveManager.SetInt ("Reflections", 0);
		if (!SaveManager.HasKey ("CamBlur") || reset)
			SaveManager.SetInt ("CamBlur", 1);
		if (!SaveManager.HasKey ("ShaderQuality") || reset)
			SaveManager.SetInt ("ShaderQuality", 1);
		
		if (!SaveManager.HasKey ("Gamma") || reset)
			SaveManager.SetFloat ("Gamma", 1.0f);
		if (!SaveManager.HasKey ("MouseInvert") || reset)
			SaveManager.SetInt ("MouseInvert", 0);
		// The default sensitivity is 3 with a joystick and 5 without one. ApplyGameplaySettings
		// clamps it to 1–5.
		if (!SaveManager.HasKey ("MouseSensitivity") || reset) {
			if (GamePadMenuControl.JoystickExists())
				SaveManager.SetFloat ("MouseSensitivity", 3);
			else
				SaveManager.SetFloat ("MouseSensitivity", 5);
		}
		
		if (!SaveManager.HasKey ("Difficulty") || reset)
			SaveManager.SetInt ("Difficulty", 0);
		
		if (!SaveManager.HasKey ("CompletedGame") || reset)
			SaveManager.SetInt ("CompletedGame", 0);
		
		if (!SaveManager.HasKey ("IntroTime") || reset)
			SaveManager.SetInt ("IntroTime", 0);
		
		if (!SaveManager.HasKey ("ForestTime") || reset)
			SaveManager.SetInt ("ForestTime", 0);

		if (!SaveManager.HasKey ("FactoryTime") || reset)
			SaveManager.SetInt ("FactoryTime", 0);

		if (!SaveManager.HasKey ("FlashbackTime") || reset)
			SaveManager.SetInt ("FlashbackTime", 0);
		
		if (!SaveManager.HasKey ("MountainsTime") || reset)
			SaveManager.SetInt ("MountainsTime", 0);

		if (!SaveManager.HasKey ("TotalTime") || reset)
			SaveManager.SetInt ("TotalTime", 0);
		
		if (!SaveManager.HasKey ("SpeakerConfig") || reset)
			SaveManager.SetInt ("SpeakerConfig", 0);
		
		if (!SaveManager.HasKey ("Volume") || reset)
			SaveManager.SetFloat ("Volume", 1);
		
		if (!SaveManager.HasKey ("Quality") || reset)
			SaveManager.SetInt ("Quality", 0);
	}
	
	/// <summary>
	/// Overwrites the graphics keys unconditionally. TextureQuality becomes 2 here, while
	/// InitializePlayerPrefs seeds 0.
	/// </summary>
	public static void ResetGraphicSettings ()
	{
		SaveManager.SetInt ("TextureQuality", 2);
		SaveManager.SetInt ("ShadowQuality", 1);
		SaveManager.SetInt ("TreeDetail", 0);
		SaveManager.SetInt ("TerrainDetail", 1);
		
		SaveManager.SetInt ("ScreenWidth", Screen.currentResolution.width);
		SaveManager.SetInt ("ScreenHeight", Screen.currentResolution.height);
		SaveManager.SetInt ("Aniso", 0);
		
		SaveManager.SetInt ("VSync", 0);
		SaveManager.SetInt ("Bloom", 1);
		
		SaveManager.SetInt ("SSAO", 1);
		
		SaveManager.SetInt ("DOF", 1);
		
		SaveManager.SetInt ("Reflections", 0);
	}
	
	public static void ResetAudioSettings ()
	{
		SaveManager.SetInt ("SpeakerConfig", 0);
		SaveManager.SetFloat ("Volume", 1.0f);
		SaveManager.SetInt ("Quality", 0);
	}
	
	/// <summary>
	/// Difficulty 0 gives "Easy", 2 gives "Hard", and any other value, such as 1, gives an empty
	/// suffix. So time keys become, for example, "IntroTimeEasy" or plain "IntroTime".
	/// </summary>
	public static string GetDifficulty ()
	{
		string val = string.Empty;
		if (isEasy ())
			val = "Easy";
		else if (isHardcore ())
			val = "Hard";
		
		return val;
	}
	
	public static void AddFailedPause ()
	{
		string val = GetDifficulty ();
		// The counter is kept per difficulty. Once it reaches 10 or 50, every later call sets the
		// matching achievement again.
		SaveManager.SetInt ("FailedPause" + val, (SaveManager.GetInt ("FailedPause" + val) + 1));
		if (SaveManager.GetInt ("FailedPause" + val) >= 10)
			AchievementManager.SetAchievement ("PAUSE_ACHIEVEMENT_1", true);
		
		if (SaveManager.GetInt ("FailedPause" + val) >= 50)
			AchievementManager.SetAchievement ("PAUSE_ACHIEVEMENT_2", true);
	}
	
	public static void AddTime ()
	{
		totalseconds++;
		
		// Called once per elapsed second. It adds to both the overall total and the current
		// scene's slot.
		seconds [Application.loadedLevel] = seconds [Application.loadedLevel] + 1;
	}
	
	/// <summary>
	/// Only scenes with a nonzero count are considered. A stored time of 0 means no record yet, so
	/// the first run always saves. After that, a time is saved only if it is lower.
	/// </summary>
	public static void UpdateTimes ()
	{
		string val = GetDifficulty ();
		
		for (int x = 0; x < seconds.Length; x++) {
			if (seconds [x] > 0) {
				switch (x) {
				case lvl_intro:
					if (seconds [x] < SaveManager.GetInt ("IntroTime" + val) || SaveManager.GetInt ("IntroTime" + val) == 0)
						SaveManager.SetInt ("IntroTime" + val, seconds [x]);
					
					if (Debug.isDebugBuild)
						Debug.Log ("Set IntroTime to " + seconds [x]);
					
					// Leaderboard submission needs a minimum time: more than 60 seconds here, and
					// 30 for Flashback, Mountains and Homestead. A 45-second intro is saved
					// locally but not submitted.
					if (seconds [x] > 60)
						LeaderboardManager.UpdateLeaderBoard ("IntroTime" + val, seconds [x]);
					break;
					
				case lvl_forest:
					if (seconds [x] < SaveManager.GetInt ("ForestTime" + val) || SaveManager.GetInt ("ForestTime" + val) == 0)
						SaveManager.SetInt ("ForestTime" + val, seconds [x]);
					
					if (Debug.isDebugBuild)
						Debug.Log ("Set ForestTime to " + seconds [x]);
					
					if (seconds [x] > 60)
						LeaderboardManager.UpdateLeaderBoard ("ForestTime" + val, seconds [x]);
					
					// For example, 250 seconds in the forest saves a best time, submits it because
					// it is over 60, and awards the speed achievement because it is under 300.
					if (seconds [x] < 300)
						AchievementManager.SetAchievement ("SPEED_ACHIEVEMENT_1", true);
					break;

				case lvl_facility:
					if (seconds [x] < SaveManager.GetInt ("FactoryTime" + val) || SaveManager.GetInt ("FactoryTime" + val) == 0)
						SaveManager.SetInt ("FactoryTime" + val, seconds [x]);
					
					if (Debug.isDebugBuild)
						Debug.Log ("Set FactoryTime to " + seconds [x]);
					
					if (seconds [x] > 60)
						LeaderboardManager.UpdateLeaderBoard ("FactoryTime" + val, seconds [x]);
					
					if (seconds [x] < 300)
						AchievementManager.SetAchievement ("SPEED_ACHIEVEMENT_2", true);
					break;
				
				case lvl_kate:
					if (seconds [x] < SaveManager.GetInt ("FlashbackTime" + val) || SaveManager.GetInt ("FlashbackTime" + val) == 0)
						SaveManager.SetInt ("FlashbackTime" + val, seconds [x]);
					
					if (Debug.isDebugBuild)
						Debug.Log ("Set FlashbackTime to " + seconds [x]);
					
					if (seconds [x] > 30)
						LeaderboardManager.UpdateLeaderBoard ("FlashbackTime" + val, seconds [x]);
					break;
					
				case lvl_mountains:
					if (seconds [x] < SaveManager.GetInt ("MountainsTime" + val) || SaveManager.GetInt ("MountainsTime" + val) == 0)
						SaveManager.SetInt ("MountainsTime" + val, seconds [x]);
					
					if (Debug.isDebugBuild)
						Debug.Log ("Set MountainsTime to " + seconds [x]);
					
					if (seconds [x] > 30)
						LeaderboardManager.UpdateLeaderBoard ("MountainsTime" + val, seconds [x]);
					
					if (timesBurned == 0)
						AchievementManager.SetAchievement ("FIREPROOF_ACHIEVEMENT_1", true);
					break;

				case lvl_homestead:
					if (seconds [x] < SaveManager.GetInt ("HomesteadTime" + val) || SaveManager.GetInt ("HomesteadTime" + val) == 0)
						SaveManager.SetInt ("HomesteadTime" + val, seconds [x]);
					
					if (Debug.isDebugBuild)
						Debug.Log ("Set HomesteadTime to " + seconds [x]);
					
					if (seconds [x] > 30)
						LeaderboardManager.UpdateLeaderBoard ("HomesteadTime" + val, seconds [x]);
					break;
				
				case lvl_forest2:
					if (seconds [x] < SaveManager.GetInt ("GenesisTime" + val) || SaveManager.GetInt ("GenesisTime" + val) == 0)
						SaveManager.SetInt ("GenesisTime" + val, seconds [x]);
					
					if (Debug.isDebugBuild)
						Debug.Log ("Set GenesisTime to " + seconds [x]);
					
					if (seconds [x] > 60)
						LeaderboardManager.UpdateLeaderBoard ("GenesisTime" + val, seconds [x]);
					break;
					

				}
			}
		}
	}
	
	/// <summary>
	/// Always zeroes every per-scene counter. Saved best times are cleared only when full is true,
	/// for loop indices 0 through 6.
	/// </summary>
	public static void ResetTimes (bool full = false)
	{
		// Builds the same difficulty suffix as GetDifficulty, so it clears the keys for the
		// current difficulty only.
		string val = string.Empty;
		if (isEasy ())
			val = "Easy";
		else if (isHardcore ())
			val = "Hard";
		
		for (int x = 0; x < seconds.Length; x++) {
			seconds [x] = 0;
			if (full) {
				switch (x) {
					
				case 0:
					SaveManager.SetInt ("IntroTime" + val, 0);
					break;
					
				case 1:
					SaveManager.SetInt ("ForestTime" + val, 0);
					break;
					
				case 2:
					SaveManager.SetInt ("FactoryTime" + val, 0);
					break;
					
				case 3:
					SaveManager.SetInt ("FlashbackTime" + val, 0);
					break;
					
				case 4:
					SaveManager.SetInt ("MountainsTime" + val, 0);
					break;
					
				case 5:
					SaveManager.SetInt ("HomesteadTime" + val, 0);
					break;
					
				case 6:
					SaveManager.SetInt ("GenesisTime" + val, 0);
					break;
				}
			}
		}
	}
	
	public static void ApplyAudioSettings ()
	{
		if (SaveManager.HasKey ("SpeakerConfig")) {
			// SpeakerConfig 0 means stereo and 1 means surround. The mode is switched only when it
			// differs from the current one.
			if (SaveManager.GetInt ("SpeakerConfig") == 0 && AudioSettings.speakerMode != AudioSpeakerMode.Stereo)
					SetAudioModeStereo();
			else if (SaveManager.GetInt ("SpeakerConfig") == 1 && AudioSettings.speakerMode != AudioSpeakerMode.Surround)
				SetAudioModeSurround ();
		}
		
		// Volume is applied through AudioListener.volume, which scales every source.
		if (SaveManager.HasKey ("Volume"))
			SetVolumeLevel (SaveManager.GetFloat ("Volume"));
	}
	
	public static void ApplyGameplaySettings ()
	{
		// Game.values is null until a game scene's Game.Awake finishes, which includes the main
		// menu. In that case only the stored values remain and nothing is applied here.
		if (Game.values != null) {
			MouseInverted = BaseScript.IntToBool (SaveManager.GetInt ("MouseInvert"));
			
			// Stored sensitivity is clamped to 1–5 on both axes. For example, a stored 7 gives (5,
			// 5). While paused, the change waits until the pause ends.
			if (!Game.controls.isPaused ())
				Game.camscript.MouseSensitivity = new Vector2 (Mathf.Clamp (SaveManager.GetFloat ("MouseSensitivity"), 1.0f, 5.0f), Mathf.Clamp (SaveManager.GetFloat ("MouseSensitivity"), 1.0f, 5.0f));
			else
				Game.camscript.StartCoroutine (WaitForPauseEnd ());
		}
	}

	/// <summary>
	/// Runs on Game.camscript, so it stops if that object is destroyed.
	/// </summary>
	private static IEnumerator WaitForPauseEnd ()
	{
		// The running flag makes extra calls during a pause exit at once. Only the first waiter
		// applies the value.
		if (running)
		    yield break;

		running = true;

		while (true) {
			if (!Game.controls.isPaused ()) {
				// Reads the setting at unpause time, so the latest stored value is used rather
				// than the one from when the wait began.
				Game.camscript.MouseSensitivity = new Vector2 (Mathf.Clamp (SaveManager.GetFloat ("MouseSensitivity"), 1.0f, 5.0f), Mathf.Clamp (SaveManager.GetFloat ("MouseSensitivity"), 1.0f, 5.0f));
				running = false;
                yield break;
            }

            // Checks once per frame.
            yield return null;
        }
	}
	
	public static void ApplyGraphicsSettings ()
	{
		WiiUGraphics.ApplyGraphicsSettings ();
	}
	
	/// <summary>
	/// Only sources in active GameObjects that are playing at call time are collected.
	/// </summary>
	public static Stack<AudioSource> GetActiveSources ()
	{
		Stack<AudioSource> activeSources = new Stack<AudioSource> ();
		
		AudioSource[] sources = GameObject.FindObjectsOfType (typeof(AudioSource)) as AudioSource[];
		foreach (AudioSource source in sources) {
			if (source.isPlaying) {
				
					activeSources.Push (source);
			}
		}
		
		return activeSources;
	}
	
	public static void EnableSources (Stack<AudioSource> sources)
	{
		foreach (AudioSource source in sources) {
			source.Play ();
		}
	}
	
	public static void SetAudioModeStereo ()
	{
		if (Debug.isDebugBuild)
			Debug.Log ("Setting Stereo Mode");
		
		// Playing sources are captured before the speaker mode changes, then Play is called on
		// each afterwards. Sounds that were running before the switch are started again.
		Stack<AudioSource> sources = GetActiveSources ();
		AudioSettings.speakerMode = AudioSpeakerMode.Stereo;
		EnableSources (sources);
	}
	
	public static void SetAudioModeSurround ()
	{
		if (Debug.isDebugBuild)
			Debug.Log ("Setting Surround Mode");
		
		Stack<AudioSource> sources = GetActiveSources ();
		AudioSettings.speakerMode = AudioSpeakerMode.Surround;
		EnableSources (sources);
	}
	
	public static void SetVolumeLevel (float level)
	{
		AudioListener.volume = level;
	}
	
	/// <summary>
	/// Difficulty 2 is hardcore and 0 is easy. Any other stored value counts as neither, and so
	/// gets the empty key suffix.
	/// </summary>
	public static bool isHardcore ()
	{
		return(SaveManager.GetInt ("Difficulty") == 2);
	}
	
	public static bool isEasy ()
	{
		return(SaveManager.GetInt ("Difficulty") == 0);
	}

	public static bool VREnabled()
	{
		return false;
	}

	public static void ToggleVR(int val = -1)
	{
	}

	public static bool AutoVsync()
	{
		return false;
	}
}
