/*
 * Base class that caches shared scene objects and their components in Awake so subclasses can use
 * them. It also provides scene loading and small static helpers. Load unpauses the game and
 * switches pausing off, then hands the request to a LoadingScreen that it looks up on the first
 * call.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseScript : MonoBehaviour {

	//AUDIO
	[System.NonSerialized]
	public AudioEngine audioEngine;
	
	//SCRIPTS
	protected PlayerScript view;
	
	protected vp_FPSController mover;
	protected vp_FPSPlayer controller;
	protected vp_FPSCamera camscript;

	protected SlenderMan slender;
	protected Chaser chaser;
	protected GUIManager gamegui;
	protected IntroScript startgame;
	protected LoseScript endgame;
	protected Glitch glitch;

	protected Light sun;
	protected interaction_player_control interaction;
	protected inventory_player_flashlight flashlight;
	protected controls_player_manager controls;
	protected DenserFog fog;
	protected LoadingScreen loader;
	protected AmbientScript ambiance;
	
	//GAMEOBJECTS
	protected GameObject intro;
	protected GameObject cam;
	protected GameObject wepcam;
	protected GameObject guicam;
	protected GameObject crosscam;
	protected GameObject textcam;
	protected GameObject player;
	protected GameObject gamelogic;
	
	//Finds all the necessary objects and grabs their components.
	protected void Awake () {
		// In the main menu, or in any scene without an "FPS" object, every reference below stays
		// null. Subclass code that reads them there sees null.
		if(Application.loadedLevel == GameManager.lvl_mainMenu || !GameObject.Find("FPS")) {return;}
		
		player = GameObject.Find("FPS");
		intro = GameObject.Find("Intro");
		// Slash paths search under the named parent, so these match only the camera nested in
		// "FPS".
		cam = GameObject.Find("FPS/Main Camera");
		wepcam = GameObject.Find("FPS/Main Camera/WeaponCamera");
		guicam = GameObject.Find("GUICam");
		crosscam = GameObject.Find("GUICrossCam");
		textcam = GameObject.Find("GUITextCam");
		gamelogic = GameObject.Find("Game Logic");
		
		// These lookups depend on cam, player and intro having been found above. Calling
		// GetComponent through a null one throws.
		flashlight = cam.GetComponentInChildren<inventory_player_flashlight>();
		mover = player.GetComponent<vp_FPSController>();
		controller = player.GetComponent<vp_FPSPlayer>();
		camscript = cam.GetComponent<vp_FPSCamera>();
		view = cam.GetComponent<PlayerScript>();
		interaction = cam.GetComponent<interaction_player_control>();
		controls = intro.GetComponent<controls_player_manager>();
		
		startgame = intro.GetComponent<IntroScript>();
		gamegui = textcam.GetComponent<GUIManager>();
		
		glitch = intro.GetComponent<Glitch>();
		fog = intro.GetComponent<DenserFog>();
		audioEngine = intro.GetComponent<AudioEngine>();
		
		// The remaining objects are optional per scene. Each is looked up only if it exists;
		// otherwise its field stays null.
		if(GameObject.Find("YouLose")) endgame = GameObject.Find("YouLose").GetComponent<LoseScript>();
		if(player.transform.FindChild("AmbientSounds")) ambiance = player.transform.FindChild("AmbientSounds").GetComponent<AmbientScript>();
		
		if(GameObject.Find("Sun")) sun = GameObject.Find("Sun").light;
		
		if(GameObject.Find("SlenderMan")) slender = GameObject.Find("SlenderMan").GetComponent<SlenderMan>();
		if(GameObject.Find("Chaser")) chaser = GameObject.Find("Chaser").GetComponent<Chaser>();
	}
		
	/* LOAD SCENE
	 * Allows all scripts to load a scene from any object that contains a script
	 * which inherits this script.
	 */
	public void Load(int index, LoadingScreen.loadScreens loadScreen = LoadingScreen.loadScreens.DEFAULT, bool fadeVolume = true, float fadeSpeed = 0.01f, float delay = 0, bool showTip = true, string customTip = "") {
		// This is skipped when Awake returned early and controls is still null.
		if(controls != null) {
			controls.TogglePauseGame(false);
			controls.pauseable = false;
		}
		
		// The loader is resolved on the first call and then reused. It prefers the intro script's
		// cached loader and otherwise uses the component on a "Loader" object.
		if(loader == null) {
			if(startgame != null) {
				loader = startgame.loadercache;
			}
			else {
				loader = GameObject.Find("Loader").GetComponent<LoadingScreen>();
			}
		}
		
		// lvl_current is set before the load is requested, so during loading it already names the
		// target scene.
		GameManager.lvl_current = index;
		loader.Load(index, loadScreen, fadeVolume, fadeSpeed, delay, showTip, customTip);
	}
	
	// DEPRECATED bool to int converter.
	public static int BoolToInt(bool num) {
		if(num) return 1; else return 0;
	}
	// DEPRECATED int to bool converter.
	public static bool IntToBool(int num) {
		// Only exactly 1 maps to true; values such as 2 or -1 give false.
		if(num == 1) return true; else return false;
	}
	// DEPRECATED comparision function.
	public static bool IntMatchAsBool(int match, int to) {
		if(match == to) return true; else return false;
	}
	
	// Finds all game objects on a specific layer, and returns the objects.
	public static GameObject[] FindGameObjectsWithLayer(int layer) {
		// FindObjectsOfType returns only active objects, so inactive objects on the layer are
		// skipped.
		GameObject[] gameObjects = UnityEngine.Object.FindObjectsOfType(typeof(GameObject)) as GameObject[];
		List<GameObject> goList = new List<GameObject>();
		for (int i = 0; i < gameObjects.Length; i++) {
		    if (gameObjects[i].layer == layer) {
		        goList.Add(gameObjects[i]);
		    }
		}
		// With no matches the method returns null rather than an empty array, so callers must
		// check for null.
		if (goList.Count == 0) {
		    return null;
		}
		return goList.ToArray();
	}
}
