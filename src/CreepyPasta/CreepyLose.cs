/*
 * Runs the lose sequence. For the first duration seconds the spotlight and three sanity sounds
 * flicker on or off at random, then they go dark, and after one and a half durations the menu
 * scene is loaded.
 */
using UnityEngine;

public class CreepyLose : LoseScript {

	public void LostEffect() {
		if(Time.time > starttime + duration) {
			view.Sanity = 95f;
			noisetoggle = false;	
		} else {
			// On each call the effect is on with a 70% chance.
			if(Random.value < 0.7) noisetoggle = true; else noisetoggle = false;
		}
		
		spotlight.intensity = BaseScript.BoolToInt(noisetoggle);
		audioEngine.san1.Volume(BaseScript.BoolToInt(noisetoggle), string.Empty);
		audioEngine.san2.Volume(BaseScript.BoolToInt(noisetoggle), string.Empty);
		audioEngine.san3.Volume(BaseScript.BoolToInt(noisetoggle), string.Empty);
		
		// Example: with starttime 10 and duration 2, it flickers until 12, stays dark until 13,
		// then schedules LoadNext. CancelInvoke first clears every pending invoke on this
		// component.
		if(Time.time > starttime + (duration + duration/2f)) {
			CancelInvoke();
			if(CreepyPastaStates.gamestate == 1 && CreepyPastaStates.deadman) {
				gamegui.InitializeGUI("crp_dead", 3.0f, GUIManager.displayanimations.FADEINOUT, 1);
				// The integer Range gives a delay of 4 or 5 seconds here and 1 or 2 in the else
				// branch. Incrementing gamestate keeps the death text from showing a second time.
				Invoke("LoadNext", Random.Range(4, 6));
				CreepyPastaStates.gamestate++;
			}
			else Invoke("LoadNext", Random.Range(1, 3));
		}
	}
	
	public void LoadNext() {
		Game.cam.transform.parent = Game.player.transform;
		Game.Load(CreepyPastaStates.lvl_menu, LoadingScreen.loadScreens.BLACK,true, 0.01f,0f,true, string.Empty);
	}
}
