/*
 * Plays the scripted ending when the player reaches this trigger while the character is active.
 * The character is frozen and the player is forced to run. The camera is detached, dropped to the
 * ground and later picked up. The screen then blacks out with glitches, the next level is loaded,
 * and the result depends on whether the other flashback level was completed. The helper coroutines
 * distort volume and rotate the camera in parallel with the main sequence.
 */
using UnityEngine;
using System.Collections;

public class EndingSequence : MonoBehaviour {

	public GameObject charlie;
	public Transform cameraDropLocation;
	public Transform cameraPickupLocation;
	public Transform playerRunLocation;
	public Transform playerRunTarget;
	public GameObject CR;


	private IEnumerator OnTriggerEnter(Collider other) {

		// Both conditions must hold, so the ending does not play if the character has not appeared
		// yet.
		if(other.gameObject == Game.player && charlie.activeInHierarchy)
		{
			Game.audioEngine.pickup.Play(1f,null,string.Empty,500f);
			Game.glitch.scaredsound = false;
			yield return new WaitForSeconds(0.3f);
			// The distortion runs for about 4 seconds alongside everything below.
			StartCoroutine(VolumeDistortion());

			charlie.GetComponent<CharlieChase>().StopAllCoroutines();
			
			GenericPathingController charlieNav = charlie.GetComponent<GenericPathingController>();
			// Setting the destination to the character's current position holds it in place while
			// the chase coroutines stay stopped.
			charlieNav.SetDestination(charlieNav.transform.position);

			Game.controller.AutoRun();
			Game.controls.pauseable = false;
			Game.controls.ToggleMouse(false);

			CameraManager.ZeroCamera(Game.cam,true);
			GameObject cam = CameraManager.GetCurrentCamera(Game.cam);

			Transform camTransform = cam.transform;
			// The camera is unparented so the following tweens move it independently of the now
			// auto-running player.
			camTransform.parent = null;

			yield return null;

			// The camera falls into the drop pose over 1.1 seconds with a bounce, while the
			// rotation finishes earlier, at 0.7 seconds.
			iTween.MoveTo(cam, iTween.Hash(
				"position", cameraDropLocation,
				"time", 1.1f,
				"easetype", iTween.EaseType.easeOutBounce)
			              );

			StartCoroutine(RotateTo(camTransform,cameraDropLocation.rotation,0.7f));

			Game.audioEngine.cameraglitchbass.Play(1f,null,string.Empty,500f);
			Game.audioEngine.dropcam.Play(1f,null,string.Empty,500f);
			Game.audioEngine.camfoley.Play(1f,null,string.Empty,500f);

			yield return new WaitForSeconds(0.7f);

			// In VR, head tracking is turned off once the camera lies on the ground, so it stays
			// at the dropped view.
			if(GameManager.VREnabled())
				CameraManager.GetCurrentCamera(Game.cam).GetComponent<OVRCameraController>().Tracking = false;


			yield return new WaitForSeconds(0.3f);



			// The seeker is off while the character is teleported, and is switched back on half a
			// second later before a destination is set.
			charlieNav.seeker.enabled = false;
			charlie.transform.rotation = Quaternion.LookRotation(playerRunTarget.position - charlie.transform.position);
			charlie.transform.position = GameObject.Find("Player Start Running").transform.position;

			Game.audioEngine.fallImpactLight.Play(1f,null,string.Empty,500f);
			Game.audioEngine.dropcam.Stop(string.Empty);
			Game.audioEngine.camfoley.Stop(string.Empty);


			CR.SetActive(true);
			// The CR object tweens to the run target over 4 seconds, matching the 0.5 plus 3.5
			// second waits before the pickup.
			iTween.MoveTo(CR,playerRunTarget.position,4f);



			yield return new WaitForSeconds(0.5f);
			charlieNav.seeker.enabled = true;
			charlieNav.SetDestination(playerRunTarget.position);

			yield return new WaitForSeconds(3.5f);

			iTween.MoveTo(cam, iTween.Hash(
				"position", cameraPickupLocation,
				"time", 0.8f,
				"easetype", iTween.EaseType.easeInOutElastic)
			              );

			StartCoroutine(RotateTo(camTransform,cameraPickupLocation.rotation,0.4f));

			Game.audioEngine.camfoley.Play(1f,null,string.Empty,500f);
			yield return new WaitForSeconds(0.4f);

			Game.audioEngine.camfoley.Stop(string.Empty);
			Game.glitch.GlitchEffect(0.1f,40f);
			yield return new WaitForSeconds(0.1f);
			Game.glitch.sound = false;



			// A culling mask of 0 with a solid clear colour renders nothing but the background,
			// which gives the blackout under the long glitch.
			Game.cam.camera.cullingMask = 0;
			Game.cam.camera.clearFlags = CameraClearFlags.SolidColor;
			Game.glitch.GlitchEffect(3f,500f);

			yield return new WaitForSeconds(0.1f);

			// Sound is muted here and muted again after the reset and camera-on cue below, so only
			// that cue is heard.
			Game.audioEngine.GameSounds.Volume(0f);
			Game.audioEngine.MusicAndStingers.Volume(0f);

			yield return new WaitForSeconds(2.9f);
			Game.audioEngine.GameSounds.Reset();

			Game.audioEngine.cameraon.Play(1f,null,string.Empty,500f);

			CameraTransitions.FadeTo(Color.black,0);
			yield return new WaitForSeconds(0.1f);
			Game.audioEngine.GameSounds.Volume(0f);
			Game.audioEngine.MusicAndStingers.Volume(0f);

			// The flag is set before loading, so the check below and later levels see this level
			// as done.
			FlashbackManager.homesteadLevelCompleted = true;

			if(FlashbackManager.kateLevelCompleted)
				Game.Load(GameManager.lvl_mountains,LoadingScreen.loadScreens.BLACK,true,0.01f,2,true);
			else
				Game.Load(GameManager.lvl_flashback,LoadingScreen.loadScreens.BLACK,true,0.01f,2,true);

			yield return new WaitForSeconds(1.9f);
			CameraTransitions.Stop(0);
			// After the load call, the fade is cleared and the retry counter is reset.
			GameManager.retry = 0;

		}
	}

