/*
 * Survives scene loads to run a fade to the chosen image, an optional real-time delay, the level
 * load and a fade back in, drawing image and tip with alpha alphaFadeValue. Load sets this
 * object's loading flag and GameManager's; this one clears right after the level load,
 * GameManager's only when the fade-in ends.
 */
using UnityEngine;
using System.Collections;

public class LoadingScreen : MonoBehaviour
{
	public enum loadScreens
	{
		DEFAULT,
		BLACK,
		WHITE,
		FOREST,
		FACILITY,
		MOUNTAINS
	}

	public GUIStyle guistyle;

	[System.NonSerialized]
	public float alphaFadeValue;

	//True while a load is pending; clearing it mid-fade drops the load and leaves the screen up.
	[System.NonSerialized]
	public bool loading;

	private Texture2D screen;
	private string tip = string.Empty;

	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void Load(int index, loadScreens loadScreen = loadScreens.DEFAULT, bool fadeVolume = true, float fadeSpeed = 0.01f, float delay = 0, bool showTip = true, string customTip = "")
	{
		//One pending load at a time (a new scene may load on while it fades in).
		if(loading)
			return;

		loading = true;
		GameManager.loading = true;

		StopAllCoroutines();
		StartCoroutine(LoadLevel(index, loadScreen, fadeVolume, fadeSpeed, delay, showTip, customTip));
	}

	private IEnumerator LoadLevel(int index, loadScreens loadScreen, bool fadeVolume, float fadeSpeed, float delay, bool showTip, string customTip)
	{
		screen = GetScreen(loadScreen);
		tip = string.Empty;
		if(showTip)
			tip = customTip != string.Empty ? customTip : TipsManager.GetRandomTip();

		//Fade the screen (and the volume) out.
		float volume = AudioListener.volume;
		while(alphaFadeValue < 1f)
		{
			// fadeSpeed is added per frame, not per second: the default 0.01 takes 100 frames to
			// go from clear to opaque.
			alphaFadeValue = Mathf.Clamp01(alphaFadeValue + fadeSpeed);
			if(fadeVolume)
				AudioListener.volume = volume * (1f - alphaFadeValue);

			yield return null;

			if(!loading)
				yield break;
		}

		// The delay counts real time, so it still runs out while timeScale is zero.
		float wait = Time.realtimeSinceStartup + delay;
		while(Time.realtimeSinceStartup < wait)
		{
			yield return null;

			if(!loading)
				yield break;
		}

		Application.LoadLevel(index);
		loading = false;
		yield return null;

		//Fade the new scene in.
		float savedVolume = SaveManager.HasKey("Volume") ? SaveManager.GetFloat("Volume") : 1f;
		// The fade-in brings the volume up toward the saved setting, or 1 when none is saved,
		// rather than the level read before the fade-out.
		while(alphaFadeValue > 0f)
		{
			alphaFadeValue = Mathf.Clamp01(alphaFadeValue - fadeSpeed);
			if(fadeVolume)
				AudioListener.volume = savedVolume * (1f - alphaFadeValue);

			yield return null;
		}

		tip = string.Empty;
		GameManager.loading = false;
	}

	private Texture2D GetScreen(loadScreens loadScreen)
	{
		switch(loadScreen)
		{
			case loadScreens.BLACK:
				return TextureBuilder.CreateBlackTexture();
			case loadScreens.WHITE:
				return TextureBuilder.CreateWhiteTexture();
		}

		// Other screens load a texture named after the lower-cased value, e.g. FOREST reads
		// Textures/Loading/forest; a missing one falls back to black.
		Texture2D image = Resources.Load("Textures/Loading/" + loadScreen.ToString().ToLower(), typeof(Texture2D)) as Texture2D;
		if(image == null)
			image = TextureBuilder.CreateBlackTexture();
		return image;
	}

	private void OnGUI()
	{
		if(alphaFadeValue <= 0f || screen == null)
			return;

		// A lower depth draws this GUI above scripts that use a higher one.
		GUI.depth = -3;
		GUI.color = new Color(1f, 1f, 1f, alphaFadeValue);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), screen);

		if(tip != string.Empty)
			GUI.Label(new Rect(Screen.width / 12, Screen.height - Screen.height / 4, Screen.width - Screen.width / 6, Screen.height / 6), tip, guistyle);

		GUI.color = Color.white;
	}
}
