/*
 * Drives a pursuer's capture of the player through a chain of public calls, and on the mountains
 * level stages a scripted closing scene. SwivelPlayer turns the view toward this object, removes
 * control and sends the parent's navigation component past the player. SyncPlayer halts it, mounts
 * the camera under the head joint and schedules AttackPlayer half a second later, which starts the
 * camera shake. RunAway then plays the ending, kills the player, or tweens the camera back to the
 * position SwivelPlayer saved and calls GetUp when that tween ends, which hands control back.
 */
using UnityEngine;
using System.Collections;

public class AIAnimationEvents : BaseScript {

	/// <summary>
	/// Hidden until GameEnd activates it, reads its Animator and tweens it twice, so it must be
	/// assigned wherever the mountains ending can run.
	/// </summary>
	public GameObject laurendead;

	/// <summary>
	/// Camera local position captured in SwivelPlayer before anything moves the camera; RunAway
	/// tweens back to it, so SwivelPlayer has to run first.
	/// </summary>
	private Vector3 playerposition;
	private Transform chaserhead;
	/// <summary>
	/// Lets AttackPlayer run once per capture; it is cleared only in RunAway's survival branch.
	/// </summary>
	private bool attacked;
	/// <summary>
	/// Each call site tries nav first and falls back to nav2, so the parent needs at least one of
	/// them.
	/// </summary>
	private MoveWithAnimation nav;
	private GenericNavmeshAgentController nav2;
	private ChaserAnimation anim;
	/// <summary>
	/// Set by the first RunAway on the mountains level so later calls there return while GameEnd
	/// plays.
	/// </summary>
	private bool ended;

	void Start() {
		nav = transform.parent.GetComponent<MoveWithAnimation>();
		nav2 = transform.parent.GetComponent<GenericNavmeshAgentController>();
		anim = transform.parent.GetComponent<ChaserAnimation>();
		chaserhead = transform.FindChild("Chaser_Rig:Neck_Joint/Chaser_Rig:Head_Joint");
	}

	public void Footstep() {
		audioEngine.PhysMat(transform.parent.gameObject, true);
		audioEngine.npproceduralFoley.Play(0.2f, transform.parent.gameObject, "", 500f, false);
	}

	public void Punch() {
		audioEngine.chaserpunch.Play(0.2f, transform.parent.gameObject, "", 500f, false);
	}

	public void SwivelPlayer() {
		audioEngine.chaserscream.Play(1f, transform.parent.gameObject, "", 500f, false);
		glitch.GlitchEffect(2f, 40f);
		CameraManager.SetClippingRange(view.camera, 0.01f, -1f);
		
		// Flashlight and controls are switched off only if currently on, so the toggles can't turn
		// them back on.
		if(flashlight.isOn())flashlight.ToggleFlashlight();
		playerposition = cam.transform.localPosition;
		if(controls.hasControl())controls.TogglePlayerControls(false);
		// In VR the look tween turns dummyFPS, first moved onto the player, instead of the player
		// object.
		if(GameManager.VREnabled()){
			Game.dummyFPS.transform.position = player.transform.position;
			iTween.LookUpdate(Game.dummyFPS, transform.position, 0.4f);
		}else{
			iTween.LookUpdate(player, transform.position, 0.4f);
		}
		
		// The target mirrors this object's offset through the player: with this object at (0,0,0)
		// and the player at (2,0,0) the target is (4,0,0), so the agent drives straight on past
		// the player.
		if(nav!=null)nav.SetDestination(player.transform.position + (player.transform.position - transform.position) * 1f);
		else nav2.SetDestination(player.transform.position + (player.transform.position - transform.position) * 1f, false);
		audioEngine.wrestle.Play(1f, null, "", 500f, false);
	}

	public void SyncPlayer() {
		if(nav!=null)nav.OnTargetReached();
		else nav2.OnTargetReached();
		glitch.GlitchEffect(0.8f, 35f);
		CameraManager.ZeroCamera(cam, true);
		// The camera is detached before its world position is set, then parented to the head joint
		// with its local position set 0.5 below the joint's own local position; dummyFPS follows
		// the camera's resulting world position.
		CameraManager.GetCurrentCamera(cam).transform.parent = null;
		CameraManager.GetCurrentCamera(cam).transform.position = transform.parent.position;
		CameraManager.GetCurrentCamera(cam).transform.parent = chaserhead;
		CameraManager.GetCurrentCamera(cam).transform.localPosition = chaserhead.localPosition + new Vector3(0f,-0.5f,0f);
		Game.dummyFPS.transform.position = CameraManager.GetCurrentCamera(cam).transform.position;
		audioEngine.fallImpact.Play(1f, null, "", 500f, false);
		// AttackPlayer is invoked by name, so renaming it silently breaks this step.
		Invoke("AttackPlayer", 0.5f);
	}

