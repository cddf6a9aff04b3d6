// What every gameplay level holds: the player (FPS), "Intro" with the level's AudioEngine, the HUD cameras, the lose
// screen with its retry menu, the pause pages, the sun and the game logic. Each level's layout calls Build, then adds its own.
using System;
using UnityEngine;
using static Layout;

public static class Gameplay
{
	const int PlayerLayer = 8;	// outside the interaction mask

	public static void Build(Type audio, Type lose = null)
	{
		Obj("Game Logic", null, typeof(Game));	// first: level scripts read Game's statics in Awake
		GameObject fps = Obj("FPS", null, typeof(CharacterController), typeof(vp_FPSController), typeof(vp_FPSPlayer));
		fps.layer = PlayerLayer;
		GameObject cam = Obj("Main Camera", fps, typeof(Camera), typeof(AudioListener), typeof(vp_FPSCamera), typeof(GammaCorrectionEffect),
			typeof(AntialiasingAsPostEffect), typeof(PlayerScript));
		cam.AddComponent<interaction_player_control>().mask = ~(1 << PlayerLayer);
		Obj("WeaponCamera", cam, typeof(Camera), typeof(GammaCorrectionEffect));
		Obj("Player Flashlight", cam, typeof(Light), typeof(inventory_player_flashlight));
		Obj("AmbientSounds", fps, typeof(AmbientScript));
		// Placed after its children are made, so that they sit at the eye.
		cam.transform.localPosition = new Vector3(0f, 0.8f, 0f);
		fps.transform.position = Vector3.up;

		// Before the menu pages: menu_manager's Update must come first, or B in a sub-page also ends the pause.
		Obj("Intro", null, typeof(IntroScript), typeof(controls_player_manager), typeof(menu_manager), typeof(GamePadMouseSwitcher), audio, typeof(Glitch),
			typeof(DenserFog));
		Obj("GUICam", null, typeof(Camera), typeof(CameraAspect));
		Obj("GUICrossCam", null, typeof(Camera));
		Obj("GUIPauseCam", null, typeof(Camera));
		GameObject text = TextCam(typeof(Camera), typeof(CameraAspect), typeof(GammaCorrectionEffect), typeof(GUIManager));
		foreach (Camera hud in new[] { text.camera, GameObject.Find("GUICam").camera, GameObject.Find("GUICrossCam").camera, GameObject.Find("GUIPauseCam").camera })
			hud.cullingMask = 1 << 5;	// the HUD cameras draw the UI layer, not the world (Renderer.isVisible)

		GameObject youLose = Obj("YouLose", null, typeof(Camera), lose ?? typeof(LoseScript), typeof(NoiseEffect), typeof(Fisheye));
		Obj("Spotlight", youLose, typeof(Light));
		GameObject retry = Obj("RetryMenu", youLose);
		Pad(retry, new menu_base[] { Item<retrymenu_retry>("Retry", retry), Item<retrymenu_quit>("Quit", retry) }).onlyIfGameOver = true;

		GameObject pause = Obj("Main Menu", null);
		Pad(pause, new menu_base[] { Item<pausemenu_return>("Return", pause), Item<pausemenu_options>("Options", pause),
			Item<pausemenu_scrapbook>("Scrapbook", pause), Item<pausemenu_mainmenu>("MainMenu", pause), Item<pausemenu_exit>("Exit", pause) }).onlyIfPaused = true;
		MainMenuScene.Options(GameObject.Find("GUIPauseCam").camera);
		MainMenuScene.Scrapbook(false);

		Obj("Sun", null, typeof(Light)).light.intensity = 1f;
	}
}
