/*
 * Boots a new prefs file through levels 1 and 2 to the main menu in level 3 and checks that
 * FirstPlay was written. It then runs again on the same file and expects the menu once more.
 */
using System.IO;
using Xunit;
using static PlayerRun;

public class BootTests
{
	[Fact]
	public void OpeningToMainMenuThenTheGammaScreenPassesByItself()
	{
		string prefs = NewPrefs();
		string first = Run(prefs, "wait 1", "press A", "wait 8", "press A", "wait 8", "show", "press A", "wait 8", "show");
		// The loads must appear in this order, with the first show taken while level 2 is loaded
		// and the second after level 3 has loaded.
		Assert.Matches(@"level 1 loaded\s+level 2 loaded\s+level 2\s[\s\S]*level 3 loaded\s+level 3\s", first);
		Assert.Contains("Main Menu/Button - Start", first);
		Assert.Contains("Main Menu/Button - Exit", first);
		Assert.Contains("FirstPlay", File.ReadAllText(prefs));

		string second = Run(prefs, LaterRun, "show");
		Assert.Contains("level 3 loaded", second);
		Assert.Contains("Main Menu/Button - Start", second);
	}
}
