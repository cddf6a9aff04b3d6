// Scenes 0 (opening movie) and 9 (credits movie), and the persistent pieces that come with scene 0.
using UnityEngine;
using static Layout;

public static class OpeningScenes
{
	public static void Register()
	{
		Engine.RegisterResource("Prefabs/Loader", LoaderPrefab());
		Engine.RegisterScene(0, Opening);
		Engine.RegisterScene(9, Movie);
	}

	static GameObject LoaderPrefab()
	{
		GameObject loader = Obj("Loader", null, typeof(FramesPerSecond));
		loader.AddComponent<LoadingScreen>().guistyle = new GUIStyle();
		return loader;
	}

	// Setup makes the Loader; WIIUManager (kept for the whole run) starts WiiUGamepadManager.
	static void Opening()
	{
		Obj("Setup", null, typeof(Setup));
		WIIUManager wiiu = Add<WIIUManager>("WIIUManager", null);
		wiiu.splashScreen = new Texture2D(2, 2);
		Object.DontDestroyOnLoad(wiiu.gameObject);
		Movie();
	}

	// Video plays its movie, then loads the next scene (from 9: the main menu).
	static void Movie()
	{
		Video video = Add<Video>("Video", null);
		video.video = new MovieTexture();
		video.loadNext = true;
	}
}
