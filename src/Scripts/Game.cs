/*
 * Holds static references to the scene's player, cameras, GUI and game-logic components, so other
 * scripts reach them through the class name. Awake fills them by looking up GameObjects by name
 * and reading their components, then sets values to this instance last. The static Load method
 * unpauses the game, turns off pausing, finds a LoadingScreen and starts loading a level. The
 * remaining methods convert between bool and int.
 */
using UnityEngine;
using System;

public class Game : MonoBehaviour
{
	//STATIC
	public static Game values;

	/// <summary>
	/// Every reference below is NonSerialized and static, so each one belongs to whichever Game
	/// instance last ran Awake, not to the Inspector.
	/// </summary>
	[NonSerialized]
	public static AudioEngine audioEngine;

	//MAIN GAME
	[NonSerialized]
	public static PlayerScript view;

	[NonSerialized]
	public static vp_FPSController mover;

	[NonSerialized]
	public static vp_FPSPlayer controller;

	[NonSerialized]
	public static vp_FPSCamera camscript;

	[NonSerialized]
	public static SlenderMan slender;

	[NonSerialized]
	public static Chaser chaser;

	[NonSerialized]
	public static ChaserV2 chaserv2;

	[NonSerialized]
	public static GUIManager gamegui;

	[NonSerialized]
	public static IntroScript startgame;

	[NonSerialized]
	public static LoseScript endgame;

	[NonSerialized]
	public static Glitch glitch;

	[NonSerialized]
	public static Light sun;

	[NonSerialized]
	public static interaction_player_control interaction;

	[NonSerialized]
	public static inventory_player_flashlight flashlight;

	[NonSerialized]
	public static controls_player_manager controls;

	[NonSerialized]
	public static DenserFog fog;

	[NonSerialized]
	public static LoadingScreen loader;

	[NonSerialized]
	public static AmbientScript ambiance;

	[NonSerialized]
	public static GameObject intro;

	[NonSerialized]
	public static GameObject cam;

	[NonSerialized]
	public static GameObject wepcam;

	[NonSerialized]
	public static GameObject guicam;

	[NonSerialized]
	public static GameObject crosscam;

	[NonSerialized]
	public static GameObject textcam;

	[NonSerialized]
	public static GameObject player;

	[NonSerialized]
	public static GameObject gamelogic;

	[NonSerialized]
	public static GameObject dummyFPS;

	[NonSerialized]
	public static GameObject OVRTheatre;

	[NonSerialized]
	public static GameObject MovieTheatre;



	//EVENTS
	public void Awake ()
	{
		// Awake stops here in the main menu scene, so the statics keep whatever they held before
		// and values is not set by this instance.
		if (Application.loadedLevel == GameManager.lvl_mainMenu)
			return;

		// Paths with a slash look up a child under a root object. Intro, FPS, Main Camera,
		// GUITextCam and YouLose must all exist, or the GetComponent calls below throw
		// NullReferenceException.
		intro = GameObject.Find ("Intro");
		cam = GameObject.Find ("FPS/Main Camera");
		wepcam = GameObject.Find ("FPS/Main Camera/WeaponCamera");
		guicam = GameObject.Find ("GUICam");
		crosscam = GameObject.Find ("GUICrossCam");
		textcam = GameObject.Find ("GUITextCam");
		player = GameObject.Find ("FPS");
		gamelogic = GameObject.Find ("Game Logic");
		dummyFPS = GameObject.Find ("DummyFPS");
		OVRTheatre = GameObject.Find ("OVRTheatre");
		MovieTheatre = GameObject.Find ("MovieTheatre");



		endgame = GameObject.Find ("YouLose").GetComponent<LoseScript> ();
		
		// Searches the camera and its children, so the flashlight can sit anywhere under the
		// camera.
		flashlight = cam.GetComponentInChildren <inventory_player_flashlight> ();
		
		mover = player.GetComponent<vp_FPSController> ();
		controller = player.GetComponent<vp_FPSPlayer> ();
		camscript = cam.GetComponent<vp_FPSCamera> ();
		view = cam.GetComponent<PlayerScript> ();
		interaction = cam.GetComponent<interaction_player_control> ();
		controls = intro.GetComponent<controls_player_manager> ();
		startgame = intro.GetComponent<IntroScript> ();
		gamegui = textcam.GetComponent<GUIManager> ();
		glitch = intro.GetComponent<Glitch> ();
		fog = intro.GetComponent<DenserFog> ();
		audioEngine = intro.GetComponent<AudioEngine> ();
		// The AmbientSounds child must be a direct child of FPS.
		ambiance = player.transform.FindChild ("AmbientSounds").GetComponent<AmbientScript> ();
		
		// Sun, SlenderMan and Chaser are optional. When one is absent, its static is not cleared
		// and keeps any value from an earlier scene.
		if (GameObject.Find ("Sun"))
			sun = GameObject.Find ("Sun").light;
		
		if (GameObject.Find ("SlenderMan"))
			slender = GameObject.Find ("SlenderMan").GetComponent<SlenderMan> ();
		
		if (GameObject.Find ("Chaser")) {
			chaser = GameObject.Find ("Chaser").GetComponent<Chaser> ();
			chaserv2 = GameObject.Find ("Chaser").GetComponent<ChaserV2> ();
		}
		
		// Assigned last, so a non-null values means Awake got past every required lookup.
		// GameManager.ApplyGameplaySettings relies on this check.
		values = this;
	}

	/// <summary>
	/// Can be called before any Game has run Awake. Both controls and loader are null-checked
	/// first.
	/// </summary>
	public static void Load (int index, LoadingScreen.loadScreens loadScreen = LoadingScreen.loadScreens.DEFAULT, bool fadeVolume = true, float fadeSpeed = 0.01f, float delay = 0, bool showTip = true, string customTip = "")
	{
		// The game is unpaused before loading and pausing is then blocked, so the player cannot
		// pause while the level changes.
		if (controls != null) {
			if (controls.isPaused ())
				controls.TogglePauseGame (false);

			controls.pauseable = false;
		}
		
		// Resolved lazily and cached in a static. Unity's == null also returns true for a
		// destroyed object, so a loader left over from an unloaded scene is looked up again.
		if (loader == null) {
			if (startgame != null)
				loader = startgame.loadercache;
			else
				loader = GameObject.Find ("Loader").GetComponent<LoadingScreen> ();
		}
		
		// lvl_current is updated before loading starts, so it already names the target level while
		// the loader runs.
		GameManager.lvl_current = index;
		loader.Load (index, loadScreen, fadeVolume, fadeSpeed, delay, showTip, customTip);
	}

	public static int BoolToInt (bool num)
	{
		if (num)
			return (1);
		
		return(0);
	}

	/// <summary>
	/// Only exactly 1 maps to true. For example, 2 and -1 both give false.
	/// </summary>
	public static bool IntToBool (int num)
	{
		if (num == 1)
			return(true);
		
		return(false);
	}

	public static bool IntMatchAsBool (int match, int to)
	{
		if (match == to)
			return(true);
		
		return(false);
	}
}
