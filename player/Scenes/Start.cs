// Scenes 1 (start screen: A goes on) and 2 (gamma screen: Left/Right set the gamma, A goes on; passed by itself after the first play).
using UnityEngine;
using static Layout;

public static class StartScenes
{
	public static void Register()
	{
		Engine.RegisterScene(1, StartScreen);
		Engine.RegisterScene(2, GammaScreen);
	}

	static void StartScreen()
	{
		Obj("FirstPlay", null, typeof(FirstPlay));
	}

	static void GammaScreen()
	{
		Add<FirstPlay>("FirstPlay", null).checkFirstPlay = true;
		Camera cam = Obj("GUICam", null, typeof(Camera), typeof(GammaCorrectionEffect)).camera;
		GameObject page = Obj("Gamma", null);
		Obj("Hoverer", page);
		optionsmenu_gamma gamma = GammaRow(page, cam);
		Pad(page, new menu_base[] { gamma }, null, new optionsmenu_base[] { gamma });
	}
}