	/// <summary>
	/// For 4 seconds, each frame has a 15 percent chance to glitch and mute game sounds, and
	/// otherwise restores them. The loop ends when the clamped lerp reaches 0.
	/// </summary>
	private IEnumerator VolumeDistortion()
	{
		float lerp = 1;
		float startTime = Time.time;

		while(lerp != 0)
		{

			lerp = Mathf.Lerp(1,0,((Time.time-startTime) / 4f));

			if(Random.value > 0.85f)
			{
				Game.glitch.GlitchEffect(0.18f,40f);
				Game.audioEngine.GameSounds.Volume(0f);
			}
			else
			{
				Game.audioEngine.GameSounds.Reset();
			}

			yield return null;
		}
	}

	/// <summary>
	/// Slerps from the starting rotation to the target over the given time; Slerp clamps its factor
	/// at 1, so the loop ends once the exact target is reached. In VR the rotation is applied
	/// through CameraManager instead of directly.
	/// </summary>
	private IEnumerator RotateTo (Transform rotate, Quaternion rotation, float time)
	{
		float timeCache = Time.time;
		Quaternion initialRotation = rotate.rotation;
		while(rotate.rotation != rotation)
		{
			if(GameManager.VREnabled())
				CameraManager.SetRotation(Game.cam,Quaternion.Slerp(initialRotation,rotation,(Time.time - timeCache) / time));
			else
				rotate.rotation = Quaternion.Slerp(initialRotation,rotation,(Time.time - timeCache) / time);
			yield return null;
		}
	}
}