	public void AttackPlayer() {
		if(attacked)return;
		attacked = true;
		// Without nav the pounce clip plays through the ChaserAnimation component instead.
		if(nav!=null)nav.anim.Play("pounce_attack_loop");
		else anim.anim.Play("pounce_attack_loop");
		audioEngine.chasercaught.Play(1f, null, "", 500f, false);
		// Eases the camera, in local space under the head joint, to 0.7 below the joint's local
		// position while keeping it aimed at the joint.
		iTween.MoveTo(cam, iTween.Hash("position", chaserhead.localPosition + new Vector3(0f,-0.7f,0f), "looktarget", chaserhead, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeInOutBounce));
		// PerlinNoise loops forever and FaceTarget loops while VR is on; both stop only at a
		// StopAllCoroutines in RunAway or GetUp.
		StartCoroutine(FaceTarget(chaserhead));
		StartCoroutine(PerlinNoise());
	}

	public void RunAway() {
		// On the mountains level the first call stops the shake coroutines and starts GameEnd;
		// every later call returns at once.
		if(Application.loadedLevel == GameManager.lvl_mountains && !ended) {
			ended = true;
			StopAllCoroutines();
			StartCoroutine(GameEnd());
			return;
		} else if(Application.loadedLevel == GameManager.lvl_mountains && ended) {
			return;
		}
		// Once view.timeshurt is above 1, each call has about an even chance of ending the run:
		// the stat is bumped, coroutines and animation stop and the loss is reported.
		if(Random.value>0.5f && view.timeshurt > 1){
			LeaderboardManager.UpdateStat("TIMES_KILLED", 1f);
			StopAllCoroutines();
			animation.Stop();
			endgame.PlayerLost(false, 9999);
			Game.chaserv2.isEnabled(false);
			return;
		}
		// Survival path: the camera leaves the head joint for the player, and the pursuer is told
		// to run through chaser if set, otherwise through chaserv2.
		attacked = false;
		CameraManager.GetCurrentCamera(view.gameObject).transform.parent = null;
		cam.transform.parent = player.transform;
		if(chaser)chaser.SetState(Chaser.aistates.RUNNING);
		else Game.chaserv2.StartCoroutine("RunAway");
		glitch.GlitchEffect(2f, 35f);
		
		// looktarget here is a normalized direction, not a world point; the tween ends at
		// playerposition and then calls GetUp on this object by name.
		if(chaser) iTween.MoveTo(view.gameObject, iTween.Hash("position", playerposition, "islocal", true, "time", 2f, "looktarget", (player.transform.position - chaser.transform.position).normalized, "oncomplete", "GetUp", "oncompletetarget", gameObject, "easetype", iTween.EaseType.easeOutBounce));
		else iTween.MoveTo(view.gameObject, iTween.Hash("position", playerposition, "islocal", true, "time", 2f, "looktarget", (player.transform.position - Game.chaserv2.transform.position).normalized, "oncomplete", "GetUp", "oncompletetarget", gameObject, "easetype", iTween.EaseType.easeOutBounce));
		
	}

	/// <summary>
	/// Undoes the capture setup: camera offsets, near clip back to 0.1, controls on, a flashlight
	/// toggle, shake coroutines stopped and sanity reset to 100.
	/// </summary>
	public void GetUp() {
		controller.ToggleLimp(true);
		CameraManager.ZeroCamera(cam, false);
		CameraManager.SetClippingRange(cam.camera, 0.1f, -1f);
		controls.TogglePlayerControls(true);
		flashlight.ToggleFlashlight();
		audioEngine.proceduralFoley.Play(1f, null, "", 500f, false);
		StopAllCoroutines();
		view.Sanity = 100;
		if(flashlight.isLined())flashlight.ToggleMode();
	}

	/// <summary>
	/// Each frame nudges the camera by a random offset within a 0.01-unit sphere; the offsets
	/// accumulate rather than reset.
	/// </summary>
	IEnumerator PerlinNoise() { 
		while(true){
			CameraManager.GetCurrentCamera(cam).transform.position += Random.insideUnitSphere * 0.01f;
			yield return null;
		}
	}

