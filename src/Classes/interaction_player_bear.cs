using UnityEngine;
using System.Collections;
public class interaction_player_bear : interaction_player_object {
	//This object is attached to the window of the house in Don't Look Back, which will trigger the loading of the 
	//Charlie - introduction level.
	bool clicked;
	public interaction_player_bear(){
		
	}
	void OnEnable(){
		cHighlightColor = cObjectiveColor;
		_ObjectClicked = OnObjectClicked;
	}
	void OnObjectClicked(bool pbClicked){
		if(!bHighlightable) { return; }
		// clicked keeps a second click from restarting the sequence.
		if(pbClicked && !clicked)
		{
			
			Game.glitch.desaturation.enabled = true;
			// Controls and pausing are disabled so the player cannot act or pause during the
			// transition.
			controls.TogglePlayerControls(false);
			controls.pauseable = false;
			bHighlightable = false;
			clicked = true;
			StartCoroutine(LoadCharlie());
		}
	}
	IEnumerator LoadCharlie () {
		
		audioEngine.isolate.Stop(string.Empty);
		audioEngine.whisperRiser.Play(1,startgame.loadercache.gameObject, string.Empty, 500, false);
		var delay = 8.5f;
		var increment = 0.1f;
		var accumulator = 0f;
		// Desaturation ramps from 0 toward 1 in 0.1 second steps over 8.5 seconds, about 85 steps,
		// before the level loads.
		while (accumulator < delay){
			glitch.desaturation.desaturateAmount = Mathf.Clamp01(accumulator / delay);
			yield return new WaitForSeconds(increment);
			accumulator += increment;
		}
		Load(GameManager.lvl_charlie, LoadingScreen.loadScreens.WHITE, false, 0.005f, 0f, false, string.Empty);
	}
}
