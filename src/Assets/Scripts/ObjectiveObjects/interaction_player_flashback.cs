/*
 * Drives the flashback sequence from the TV. A click in the kate level turns off the flashlight,
 * locks the controls and flies the detached camera to the TV camera over 5 seconds.
 * StartTransition, sent by iTween on completion, swaps the scene into the storm and moves the
 * player and camera, and resets the door and window states. FinishTransition hands the camera back
 * to the player and schedules the SECUREHOUSE instructions. OnEnable must find every named object
 * first, since the later steps use those cached references.
 */
using UnityEngine;

public class interaction_player_flashback : interaction_player_object
{
	private DontLeaveHouse dontleave;
	private DoorStates doorstates;
	private WindowStates windowstates;
	private camera_effects_tween tweener;
	private Light girllight;
	private light_effects_flicker girllightflicker;
	private GameObject flashback;
	private GameObject rain;
	private Texture GUIplay;
	private Transform girlcam;
	private Transform tvcam;
	private ToggleVisiblePlayRegion regionCtrl;
	private Animation girlanim;
	
	private void OnEnable()
	{
		girllight = GameObject.Find("GirlLight").light;
		girllightflicker = girllight.GetComponent<light_effects_flicker>();
		// The play texture is swapped onto the GUI_Rec renderer during StartTransition.
		GUIplay = Resources.Load("Textures/Camera/play", typeof(Texture)) as Texture;
		girlanim = GameObject.Find("Kate_Sequence").animation;
		tvcam = GameObject.Find("TVCam").transform;
		girlcam = GameObject.Find("GirlCam").transform;
		rain = GameObject.Find("FPS/RainFallSystem");
		flashback = GameObject.Find("Transition");
		tweener = flashback.GetComponentInChildren<camera_effects_tween>();
		dontleave = gamelogic.GetComponent<DontLeaveHouse>();
		doorstates = gamelogic.GetComponent<DoorStates>();
		windowstates = gamelogic.GetComponent<WindowStates>();
		regionCtrl = dontleave.GetComponent<ToggleVisiblePlayRegion>();
        cHighlightColor = cObjectiveColor;
        _ObjectClicked = OnObjectClicked;
		// Rain stays off until StartTransition turns it on.
		rain.SetActive(false);
	}
	
	private void OnObjectClicked(bool pbClicked)
	{
		// isHighlightable limits the sequence to the kate level.
		if(pbClicked && isHighlightable())
		{
			// Only switched off if on, so the flashlight is dark during the sequence.
			if(flashlight.isOn())
				flashlight.ToggleFlashlight();
			controls.pauseable = false;
			controls.TogglePlayerControls(false);

			// Detaching lets the tween move the camera in world space without the player's
			// transform dragging it.
			CameraManager.GetCurrentCamera(cam).transform.parent = null;

			// In VR the camera stops 2 units below the TV camera. Both branches look at the TV
			// camera's first child.
			if(GameManager.VREnabled())
				iTween.MoveTo(CameraManager.GetCurrentCamera(cam),iTween.Hash("position",tvcam.transform.position - new Vector3(0,2,0), "looktarget",tvcam.transform.GetChild(0).position,
				                                 "time",5,
				                                 "smoothtype",iTween.EaseType.linear,
				                                 "oncomplete", "StartTransition",
				                                 "oncompletetarget", gameObject));
			else
				iTween.MoveTo(CameraManager.GetCurrentCamera(cam),iTween.Hash("position",tvcam.transform.position, "looktarget",tvcam.transform.GetChild(0).position,
				                                 "time",5,
				                                 "smoothtype",iTween.EaseType.linear,
				                                 "oncomplete", "StartTransition",
				                                 "oncompletetarget", gameObject));
				                              
		}
	}
	
