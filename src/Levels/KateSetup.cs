/*
 * Runs the opening cutscene of the Kate flashback and then hands control back to the player. Start
 * caches scene objects, waits a frame and calls StartTransition. StartTransition detaches the
 * camera to the girl camera's pose, moves the player to the Transition point, starts the storm and
 * initialises doors and windows. Transition moves the camera along GirlCamPath for 3 seconds.
 * FinishTransition returns the camera to the player, restores controls and schedules the
 * instructions.
 */
using UnityEngine;
using System.Collections;

public class KateSetup : BaseScript
{
    private DontLeaveHouse dontleave;
    private camera_effects_tween tweener;
    private DoorStates doorstates;
    private WindowStates windowstates;
    private GameObject flashback;
    private GameObject rain;
    private Transform girlcam;
    private Animation girlanim;
	private Light girllight;
	private light_effects_flicker girllightflicker;

	private IEnumerator Start()
	{
		girllight = GameObject.Find("GirlLight").light;
		girllightflicker = girllight.GetComponent<light_effects_flicker>();
		girlanim =  GameObject.Find("Kate_Sequence").animation;
		girlcam = GameObject.Find("GirlCam").transform;
		rain = GameObject.Find("FPS/RainFallSystem");
		flashback = GameObject.Find("Transition");
        tweener = flashback.GetComponentInChildren<camera_effects_tween>();
		dontleave = gamelogic.GetComponent<DontLeaveHouse>();
        doorstates = gamelogic.GetComponent<DoorStates>();
        windowstates = gamelogic.GetComponent<WindowStates>();
		// The transition starts one frame after the references are cached, not in the same frame.
		yield return null;
		StartTransition();
	}
	
	public void StartTransition()
	{
        GameObject.Find("Skybox").SetActive(false);
        CameraManager.ZeroCamera(cam,true);
        audioEngine.thunder.Play();
        audioEngine.Openings.Volume(0);
		girlcam.camera.enabled = false;
        controls.pauseable = false;
		Invoke("Audio", 0.3f);
        CameraGUI.ChangeToPlayMode();
        // The near clip plane drops to 0.01 for the close cutscene view and goes back to 0.2 in
        // FinishTransition; the openings volume likewise goes from 0 to 0.8.
        CameraManager.SetClippingRange(cam.camera, 0.01f, -1);
        tweener.twoWay = false;
        tweener.currentDistance = -1;
        rain.SetActive(true);
        rain.layer = 0;
		controls.TogglePlayerControls(false);
        // Unparenting lets the player move to the Transition point without carrying the cutscene
        // view along; FinishTransition parents the camera again.
        CameraManager.GetCurrentCamera(cam).transform.parent = null;
		girlanim.CrossFade("idle");
		CameraManager.GetCurrentCamera(cam).transform.position = girlcam.transform.position;
		CameraManager.SetRotation(cam,girlcam.transform.rotation);
        ambiance.Lightning();
        player.transform.position = flashback.transform.position;
        ambiance.storm = true;
		ambiance.PlaySound();
        audioEngine.suspended.Play();
        sun.enabled = false;
		view.Stamina = 100;
        doorstates.Init();
        windowstates.Init();
	}
	public void Transition()
	{
		// The completion message goes to the Kate_Sequence object named as oncompletetarget.
		iTween.MoveTo(CameraManager.GetCurrentCamera(cam), iTween.Hash("path", iTweenPath.GetPath("GirlCamPath"),
                                                                            	  	"time", 3,
                                                                            	  	"smoothtype", iTween.EaseType.easeInOutElastic,
                                                                            	  	"oncomplete", "FinishTransition",
                                                                                    "oncompletetarget", girlanim.gameObject));
	}
	public void FinishTransition()
	{
        audioEngine.Openings.Volume(0.8f);
		girllightflicker.enabled = true;
		// The girl light flickers for 0.2 seconds and is then switched off.
		Invoke("DisableFlickerLight", 0.2f);
        CameraManager.GetCurrentCamera(cam).transform.position = player.transform.position + new Vector3(0, 0.3f, 0);
        CameraManager.SetClippingRange(cam.camera, 0.2f, -1);
        CameraManager.ZeroCamera(cam, false);
		girlanim.Stop();
        girlanim.gameObject.SetActive(false);
        cam.transform.parent = player.transform;
		controls.TogglePlayerControls(true);
		flashlight.ToggleFlashlight();
		dontleave.enabled = true;
        controls.pauseable = true;
		// Random.Range with int arguments excludes the maximum, so the instructions come after 2,
		// 3 or 4 seconds.
		Invoke("Instructions", Random.Range(2, 5));
	}
	
	private void DisableFlickerLight()
	{
		girllight.enabled = false;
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
