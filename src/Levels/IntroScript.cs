/*
 * Runs at scene start for the main menu and each gameplay level. Awake makes sure global setup,
 * the Loader object and the cameras exist. Start applies saved settings and, outside the main
 * menu, prepares the player and calls SetupScene, which switches on the level index to set
 * objectives, items, stats and cameras. GameManager.retry is shared state: zero means a fresh
 * start, and a positive value picks a checkpoint that StartFromCheckPoint reapplies before setting
 * retry back to zero.
 */
using UnityEngine;
using System.Collections;

public class IntroScript : BaseScript
{	
    [System.NonSerialized] public bool gamestarted = false;
	[System.NonSerialized] public LoadingScreen loadercache;
	
	private void Awake()
	{
		if (!Setup.initialized)
		{
			Setup.Init();
		}
		
		//Re-Create Loader on scene load...
		if (!GameObject.Find("Loader"))
		{
			// The instance is renamed Loader so that the Find below, and later scene loads, can
			// locate it instead of creating another.
			GameObject loader = Instantiate(Resources.Load("Prefabs/Loader", typeof(GameObject)), Vector3.zero, Quaternion.identity) as GameObject;
			loader.name = "Loader";
		}
		loadercache = GameObject.Find("Loader").GetComponent<LoadingScreen>();
		
        base.Awake();
		CameraManager.SetupCameras();
        GameManager.InitializePlayerPrefs();
    }

    private void Start()
    {
        GameManager.ApplyGraphicsSettings();
		GameManager.ApplyAudioSettings();
        // ResetTimes is skipped when starting from a checkpoint, meaning retry is above zero.
        if (GameManager.retry == 0)
            GameManager.ResetTimes();
		
		FlashbackManager.Clear();
		
		if (Application.loadedLevel == GameManager.lvl_mainMenu)
		{
			GameManager.retry = 0;
		}
		
		//Return after applying options settings because player hasn't initialize if main menu.
		if(Application.loadedLevel == GameManager.lvl_mainMenu || player == null)
		{
			// Save only wraps AutoSave.Save so that Invoke can call it by name after a short
			// delay.
			Invoke("Save", 0.1f);
			return;
		}

		GameManager.ApplyGameplaySettings();
        // Unloading unused assets and forcing a collection here moves that cost to level start
        // rather than gameplay.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
        cam.SetActive(true);
		GameManager.timesBurned = 0;
		
		gamestarted = true;
        // Time scale is set back to 1 in case the previous scene left it at another value.
        Time.timeScale = 1;
        controls.TogglePlayerControls(true);
        if (Debug.isDebugBuild)
            Debug.Log("Game Started");
        inventory_player_manager.ClearInventory();
        // SetupScene runs first, and the checkpoint coroutine waits 0.2 seconds, so checkpoint
        // changes land on top of the level's default setup.
        SetupScene(Application.loadedLevel);
		if(GameManager.retry > 0) StartCoroutine(StartFromCheckPoint());
    }
	
    private void Update()
    {
        // Copies the current fog into global shader properties every frame, so shaders using
        // FogColor, FogStart and FogEnd follow runtime fog changes such as the homestead
        // checkpoint's. Distances travel in the x component.
        Shader.SetGlobalColor("FogColor", RenderSettings.fogColor);
        Shader.SetGlobalVector("FogStart", new Vector4(RenderSettings.fogStartDistance, 0.0f, 0.0f, 0.0f));
        Shader.SetGlobalVector("FogEnd", new Vector4(RenderSettings.fogEndDistance, 0.0f, 0.0f, 0.0f));
    }
	
