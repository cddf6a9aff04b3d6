/*
 * Sets up the house level. It makes sure a flashlight exists with a fixed battery, swaps the
 * skybox at gamestate 1, and from gamestate 2 freezes the player and moves the camera to
 * "DeathCam".
 */
using UnityEngine;

public class CreepyPasta : MonoBehaviour {
	
	void Start() {
		if(inventory_player_manager.HasHowMany("Flashlight") == 0) {
			inventory_player_manager.AddItem("Flashlight");
		}
		
		Game.flashlight.IsWorthWhile(false);
		Game.flashlight.fBatteryLife = 1f;
		
		Game.audioEngine.glitch.Play(1f, null, string.Empty, 500f, false);

		//Load the next skybox here
		if(CreepyPastaStates.gamestate == 1) {
			RenderSettings.skybox = this.alternateskybox;
		}
		
		if(CreepyPastaStates.gamestate >= 2) {
			GameObject deathcam = GameObject.Find("DeathCam");
			Game.glitch.scaredsound = false;
			Game.controls.TogglePlayerControls(false);
			Game.controls.pauseable = false;
			Game.wepcam.camera.enabled = false;
			CameraManager.SetClippingRange(Game.cam.camera, 0.01f, -1);
			// Detaching the camera from the player means it no longer follows the player's
			// transform.
			Game.cam.transform.parent = null;
			CameraManager.GetCurrentCamera(Game.cam).transform.position = deathcam.transform.position;
			CameraManager.SetRotation(Game.cam, deathcam.transform.rotation);
		}
	}
	
	void Update() {
		// While the player sees nothing before gamestate 2, sanity stays pinned at 99.8. Otherwise
		// it drops by 0.2 every frame.
		if(!Game.view.cansee && CreepyPastaStates.gamestate < 2) {
			Game.view.Sanity = 99.8f;
		} else {
			Game.view.Sanity -= 0.2f;
		}
	}
	
	public Material alternateskybox;
}
