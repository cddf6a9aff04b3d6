/*
 * Trigger placed among sibling triggers that disorients the player according to
 * CreepyPastaStates.gamestate, counting entries in CreepyPastaStates.doors. In state 0 it
 * teleports the player, at first randomly between siblings, then into a barricaded room once the
 * count reaches 12. In state 1 it plays chaser sounds, and at 12 it runs Gotcha once. Gotcha is a
 * scripted blackout that ends by moving the player to DeathZone and replacing the Slender
 * component with CreepySlenderP2.
 */
using UnityEngine;
using System.Collections;

public class CreepyTeleport : MonoBehaviour {
	
	private GameObject teleportRooms;
	private ClipContainer[] chaserEvents;
	private FirePoints spawnfire;
	private bool started;
	
	void Start() {
		chaserEvents = new ClipContainer[] { Game.audioEngine.chaserbreath, Game.audioEngine.chasercaught,
				Game.audioEngine.chaserchase, Game.audioEngine.chasergrunt, Game.audioEngine.chaserscream };
		teleportRooms = GameObject.Find ("TeleportRooms");
		spawnfire = GameObject.Find ("Fire Emitter Medium").GetComponent<FirePoints> ();
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.gameObject == Game.player) {
			// doors is read before it is incremented, so the first twelve entries see 0 to 11 and
			// the thirteenth sees 12.
			switch(CreepyPastaStates.gamestate) {
			case 0: // playing original game
				Transform teleportRoom;
				if(CreepyPastaStates.doors >= 12) {
					// From 12 on, the player lands in a random child of TeleportRooms facing its
					// yaw and that room's doors are barricaded. The early return skips the
					// increment, so every later entry does the same.
					teleportRoom = teleportRooms.transform.GetChild(Random.Range(0, teleportRooms.transform.childCount));
					Game.player.transform.position = teleportRoom.position;
					Game.camscript.SetAngle(teleportRoom.localEulerAngles.y, Game.camscript.Angle.y);
					foreach(interaction_player_clickdoor door in teleportRoom.GetComponent<CreepyLockInRoom>().doors) {
						door.bIsBarricaded = true;
					}
					Game.glitch.GlitchEffect(0.3f, 500f);
					return;
				} else if(Random.value > 0.5f) {
					teleportRoom = transform.parent.GetChild (Random.Range (0, transform.parent.childCount)).GetChild (0);
					Game.player.transform.position = teleportRoom.position;
					Game.camscript.SetAngle (teleportRoom.localEulerAngles.y + 90, Game.camscript.Angle.y);
					Game.glitch.GlitchEffect (0.3f, 500f);
				}
				break;
			case 1: // playing creepy game
				if(CreepyPastaStates.doors >= 12) {
					// started stops Gotcha from running twice on repeated entries.
					if(!started) {
						started = true;
						StartCoroutine(Gotcha());
					}
				} else {
					// One of the five chaser clips plays from a random sibling trigger's object.
					chaserEvents[Random.Range(0, chaserEvents.Length)].Play(1f, transform.parent.GetChild (Random.Range (0, transform.parent.childCount)).gameObject, string.Empty, 500f, false);
				}
				break;
			}
			CreepyPastaStates.doors++;
		}
	}
	
	private IEnumerator Gotcha() {
		spawnfire.SpawnFire();
		yield return new WaitForSeconds(5);
		Game.glitch.GlitchEffect(0.3f, 500f);
		yield return new WaitForSeconds(0.3f);
		// The ambient colour is saved so it can be restored when the blackout ends.
		Color amblight = RenderSettings.ambientLight;
		RenderSettings.ambientLight = new Color(0f, 0f, 0f, 0f);
		AudioListener.volume = 0f;
	    Game.ambiance.fire = true;
	    Game.ambiance.PlaySound();
		Game.sun.enabled = false;
		Game.endgame.spotlight.intensity = 0f;
		Game.audioEngine.Music.Volume(0f);
		Game.audioEngine.slenderRoam.Stop(string.Empty);
		Game.view.lost = true;
		CameraManager.ToggleCamera(Game.endgame.camera, true);
		Game.crosscam.camera.enabled = false;
		Game.guicam.camera.enabled = false;
		Game.wepcam.camera.enabled = false;
		CameraManager.ToggleCamera(Game.cam.camera, false);
		yield return new WaitForSeconds(2f);
		Game.gamegui.InitializeGUI("crp_found", 3f, GUIManager.displayanimations.FADEINOUT, 1);
		yield return new WaitForSeconds(5f);
		RenderSettings.ambientLight = amblight;
		AudioListener.volume = 1f;
		CreepyPastaStates.deadman = true;
		Game.sun.enabled = true;
		Game.audioEngine.Music.Volume(0f);
		Game.audioEngine.slenderRoam.Stop(string.Empty);
		Game.view.lost = false;
		CameraManager.ToggleCamera(Game.endgame.camera, false);
		CameraManager.ToggleCamera(Game.crosscam.camera, true);
		CameraManager.ToggleCamera(Game.guicam.camera, true);
		CameraManager.ToggleCamera(Game.wepcam.camera, true);
		CameraManager.ToggleCamera(Game.cam.camera, true);
		Game.glitch.GlitchEffect(0.3f, 500f);
		Game.player.transform.position = GameObject.Find("DeathZone").transform.position;
	    Game.controls.TogglePlayerControls(false);
	    Game.controls.ToggleMouse(true);
		CreepySlenderP2 creepyslender = GameObject.Find("SlenderMan").AddComponent<CreepySlenderP2>();
		// The mask is read before the old component is destroyed, then handed to the new one after
		// a one-frame wait.
		LayerMask slendermask = Game.slender.hiddenMask;
		Destroy(Game.slender);
		yield return null;
		creepyslender.hiddenMask = slendermask;
		creepyslender.StartCoroutine(creepyslender.Move(20f));
	}

}