	public void StartTransition()
	{
		GameObject.Find("Skybox").SetActive(false);
		CameraManager.ZeroCamera(cam, true);
		audioEngine.thunder.Play(1.0f);
		audioEngine.Openings.Volume(0);
		girlcam.camera.enabled = false;
		controls.pauseable = false;
		// The intro audio starts 0.3 s after the thunder.
		Invoke("Audio", 0.3f);
		// Hides every renderer under the GUI camera except GUI_Rec, which gets the play texture.
		foreach(Renderer r in guicam.GetComponentsInChildren<Renderer>())
		{
			if(r.name == "GUI_Rec")
				guicam.transform.FindChild("GUI_Rec").renderer.material.SetTexture("_MainTex", GUIplay);
			else
				r.enabled = false;
		}
		// Drops the near clip plane to 0.01. FinishTransition restores it to 0.2.
		CameraManager.SetClippingRange(cam.camera, 0.01f, -1);
		regionCtrl.ToggleRegion(true);

		tweener.twoWay = false;
		tweener.currentDistance = -1;
		rain.SetActive(true);
		// Layer 0 is Unity's Default layer.
		rain.layer = 0;

		controls.TogglePlayerControls(false);
		CameraManager.GetCurrentCamera(cam).transform.parent = null;
		girlanim.CrossFade("idle");
		// The camera takes the girl camera's position and rotation, while the player body moves to
		// the Transition object.
		CameraManager.GetCurrentCamera(cam).transform.position = girlcam.transform.position;
		CameraManager.SetRotation(cam, girlcam.transform.rotation);
		ambiance.Lightning();
		player.transform.position = flashback.transform.position;
		ambiance.storm = true;
		ambiance.PlaySound();
		audioEngine.suspended.Play(1.0f);
		sun.enabled = false;
		view.Stamina = 100.0f;

		// Door and window states are set up fresh for the storm scene.
		doorstates.Init();
		windowstates.Init();
	}
	
	public void Transition()
	{
		// Tweens along the "GirlCamPath" path over 3 s. Completion is sent to the girl animation
		// object, not this one.
		iTween.MoveTo(CameraManager.GetCurrentCamera(cam), iTween.Hash("path",iTweenPath.GetPath("GirlCamPath"),
		                                 "time",3,
		                                 "smoothtype",iTween.EaseType.easeInOutElastic,
		                                 "oncomplete", "FinishTransition",
		                                 "oncompletetarget", girlanim.gameObject));
		
	}
	
	public void FinishTransition()
	{
		audioEngine.Openings.Volume(0.8f);
		girllightflicker.enabled = true;
		// The girl light flickers for 0.2 s, then DisableFlickerLight turns it off.
		Invoke("DisableFlickerLight", 0.2f);
		// The camera sits 0.3 above the player and is then parented back to the player.
		CameraManager.GetCurrentCamera(cam).transform.position = player.transform.position + new Vector3(0,0.3f,0);
		CameraManager.SetClippingRange(cam.camera, 0.2f, -1);
		CameraManager.ZeroCamera(cam, false);
		girlanim.Stop();
		girlanim.gameObject.SetActive(false);
		cam.transform.parent = player.transform;
		controls.TogglePlayerControls(true);
		// This toggles the flashlight, so one that was switched off at the click comes back on.
		flashlight.ToggleFlashlight();
		dontleave.enabled = true;
		controls.pauseable = true;
		// The integer Random.Range gives a delay of 2, 3 or 4 seconds before the instructions.
		Invoke("Instructions", Random.Range(2, 5));
	}
	
	private void DisableFlickerLight()
	{
		girllight.enabled = false;
	}
	
	public override bool isHighlightable()
	{
		if(Application.loadedLevel == GameManager.lvl_kate) // Check the level for our flashback
			return true;
		return false;
	}
	
	public void Audio()
	{
		Game.audioEngine.flashbackintro.Play();
	}
	
	public void Instructions()
	{
		ObjectiveManager.SetObjective(ObjectiveManager.objectives.SECUREHOUSE, true);
		Game.audioEngine.flashbackinstruct.Play();
	}
}
