/*
 * Retry button: a click marks a retry, plays a short glitch, then reloads the current level after
 * the same 0.16-second delay so the glitch shows first.
 */
using UnityEngine;

public class retrymenu_retry : pausemenu_base {

	void Awake () {
		base.Awake();
		mouseovertex = Resources.Load("Textures/Menu/retrymenuover") as Texture2D;
	}

	public override void OnMouseDown(){
		hovered = true;
		base.OnMouseExit();
		
		if(GameManager.retry == 0){
			GameManager.retry = 1;
		}
		
		Game.glitch.GlitchEffect(0.16f, 100f);
		Invoke("DelayedLoad", 0.16f);
	}
	
	void DelayedLoad () {
		Game.Load(Application.loadedLevel, LoadingScreen.loadScreens.DEFAULT, true, 0.01f, 0f, true, string.Empty);
	}
}
