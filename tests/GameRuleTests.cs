/*
 * Checks two rules on the game's classes in the test world. SaveManager answers zero or an empty
 * string for keys never set, and LoadingScreen switches the level behind its fade.
 */
using UnityEngine;
using Xunit;

public class GameRuleTests
{
	[Fact]
	public void SaveManagerAnswersZeroOrEmptyForAbsentKeys()
	{
		World.Boot();
		Assert.False(SaveManager.HasKey("never-set"));
		Assert.Equal(0, SaveManager.GetInt("never-set"));
		Assert.Equal(0f, SaveManager.GetFloat("never-set"));
		Assert.Equal(string.Empty, SaveManager.GetString("never-set"));
	}

	[Fact]
	public void LoadingScreenLoadsBehindItsFadeAndACancelledLoadStaysBlack()
	{
		World.Boot();
		LoadingScreen loader = GameObject.Find("Loader").GetComponent<LoadingScreen>();
		loader.Load(2, LoadingScreen.loadScreens.BLACK, true, 0.05f, 0f, true, "a tip");
		Assert.True(GameManager.loading);
		World.Frames(5);
		Assert.Contains("a tip", Engine.GuiTexts);
		World.Frames(55);
		Assert.Equal(2, Application.loadedLevel);
		Assert.False(GameManager.loading);
		Assert.Equal(0f, loader.alphaFadeValue);

		loader.Load(3, LoadingScreen.loadScreens.BLACK, true, 0.05f, 0f, false, string.Empty);
		World.Frames(5);
		// Clearing the flag five frames into the second load cancels it, so level 2 stays loaded
		// and the fade never clears back to 0.
		loader.loading = false;
		World.Frames(60);
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(loader.alphaFadeValue > 0f);
	}
}