	public void SetupScene(int scene)
	{
        if (Debug.isDebugBuild)
			Debug.Log("Current scene index is: " + scene);
		Invoke("Save", 1);
        // The saved int keyed by the level index records whether this level was reached before. On
        // the first visit it is set to 1 and the progress GUI is shown.
        if (!IntToBool(SaveManager.GetInt(Application.loadedLevel.ToString())))
        {
            SaveManager.SetInt(Application.loadedLevel.ToString(), 1);
            gamegui.InitializeGUI("progress", 4, GUIManager.displayanimations.FADEINOUT);
        }
		// Each case adds one to that level's played-count stat; most also set an objective and
		// give the flashlight.
		switch (scene)
		{
			case GameManager.lvl_intro: //Intro
                LeaderboardManager.UpdateStat("INTRO_TIMES_PLAYED",1);
                // Start turned player controls on just before this call, so disabling them 0.1
                // seconds later leaves the intro without player input.
                Invoke("DisableControls", 0.1f);
                Game.controls.pauseable = false;
                CameraManager.ToggleCamera(Game.crosscam.camera, false);
                CameraManager.ToggleCamera(Game.guicam.camera, false);
                CameraManager.ToggleCamera(Game.wepcam.camera, false);
                if (!GameManager.VREnabled())
                {
                    CameraManager.ToggleCamera(Game.cam.camera, false);
                }
                else
                {
                    // In VR the main camera stays on but renders only layer 26 (mask 1 << 26) over
                    // a solid colour, instead of being switched off.
                    CameraManager.SetCameraCullingMask(cam.camera, 1 << 26, CameraClearFlags.SolidColor);
                }
                // The intro relies on a DoorStates component on the game logic object.
                gamelogic.GetComponent<DoorStates>().Init();
                break;
			case GameManager.lvl_forest: //Forest
                LeaderboardManager.UpdateStat("FOREST_TIMES_PLAYED",1);
				ObjectiveManager.SetObjective(ObjectiveManager.objectives.FINDCLUES,false);
                inventory_player_manager.AddItem("Flashlight");
				// The flashlight is toggled half a second after it is added to the inventory.
				Invoke("SwitchToFlashlight", 0.5f);
				break;
            case GameManager.lvl_forest2: //Genesis
                LeaderboardManager.UpdateStat("GENESIS_TIMES_PLAYED", 1);
                ObjectiveManager.SetObjective(ObjectiveManager.objectives.FINDPAGES, false);
                inventory_player_manager.AddItem("Flashlight");
                Invoke("SwitchToFlashlight", 0.5f);
                break;
			case GameManager.lvl_facility: //Facility
                LeaderboardManager.UpdateStat("FACILITY_TIMES_PLAYED",1);
                Game.controls.pauseable = false;
				ObjectiveManager.SetObjective(ObjectiveManager.objectives.EXPLORE,false);
                inventory_player_manager.AddItem("Flashlight");
                FindObjectOfType<interaction_player_switch>().SpawnSwitches();
                break;
            case GameManager.lvl_flashback: //Elevator
                LeaderboardManager.UpdateStat("FLASHBACK_TIMES_PLAYED", 1);
                ObjectiveManager.hideInstruct = false;	
                ObjectiveManager.playedOutsideWarn = false;
                ObjectiveManager.SetObjective(ObjectiveManager.objectives.EXPLORE, false);
                inventory_player_manager.AddItem("Flashlight");
                GameObject.Find("TVCam").camera.enabled = true;
				// On return from the Charlie level: outdoor ambience, elevator light tween forced
				// to its end colour, explore music and teddy highlight off, and the player placed
				// at the completion point facing its yaw. Only this flag is cleared here.
				if (FlashbackManager.charlieLevelCompleted)
				{
					ambiance.outside = true;
					GameObject.Find("TweenLightElevator").GetComponent<camera_effects_tween>().currentDistance = -1;
					GameObject.Find("TweenLightElevator").GetComponent<camera_effects_tween>().enabled = false;
					RenderSettings.ambientLight = GameObject.Find("TweenLightElevator").GetComponent<camera_effects_tween>().endingAmbientLightColor;
					GameObject.Find("ExploreMusic").SetActive(false);
					GameObject.Find("teddybroken").GetComponent<interaction_player_bear>().bHighlightable = false;
					Transform spawn = GameObject.Find("CharlieLevelCompletePoint").transform;
					player.transform.position = spawn.position;
                    camscript.SetAngle(spawn.localEulerAngles.y, camscript.Angle.y);
					FlashbackManager.charlieLevelCompleted = false;
				}
				// The Kate and Homestead returns share one spawn point and both close the door
				// behind the player; they differ only in which object is hidden.
				if (FlashbackManager.kateLevelCompleted)
				{
					interaction_player_vhstape.CloseDoorBehindPlayer();
					GameObject.Find("KateItems").SetActive(false);
					Transform spawn = GameObject.Find("KateHomesteadLevelCompletePoint").transform;
					player.transform.position = spawn.position;
                    camscript.SetAngle(spawn.localEulerAngles.y, camscript.Angle.y);
				}
				if (FlashbackManager.homesteadLevelCompleted)
				{
					interaction_player_vhstape.CloseDoorBehindPlayer();
					GameObject.Find("cb_39").SetActive(false);
					Transform spawn = GameObject.Find("KateHomesteadLevelCompletePoint").transform;
					player.transform.position = spawn.position;
                    camscript.SetAngle(spawn.localEulerAngles.y, camscript.Angle.y);
				}
				break;
			case GameManager.lvl_mountains: //Mountains
                LeaderboardManager.UpdateStat("MOUNTAINS_TIMES_PLAYED",1);
				// Music and indoor ambience are set only on a fresh start, because a checkpoint
				// retry sets its own ambience in StartFromCheckPoint.
				if (GameManager.retry == 0)
				{
					Invoke("MountainMusic", 0.2f);
					ambiance.outside = false;
				}
				ObjectiveManager.SetObjective(ObjectiveManager.objectives.FINDKATE, false);
                inventory_player_manager.AddItem("Flashlight");
				break;
            case GameManager.lvl_charlie: //Charlie Level
                LeaderboardManager.UpdateStat("CHARLIE_TIMES_PLAYED", 1);
				ObjectiveManager.SetObjective(ObjectiveManager.objectives.CHARLIE, false);
				camscript.SetAngle(-36, 30);
				break;
			case GameManager.lvl_kate: //Kate Level
                LeaderboardManager.UpdateStat("KATE_TIMES_PLAYED", 1);
                ObjectiveManager.hideInstruct = false;
                ObjectiveManager.playedOutsideWarn = false;
                inventory_player_manager.AddItem("Flashlight");
				break;
			case GameManager.lvl_homestead: //Homestead
                // The player is made invincible here. The homestead intro runs only on a fresh
                // start, and a retry makes the game pauseable immediately.
                view.invincible = true;
				CameraGUI.ChangeToPlayMode();
                LeaderboardManager.UpdateStat("HOMESTEAD_TIMES_PLAYED", 1);
				ObjectiveManager.SetObjective(ObjectiveManager.objectives.HOMESTEADCLUES,false);
				if (GameManager.retry == 0)
				{
					Game.controls.pauseable = false;
					HomsteadIntro.StartHomeSteadIntro();
				}
                else
                {
                    controls.pauseable = true;
                }
				break;
		}
	}

