/*
 * Runs the in-game input loop and the pause state. After a short delay Start launches the Controls
 * coroutine, which on each frame that is neither paused nor lost counts play time and handles the
 * flashlight, overlay camera, pause request and, in the editor, debug keys. TogglePauseGame stops
 * every coroutine here, swaps GUI, camera, audio, gamma and time scale between play and menu, and
 * on resume restarts Controls. isPaused also reports true during a FreezeManager freeze.
 */
using UnityEngine;
using System.Collections;

public class controls_player_manager : BaseScript
{
	public bool paused = false;
	private bool playerHasControl = false;
	private Camera pausecam;
	
	public bool debug = true;
	public bool pauseable = true;
	
	private Vector3 cambackup;

	private menu_manager menuManager;
	
	private bool guicamtoggle = true;
	private float playtime;
	
	private bool debugPause = false;
	
	private Vector3 playerPosition;
	private Quaternion playerRotation;
	
	private GammaCorrectionEffect overlayGamma;
	private GammaCorrectionEffect mainCamGamma;

	/// <summary>
	/// The pause toggle uses these cached references without null checks, so wepcam, cam,
	/// GUIPauseCam and intro must each provide them.
	/// </summary>
	void Awake()
	{
		base.Awake();	
		overlayGamma = wepcam.GetComponent<GammaCorrectionEffect>();
		mainCamGamma = cam.GetComponent<GammaCorrectionEffect>();
		pausecam = GameObject.Find("GUIPauseCam").camera;	
		menuManager = intro.GetComponent<menu_manager>();	
	}
	
	IEnumerator Start()  
	{
		Invoke("StartControls", 0.2f);		
		CameraManager.ToggleCamera(pausecam, false);
		yield return new WaitForSeconds(0.2f);
		if (menuManager.mainMenu != null)
		{
			menuManager.mainMenu.SetActive(false);
		}
	}
	
	//need this because of a weird bug i cant Start() coroutines at awake() when disabled
	void StartControls()
	{
		StartCoroutine(Controls());
	}
	
	IEnumerator Controls() 
	{		
		
		while(true) 
		{
			// While paused the loop only waits 0.1 s per pass; pausing through TogglePauseGame
			// stops this coroutine outright instead.
			if (paused)	
			{
				yield return new WaitForSeconds(0.1f);
			}
			if(!view.lost && !paused)
			{
				// The fraction carries over: at 0.016 s per frame playtime passes 1 after 63
				// frames, AddTime runs once and 0.008 s stays.
				if ((playtime += Time.deltaTime) >= 1f) { playtime--; GameManager.AddTime(); }
				// Only one action per frame: a flashlight press without control falls through, and
				// debug keys are read only when none of these keys was pressed.
				if (input_manager.FlashlightKeyDown() && playerHasControl)
				{
					flashlight.ToggleFlashlight();
				}
				else if (input_manager.CameraOverlayKeyDown())
				{
					guicamtoggle=!guicamtoggle;
					CameraManager.ToggleCamera(guicam.camera, guicamtoggle);
				}
				else if (input_manager.MenuKeyDown() ) 
				{
					// Pausing needs exactly full Sanity; a refused press plays a glitch and is
					// counted as a failed pause.
					if (view.Sanity==100f && pauseable && !GameManager.loading ) 
					{						
						TogglePauseGame(true);
					}
					else if (pauseable && !GameManager.loading)
					{
						glitch.GlitchEffect(0.12f, 500f);
						GameManager.AddFailedPause();					
					}
				}
				else
				{
					CheckDebug();
				}
			}
				
			yield return null;
		}
	}
	
	
	public void TogglePauseGame (bool pausetoggle) 
	{
		// Also stops Start's pending main-menu hide; Controls is started again only on resume.
		StopAllCoroutines();

		
		//touch the gui
		// This could actually bbe a HUGE performance hit. find out if only on and off is ok.
		menuManager.enabled = pausetoggle;
		gamegui.enabled = !pausetoggle;
			
		if (menuManager.mainMenu != null)
		{
			menuManager.mainMenu.SetActive(pausetoggle);
		}
		
		CameraManager.ToggleCamera (pausecam, pausetoggle);
		AudioListener.pause = pausetoggle;
		
		// set overrall pause
		if (pausetoggle)
		{
			mover.Stop();
			
			camscript.MouseSensitivity = Vector2.zero;
			
			gamegui.InitializeGUI("minorobjective", 3f, GUIManager.displayanimations.NONE, 1);
			overlayGamma.enabled = true;
			mainCamGamma.enabled = false;
			
			// Near zero rather than zero, so a 0.1 s scaled delay would take about 1000 s of real
			// time while paused.
			Time.timeScale = 0.0001f;
			HapticsManager.StopVibration(0);
			iTween.StopByName("TimeWarp");
		}
		else
		{
			// Re-read from the save on each resume and clamped: a stored 0 becomes 1, a stored 15
			// becomes 10.
			float sens = Mathf.Clamp(SaveManager.GetFloat("MouseSensitivity"), 1f, 10f);
			GameManager.MouseInverted = IntToBool( SaveManager.GetInt("MouseInvert") );
			camscript.MouseSensitivity = new Vector2(sens, sens);
			
			gamegui.Reset();
			
			Time.timeScale = 1f;
			
			StartCoroutine(Controls());
			
			overlayGamma.enabled = false;
			mainCamGamma.enabled = true;
			// Copies the gamma used while paused onto the main camera so a change made during the
			// pause carries into play.
			mainCamGamma.gamma = overlayGamma.gamma;
			
			// paused still holds the old state because it is assigned last, so the autosave runs
			// only when leaving an actual pause.
			if (paused)
			{
				Invoke ("Save", 0.1f);
			}
		}
		
		paused = pausetoggle;		
	}
	
	
	
