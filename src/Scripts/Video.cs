/*
 * Plays a full-screen movie. The screen stays black until the movie is ready and half a second has
 * passed since enabling; then the movie is drawn on screen or, in VR, on the theatre material. A
 * key press, crouch, joystick select or the movie ending calls Stop. Stop runs its work only once
 * and hands off to StopLogic, which loads the next scene or restores the in-game cameras.
 */
using UnityEngine;

public class Video : MonoBehaviour {
	
	public MovieTexture video;
	public float holdblack;
	public AudioSource audio;
	private float startTime;
	private bool played = false;
	private bool stopped = false;
	private Texture2D texture;
	private GameObject vrintrocam;
	private GameObject vrtheatre;
	public bool loadNext = true;
	private float alphaFadeValue = 1.0f;
	
	void OnEnable() {
		startTime = Time.time;	
	}
	
	void Awake() {
		// Time scale is reset to 1 so that Time.time and the Invoke delays used later actually
		// advance.
		Time.timeScale = 1f;
		texture = TextureBuilder.CreateBlackTexture();
		
		vrintrocam = GameObject.Find("OVRTheatre");
		if(vrintrocam == null) {
			vrintrocam = GameObject.Find("OVRCameraController");
		}
		
		vrtheatre = GameObject.Find("MovieTheatre");
		
		WiiUInput.AssignAudioSourceToGamePad(audio);	
	}
	
	public void Play() {
		// Once stopped, Play does nothing. Only Stop sets the stopped flag, so a stopped Video
		// cannot restart.
		if(!stopped) {
			this.enabled = true;
			played = false;
		}
	}
	public void Stop() {
		if(!stopped) {
			this.enabled = false;
			
			// startTime is reset here, so holdblack is measured from the moment of stopping.
			startTime = Time.time;
			stopped = true;
			if(audio != null) {
				audio.Stop();
			}
			video.Stop();
			
			// A non-null Game.values marks an in-game scene, and only there is the VR camera
			// hidden.
			if(Game.values != null && vrintrocam != null) {
				vrintrocam.SetActive(false);
			}
			
			StopLogic();
		}
	}
	public bool isPlaying() {
		return video.isPlaying;
	}
	
	void OnGUI () {
	    if(Event.current.type == EventType.KeyDown) {
	    	Stop();
	    }
		// The 0.5 second wait is measured from the startTime set in OnEnable.
		if(video.isReadyToPlay && !played && startTime + 0.5f < Time.time && !stopped) {
			if(GameManager.VREnabled() == true) {
				vrtheatre.renderer.material.mainTexture = video;
				vrtheatre.renderer.material.SetColor("_Color", Color.white);
				vrintrocam.SetActive(true);
			}
			if(audio != null) {
				audio.Play();
			}
			video.Play();
			played = true;
		}
		else if(!played) {
			// Until the movie starts, a black texture covers the screen.
			GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height), texture, ScaleMode.StretchToFill);
		}

		if(video.isPlaying) {			
			if(GameManager.VREnabled() == false) {
	 			GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height), video, ScaleMode.StretchToFill);
			}
		}
		else if(played && alphaFadeValue > 0f) {
			// Once the movie has played and finished, a black overlay is drawn and Stop runs.
			if(startTime + holdblack < Time.time) {
				alphaFadeValue = Mathf.Clamp01(alphaFadeValue - 0.01f);
			}
			GUI.color = new Color(1.0f, 1.0f, 1.0f, alphaFadeValue);
			GUI.DrawTexture(new Rect (0, 0, Screen.width, Screen.height), texture, ScaleMode.StretchToFill);
			Stop();
		}
		else if(played) {
			this.enabled = false;
		}
	}
	
	void Update() {
		if(input_manager.CrouchKeyDown() || input_manager.JoystickSelectDown()) {
			Stop();
		}
	}
	
	private void CarDoorSound() {
		Game.controls.TogglePlayerControls(true);
		Game.audioEngine.cardoor.Play(1.0f, null, string.Empty, 500f, false);
	}
	
	private void SetPausable() {
		Game.gamegui.InitializeGUI("runtutorial", 5f, GUIManager.displayanimations.FADEINOUT, 1);
		Game.controls.pauseable = true;
	}
	
	private void StopLogic() {
		// index is the next scene in build order.
		int index = Application.loadedLevel + 1;

		if(Game.values != null) {
			if(Debug.isDebugBuild) Debug.Log("VIDEO: Post Video Play Logic");
			// In game with loadNext set, it loads the next scene using holdblack as the delay and
			// skips the camera restore.
			if(loadNext) { //Used as an Intro video transition.
				if(Debug.isDebugBuild) Debug.Log("VIDEO: Loading next Playing X360VideoPlayer");
				Game.Load(index, LoadingScreen.loadScreens.BLACK, true, 0.01f, holdblack, true, string.Empty);
				return;
			}
			
			Game.ambiance.enabled = true;
			// Otherwise the in-game cameras come back. In VR the main camera only gets a new
			// culling mask and a skybox clear.
			CameraManager.ToggleCamera(Game.crosscam.camera, true);
			CameraManager.ToggleCamera(Game.guicam.camera, true);
			CameraManager.ToggleCamera(Game.wepcam.camera, true);
			if(!GameManager.VREnabled()) {
				CameraManager.ToggleCamera(Game.cam.camera, true);
			} else {
				CameraManager.SetCameraCullingMask(Game.cam.camera, 2013265919, CameraClearFlags.Skybox);
			}
			
			ObjectiveManager.SetObjective(ObjectiveManager.objectives.FINDHOUSE, false);
			// After 0.5 seconds controls return with a car door sound. Pausing and the tutorial
			// text follow at 5.5 seconds.
			Invoke("CarDoorSound", 0.5f);
			Invoke("SetPausable", 5.5f);
			if(Debug.isDebugBuild) Debug.Log("VIDEO: Post Video Play Logic End");
		} else {
			if(Debug.isDebugBuild) Debug.Log("VIDEO: Out of Game Video Post Play Logic");
			// Outside the game, the credits scene returns to the main menu and any other scene
			// loads the next index. With loadNext false nothing is loaded.
			if(loadNext && Application.loadedLevel == GameManager.lvl_credits) { //Loads main menu after outro is over.
				GameObject.Find("Loader").GetComponent<LoadingScreen>().Load(GameManager.lvl_mainMenu, LoadingScreen.loadScreens.DEFAULT, true, 0.01f, 0f, false, string.Empty);
			} else if(loadNext) { //Intro video
				GameObject.Find("Loader").GetComponent<LoadingScreen>().Load(index, LoadingScreen.loadScreens.DEFAULT, true, 0.01f, 0f, false, string.Empty);
			}
		}
	}
}