    public void SwitchToFlashlight()
    {
        flashlight.ToggleFlashlight();
    }

	public IEnumerator StartFromCheckPoint()
	{
		// The wait lets Start and SetupScene finish first. The Kate level gets no checkpoint
		// changes, but retry is still reset at the end.
		yield return new WaitForSeconds(0.2f);
		if (Application.loadedLevel != GameManager.lvl_kate)
		{
			if (Application.loadedLevel == GameManager.lvl_facility || Application.loadedLevel == GameManager.lvl_intro)
			{
				if (Application.loadedLevel == GameManager.lvl_facility && RenderSettings.skybox != null)
				{
					RenderSettings.skybox.SetFloat("_Blend", 1);
				}
				controls.pauseable = true; //Turn this on for facility & checkpoint in case start from bench
				// When a sun exists, it is switched off and the game-logic light tween is made
				// one-way and forced to its end, matching the indoor state. The flashlight is then
				// switched on if it is off.
				if (sun != null)
				{
					sun.enabled = false;
					GameObject.Find("Game Logic").GetComponentInChildren<camera_effects_tween>().twoWay = false;
					GameObject.Find("Game Logic").GetComponentInChildren<camera_effects_tween>().currentDistance = -1;
				}
				GameObject.Find("FPS/AmbientSounds").GetComponent<AmbientScript>().ToggleOutside(false);
				if (!flashlight.isOn())
				{
					flashlight.ToggleFlashlight();
				}
			}
			else if (Application.loadedLevel == GameManager.lvl_mountains)
			{
				// Restores the fire stage: fire ambience, the escape objective, PlayWithTime on
				// the player, all three fire emitters spawned and the fire light tween forced to
				// its end. Quality levels 0 and 1 just disable the sun; higher levels run the
				// light-and-scatter trigger instead.
				ambiance.fire = true;
				ambiance.outside = false;
				Game.ambiance.PlaySound();
				ObjectiveManager.SetObjective(ObjectiveManager.objectives.ESCAPE, false);
				Game.player.AddComponent<PlayWithTime>();
				GameObject.Find("Fire Emitter Large").GetComponent<FirePoints>().SpawnFire();
				GameObject.Find("Fire Emitter Medium").GetComponent<FirePoints>().SpawnFire();
				GameObject.Find("Fire Emitter Small").GetComponent<FirePoints>().SpawnFire();
                GameObject.Find("Light Settings_Fire").GetComponent<camera_effects_tween>().currentDistance = -1;
                if (GameObject.Find("Pano"))
                {
                    GameObject.Find("Pano").SetActive(false);
                }
                GameObject.Find("Storage Building").SetActive(false);
				if (QualitySettings.GetQualityLevel() < 2)
				{
					Game.sun.enabled = false;	
				}
				else
				{
					TurnOnLightAndScatter.instance.OnTriggerEnter();
				}
			}
			else if (Application.loadedLevel == GameManager.lvl_homestead)
			{
				// Applies the environment change and copies its ending fog values straight into
				// RenderSettings. The cellar region's distance is then set one below its
				// activation distance, and its Update is called at once.
				ChangeEnvironment checkpointSettings = FindObjectOfType(typeof(ChangeEnvironment)) as ChangeEnvironment;
				checkpointSettings.ChangeEnv(true);
				RenderSettings.fogColor = checkpointSettings.newSettings.endingFogColor;
				RenderSettings.fogDensity = checkpointSettings.newSettings.endingDensity;
				RenderSettings.fogStartDistance = checkpointSettings.newSettings.endingDistanceNear;
				RenderSettings.fogEndDistance = checkpointSettings.newSettings.endingDistanceFar;
                checkpointSettings.cellarRegion.currentDistance = checkpointSettings.cellarRegion.activationDistance - 1;
                checkpointSettings.cellarRegion.Update();
                //TheCellar Block
                if (GameManager.retry ==  1 && !inventory_player_manager.HasItem("Gas Canister"))
				{
					ObjectiveManager.SetObjective(ObjectiveManager.objectives.FINDGASCANISTER, false);
                    inventory_player_manager.AddItem("Gas Canister");
				}
                else
				{
					checkpointSettings.ChangeEnv2(true);		
					checkpointSettings.siloTweenToActivate.currentDistance = -1f;
					//TheSilo Block
					if (GameManager.retry == 3)
					{
						// The chase trigger is read through the exit object before that object is
						// deactivated, because GameObject.Find skips inactive objects.
						GameObject.Find("CloseChurchDoorExit").GetComponent<HomeSteadSlamDoor2>().houseChaseTriggerToSetActive.SetActive(true);
						GameObject.Find("CloseChurchDoorExit").SetActive(false);
						GameObject.Find("Enter Attic").SetActive(false);
						GameObject.Find("Enter House").SetActive(false);
					}
				}
			}
			if(GameManager.retry > 0){
				GameObject teleport;
				// Markers are named Teleport for retry 1 and TeleportN above that, so retry 3
				// looks for Teleport3. If no marker exists, the player keeps the level's start
				// position.
				if(GameManager.retry == 1)
				{
					teleport = GameObject.Find("Teleport");
				}
				else
				{
					teleport = GameObject.Find("Teleport" + GameManager.retry);
				}
				if (teleport != null)
				{
					player.transform.position = teleport.transform.position;
					camscript.SetAngle(teleport.transform.localEulerAngles.y, camscript.Angle.y);
				}	
			}
			if (GameManager.VREnabled())
			{
				// The VR camera and DummyFPS are aligned to the player because the teleport above
				// moved only the player.
				GameObject VrCam = GameObject.Find("OVRMain Camera");
				Transform DummyFPS = GameObject.Find("DummyFPS").transform;
				VrCam.transform.position = player.transform.position;
				DummyFPS.transform.rotation = player.transform.rotation;
			}
		}
		// One frame later retry returns to 0, so the next scene load counts as a fresh start
		// unless retry is set again.
		yield return null;
		GameManager.retry = 0;
	}
	
	/// <summary>
	/// These small wrappers exist so that Invoke can call them by name after a delay.
	/// </summary>
	private void DisableControls()
	{
		controls.TogglePlayerControls(false);	
	}
	
	private void MountainMusic()
	{
		audioEngine.withinsight.Play();
	}

    private void Save()
    {
        AutoSave.Save();
    }
}