	public bool isPaused() 
	{
		return paused || FreezeManager.isFrozen;
	}
	
	
	public bool hasControl() 
	{
        return playerHasControl;
	}
	
	/// <summary>
	/// Changes the movement controller, camera look and interaction together and always stops the
	/// mover; ToggleMouse changes only camera look and the control flag.
	/// </summary>
	public void TogglePlayerControls(bool toggle) 
	{        
        if(Debug.isDebugBuild) Debug.Log("Toggling player controls: " + toggle);
        
		playerHasControl = toggle;
		
		controller.enabled = toggle;
		camscript.enabled = toggle;
		interaction.enabled = toggle;
		mover.Stop();
	}
	
	public void ToggleMouse(bool toggle) 
	{
        if (Debug.isDebugBuild) Debug.Log("Toggling mouse: " + toggle);
        
		camscript.enabled = toggle;
		playerHasControl = toggle;
	}

	///////////////----DEBUG----///////////////

	void CheckDebug()
	{
		// Each key is checked separately, so several can fire in one frame.
		if (debug && Application.isEditor)
		{
			if (Input.GetKeyDown("f1")) 
			{
				slender.isEnabled(true);
	
				view.maxrange = 30f;
				view.minrange = 10f;
				fog.targetfog = 0.10f;
				RenderSettings.fogDensity = 0.1f;
				view.ProgressChange(7, 99);
				gamegui.InitializeGUI("page",4f,GUIManager.displayanimations.FADEINOUT, 1);
		
			}
			
			if (Input.GetKeyDown("f2")) 
			{
				slender.isEnabled(true);
	
				view.ProgressChange(view.progress + 1, 99);
				gamegui.InitializeGUI("page",4f,GUIManager.displayanimations.FADEINOUT, 1);
			}

			if (Input.GetKeyDown("f3")) 
			{
				view.ProgressChange(8, 99);
				endgame.PlayerLost(true, 9999);
			}
			if (Input.GetKeyDown("f4"))
			{
				view.toolong = 60;
			}
			
			// Level-specific environment switch, skipped on lvl_kate; afterwards the player is
			// moved to a Teleport object if one exists.
			if (Input.GetKeyDown("f6") && Application.loadedLevel != GameManager.lvl_kate) 
			{
				camera_effects_tween cameraEffectsTween;
				
				if (Application.loadedLevel==GameManager.lvl_facility || Application.loadedLevel==GameManager.lvl_intro)
				{		
					//Debug Only: i use this in the editor to switch between day and night	
					if (Application.loadedLevel==GameManager.lvl_facility && RenderSettings.skybox != null) RenderSettings.skybox.SetFloat("_Blend", 1f);
			
					if (sun!=null)
					{
						if (Application.loadedLevel!=GameManager.lvl_intro) sun.enabled = false;
						cameraEffectsTween = GameObject.Find("Game Logic").GetComponentInChildren<camera_effects_tween>();
						cameraEffectsTween.twoWay = false;
						cameraEffectsTween.currentDistance = -1f;
					}
					
					if (Application.loadedLevel!=GameManager.lvl_intro)
					{
						GameObject.Find("FPS/AmbientSounds").GetComponent<AmbientScript>().ToggleOutside(false);
					}
				}
				else if (Application.loadedLevel==GameManager.lvl_mountains)
				{
					ObjectiveManager.SetObjective(ObjectiveManager.objectives.ESCAPE,false);
					
					GameObject.Find("Fire Emitter Large").GetComponent<FirePoints>().SpawnFire();
					GameObject.Find("Fire Emitter Medium").GetComponent<FirePoints>().SpawnFire();
					GameObject.Find("Fire Emitter Small").GetComponent<FirePoints>().SpawnFire();
					
					GameObject.Find("Light Settings_Fire").GetComponent<camera_effects_tween>().currentDistance = -1f;
					
					if(GameObject.Find("Pano"))
						GameObject.Find("Pano").SetActive(false);
					
					GameObject.Find("Storage Building").SetActive(false);
					
                	// Below quality level 2 the sun is switched off instead of calling
                	// TurnOnLightAndScatter.
                	if(QualitySettings.GetQualityLevel () < 2)
                		Game.sun.enabled = false;
                	else
						TurnOnLightAndScatter.instance.OnTriggerEnter();
					
					ambiance.fire = true;
					Game.audioEngine.withinsight.Stop("");
					
					Game.ambiance.PlaySound();
				}

				if (GameObject.Find("Teleport")) 
				{
					view.transform.parent.position = GameObject.Find("Teleport").transform.position ;					
				}					
			}

			if (Input.GetKeyDown("f7"))
			{
				glitch.GlitchEffect(Random.Range(0.06f,1f),Random.Range(0,100));
			}
			
			if (Input.GetKeyDown("f8")) 
			{
				inventory_player_manager.AddItem("Flashlight");
			}
			
			if (Input.GetKeyDown("f9")&&chaser!=null) 
			{
				RaycastHit chaserhit = new RaycastHit();
			
				// Nothing happens if the ray hits no collider.
				if ( Physics.Raycast(view.transform.position, view.transform.forward, out chaserhit) )
				{				
					chaser.nav.SetDestination(chaserhit.point);
				}
			}
			
			if(Input.GetKeyDown("f10")&&Game.chaserv2 != null)
			{
				Game.chaserv2.isEnabled(true);
			}
			
			if(Input.GetKeyDown("f11"))
			{
				player.transform.position = GameObject.Find("Teleport2").transform.position;
				camscript.SetAngle(GameObject.Find("Teleport2").transform.localEulerAngles.y,camscript.Angle.y);
				if(Application.loadedLevel == GameManager.lvl_homestead)
				{
					ChangeEnvironment changeEnvironment = FindObjectOfType(typeof(ChangeEnvironment)) as ChangeEnvironment;
					changeEnvironment.ChangeEnv (true);
					RenderSettings.fogColor = changeEnvironment.newSettings.endingFogColor;
		            RenderSettings.fogDensity = changeEnvironment.newSettings.endingDensity;
		            RenderSettings.fogStartDistance = changeEnvironment.newSettings.endingDistanceNear;
		            RenderSettings.fogEndDistance = changeEnvironment.newSettings.endingDistanceFar;
					changeEnvironment.cellarRegion.currentDistance = changeEnvironment.cellarRegion.activationDistance - 1.0f;
					changeEnvironment.cellarRegion.Update();
					
					if(GameManager.retry == 1 && !inventory_player_manager.HasItem("Gas Canister")) 
					{
						inventory_player_manager.AddItem("Gas Canister");
					} else {
						changeEnvironment.ChangeEnv2(true);
						changeEnvironment.siloTweenToActivate.currentDistance = -1.0f;
					}
				}
			}
			
			if(Input.GetKeyDown("f12"))
			{
				// Freezes time and audio without touching paused, so Controls keeps running and a
				// second F12 resumes.
				if(!debugPause)
				{
					AudioListener.pause = true;
					Time.timeScale = 0.0001f;
					debugPause = true;
				}
				else 
				{
					Time.timeScale = 1f;
					AudioListener.pause = false;
					debugPause = false;
				}
			}
			
		}
	}
	
	/// <summary>
	/// Named method so the resume path can schedule AutoSave through Invoke.
	/// </summary>
	void Save() {
		AutoSave.Save();
	}
	
}
