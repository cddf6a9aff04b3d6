/*
 * Runs an ending sequence when more than three tentacle pieces hold the player. The first piece to
 * see that count disables and destroys the others, locks the controls, fades mouse sensitivity,
 * waits for two voice clips to fall silent, plays screams and the wrap sound, swings the two
 * tentacle monsters in, fades to black and loads the flashback level. Contact counting matches the
 * other tentacle scripts through view.entangled.
 */
using System;
using UnityEngine;
using System.Collections;

using Object = UnityEngine.Object;

public class TentacleGotchaCharlie : MonoBehaviour {

	private GameObject TentacleMonsterLeft;
	private GameObject TentacleMonsterRight;

	public bool alive = true;

	private bool entangled;

	private void Start()
	{
		TentacleMonsterLeft = GameObject.Find("TentacleMonsterLeft");
		TentacleMonsterRight = GameObject.Find("TentacleMonsterRight");
	}
	
	private IEnumerator OnCollisionEnter(Collision other)
	{
		if (other.gameObject == Game.player && alive)
		{
			if (!entangled)
			{
				entangled = true;
				Game.view.entangled++;
			}
			
			if (Game.view.entangled > 3)
			{
				var charlieScreams = FindObjectOfType(typeof(CharlieScreamController)) as CharlieScreamController;
				charlieScreams.StopAllCoroutines();
				// Pushes the count far negative so that later contacts cannot run the sequence
				// again.
				Game.view.entangled = -50000;
				var criticals =	FindObjectsOfType(typeof(TentacleGotchaCharlie)) as TentacleGotchaCharlie[];
				foreach(var c in criticals)
				{
					if (c != this)
					{
						c.collider.enabled = false;
						c.alive = false;
						UnityEngine.Object.Destroy(c);
					}
				}
				
				/* Lock player in place and focus on monster */
				if (GameManager.VREnabled())
				{
					CameraManager.GetCurrentCamera(Game.cam).GetComponent<OVRCameraController>().Tracking = false;
				}
				Game.controls.pauseable = false;
				Game.controls.TogglePlayerControls(false);
				Game.controls.ToggleMouse(true);
				// Sensitivity drops 0.1 every 0.05 s, so from 2.0 it reaches 0 after 20 steps,
				// about one second.
				while (Game.camscript.MouseSensitivity.x > 0)
				{
					Game.camscript.MouseSensitivity -= new Vector2(0.1f, 0.1f);
					yield return new WaitForSeconds(0.05f);
				}
				Game.controls.ToggleMouse(false);

				/* Scream of despair */
				yield return new WaitForSeconds(2f);
				Game.audioEngine.charliescreamfast.Play(1f, Game.player, string.Empty, 500, false);
				/* wait until screaming stops */
				int audibleCount = 0;
				// A clip counts as done only after two checks in a row, 0.1 s apart, find it
				// silent.
				while (true)
				{
					if (!Game.audioEngine.charliescreamfast.isAudible(string.Empty)) audibleCount += 1;
					else audibleCount = 0;
					if (audibleCount > 1) { break; }
					yield return new WaitForSeconds(0.1f);
				}
				/* wait until parent remark finishes */
				audibleCount = 0;
				while (true)
				{
					if (!Game.audioEngine.charlieparentshectic2_2.isAudible(string.Empty)) audibleCount += 1;
					else audibleCount = 0;
					if (audibleCount > 1)
					{
						Game.audioEngine.charlieparentshectic2.Stop();
						break;
					}
					yield return new WaitForSeconds(0.1f);
				}
				Game.audioEngine.charlieparentshectic2.Stop();
				/* Scream as touching the criticals */
				yield return new WaitForSeconds(1f);
				Game.audioEngine.charliescreamlong.Play(1, null, string.Empty, 500, false);
				yield return new WaitForSeconds(2f);
				StartCoroutine(FadeOutTentacleSounds());
				Game.audioEngine.charlieparentshectic3.Play(0.6f, Game.startgame.loadercache.gameObject, string.Empty, 500, false);
				/* Mute scary sounds */
				Game.audioEngine.charliesparentsdistorted.Stop(string.Empty);
				Game.audioEngine.outsidewind.Stop(string.Empty);
				Game.audioEngine.scared.Stop(string.Empty);
				/* Wrap player into tentacles */
				Game.audioEngine.tentaclewrap.Play(1f, Game.startgame.loadercache.gameObject, string.Empty, 500, false);
				TentacleMonsterLeft.gameObject.SetActive(true);
				TentacleMonsterRight.gameObject.SetActive(true);
				// The two monsters turn 220 degrees in opposite directions, over 7 and 10 seconds.
				iTween.RotateTo(TentacleMonsterLeft, iTween.Hash("y", TentacleMonsterLeft.transform.rotation.eulerAngles.y + 220f, "time", 7, "islocal", true));
				iTween.RotateTo(TentacleMonsterRight, iTween.Hash("y", TentacleMonsterRight.transform.rotation.eulerAngles.y - 220f, "time", 10, "islocal", true));

				/* 5 sec fade to black */
				yield return new WaitForSeconds(5f);
				CameraTransitions.FadeTo(Color.black, 4.9f);
				Game.audioEngine.music1.Stop(string.Empty);
				yield return new WaitForSeconds(2f);
				FlashbackManager.charlieLevelCompleted = true;

				Game.Load(GameManager.lvl_flashback, LoadingScreen.loadScreens.BLACK, true, 1.0f / 100, 3.0f, false, string.Empty);
				CameraManager.SetCameraCullingMask(Game.cam.camera, 0, CameraClearFlags.Nothing);
				yield return new WaitForSeconds(2.9f);
				CameraTransitions.Stop(0f);
			}
		}
	}

	/// <summary>
	/// Lowers every oscillator's audio and the scared sound by 0.02 per frame for 50 frames, a
	/// total drop of 1.0.
	/// </summary>
	private IEnumerator FadeOutTentacleSounds()
	{
		int i = 0;
		var oscillators = FindObjectsOfType(typeof(oscillator)) as oscillator[];
		while (i < 50)
		{
			foreach(var o in oscillators)
			{
				if (o.audio != null) o.audio.volume -= 0.02f;
			}
			Game.audioEngine.scared.Volume(Mathf.Clamp(Game.audioEngine.scared.Volume(-1, string.Empty) - 0.02f, 0f, 1f), string.Empty);
			++i;
			yield return null;
		}
	}

	private void OnCollisionExit(Collision other)
	{
		if (other.gameObject == Game.player && entangled)
		{
			entangled = false;
			Game.view.entangled--;
		}
	}
}
