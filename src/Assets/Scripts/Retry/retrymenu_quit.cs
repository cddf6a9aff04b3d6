/*
 * Retry-screen quit button: a click clears hover, plays a glitch effect and loads the main menu
 * once the effect ends.
 */
using UnityEngine;

public class retrymenu_quit : pausemenu_base
{
	private void Awake()
	{
		base.Awake ();
		// Runs after base.Awake so this texture replaces the pause-menu one.
		mouseovertex = Resources.Load("Textures/Menu/retrymenuover") as Texture2D;
	}

	public override void OnMouseDown()
	{
		base.OnMouseExit();
		Game.glitch.GlitchEffect(0.16f, 100);
		// Invoke finds Quit by name, so renaming the method breaks the delay; 0.16 s matches the
		// glitch length.
		Invoke("Quit", 0.16f);
	}
	
	void Quit()
	{
		Game.Load(GameManager.lvl_mainMenu, LoadingScreen.loadScreens.DEFAULT, true, 0.01f, 0.0f, true, string.Empty);
	}
}