	/// <summary>
	/// Ends at once outside VR; in VR each frame turns dummyFPS toward the target by a Slerp
	/// fraction of Time.fixedDeltaTime, e.g. 0.02 closes about 2% of the remaining angle per frame.
	/// </summary>
	IEnumerator FaceTarget(Transform target) {
		while(GameManager.VREnabled()){
			Game.dummyFPS.transform.rotation = Quaternion.Slerp(Game.dummyFPS.transform.rotation, Quaternion.LookRotation(target.position - CameraManager.GetCurrentCamera(cam).transform.position), Time.fixedDeltaTime);
			yield return null;
		}
	}
	
	/// <summary>
	/// A fixed timeline of waits totalling about 24.5 seconds: glitch and fade to black, show
	/// laurendead, cut the camera to the object named CameraEndHere, run two drag tweens, fade out,
	/// mute audio and load the credits level.
	/// </summary>
	private IEnumerator GameEnd() {
		GameObject endcam = GameObject.Find("CameraEndHere");
		Game.glitch.GlitchEffect(0.2f, 45f);
		audioEngine.dropcam.Play(1f, null, "", 500f, false);
		
		yield return new WaitForSeconds(0.3f);
		
		animation.Stop();
		CameraTransitions.FadeTo(Color.black, 0);
		
		yield return new WaitForSeconds(2.3f);
		audioEngine.scared.Stop("");
		laurendead.SetActive(true);
		Animator laurenanim = laurendead.GetComponent<Animator>();
		audioEngine.fallImpactLight.Play(1f, null, "", 500f, false);
		
		glitch.sound=false;
		
		yield return new WaitForSeconds(1.75f);
		
		Game.glitch.GlitchEffect(0.125f, 25f);
		yield return new WaitForSeconds(0.125f);
		
		Game.audioEngine.cameraon.Play(1f, null, "", 500f, false);
		CameraManager.GetCurrentCamera(cam).transform.parent = null;
		CameraManager.GetCurrentCamera(cam).transform.position = endcam.transform.position;
		CameraManager.SetRotation(cam, endcam.transform.rotation);
		yield return new WaitForSeconds(0.1f);
		
		if(GameManager.VREnabled())CameraManager.GetCurrentCamera(cam).GetComponent<OVRCameraController>().Tracking = false;
		
		CameraTransitions.Stop(0);
		Game.glitch.GlitchEffect(2f, 25f);
		yield return new WaitForSeconds(5.9f);
		
		iTween.MoveTo(laurendead, iTween.Hash("position", laurendead.transform.position + new Vector3(-0.8f,0.07f,-0.6f), "time", 2f, "easetype",  iTween.EaseType.easeInExpo));
		
		yield return new WaitForSeconds(0.55f);
		audioEngine.bodydrag.Play(0.5f, laurendead, "", 500f, false);
		
		yield return new WaitForSeconds(2.5f);
		
		// This tween starts 3.05 seconds after the first, which lasts 2, so it reads the already
		// moved position and the two offsets add up to (-2.0, 0.17, -1.6).
		iTween.MoveTo(laurendead, iTween.Hash("position", laurendead.transform.position + new Vector3(-1.2f,0.1f,-1f), "time", 2f, "easetype", iTween.EaseType.easeInExpo));
		
		yield return new WaitForSeconds(0.95f);
		audioEngine.bodydrag.Play(0.5f, laurendead, "", 500f, false);
		
		yield return new WaitForSeconds(0.55f);
		
		laurenanim.SetBool("Dragged", false);
		
		yield return new WaitForSeconds(6f);
		
		Game.glitch.GlitchEffect(0.1f, 35f);
		Game.audioEngine.cameraon.Play(1f, null, "", 500f, false);
		yield return new WaitForSeconds(0.1f);
		
		CameraTransitions.FadeTo(Color.black, 0);
		AudioListener.volume = 0;
		GameManager.UpdateTimes();
		
		guicam.camera.enabled = false;
		Load(GameManager.lvl_credits, LoadingScreen.loadScreens.BLACK, true, 0.01f, 3.5f, false, "");
		
		yield return new WaitForSeconds(3.4f);
		
		// After loading starts, the main camera's culling mask is set to 0 with skybox clearing
		// and the weapon and GUI cameras are switched off.
		CameraManager.SetCameraCullingMask(cam.camera, 0, CameraClearFlags.Skybox);
		CameraManager.GetCurrentCamera(wepcam).SetActive(false);
		CameraManager.GetCurrentCamera(guicam).SetActive(false);
		CameraTransitions.Stop(0);
	}

}
