/*
 * Difficulty selector for the stats screen. It shows the same EASY/NORMAL/HARDCORE list as the
 * game setting, maps the chosen index to Leaderboard.difficulty and re-runs OnEnable on every
 * stats panel it finds. It reads the saved Difficulty at Start but never writes it.
 */
using UnityEngine;

public class optionsmenu_leaderboarddifficulty : optionsmenu_base
{
	private void Start()
	{
		base.Start ();
		if (BaseScript.IntToBool(SaveManager.GetInt("CompletedGame")))
			options = new string[] {"EASY","NORMAL","HARDCORE"}; //Include HARDCORE setting if player has completed the game
		else
			options = new string[] {"EASY","NORMAL","???"}; //Hide HARDCORE setting if player hasn't completed the game
		textmesh.text = options[SaveManager.GetInt("Difficulty")];
		currentSelection = SaveManager.GetInt("Difficulty");
		SetLeaderboardDifficulty(currentSelection);
		RefreshStats();
	}
	
	
	public override void OnMouseDown()
	{
		base.OnMouseDown ();
		// Index 2 is applied only after the game has been completed; otherwise the label shows ???
		// and Leaderboard.difficulty keeps its previous value.
		if (currentSelection != 2 || (currentSelection == 2 && BaseScript.IntToBool(SaveManager.GetInt("CompletedGame")))) 
		{
			SetLeaderboardDifficulty(currentSelection);
			RefreshStats();
		}
	}
	
	public void RefreshStats()
	{
		statsmenu_base[] tbs = FindObjectsOfType(typeof(statsmenu_base)) as statsmenu_base[];
		foreach (statsmenu_base tb in tbs) 
		{
			tb.OnEnable();
		}
	}
	
	public void SetLeaderboardDifficulty(int difficulty)
	{
		switch (difficulty) 
		{
		case (0):
			Leaderboard.difficulty = "Easy";
			break;
		case (1):
			Leaderboard.difficulty = string.Empty;
			break;
		case(2):
			Leaderboard.difficulty = "Hard";
			break;
		}
	}
			
}
