/*
 * Fills the leaderboard with maxRows randomly generated entries, unsorted, then raises isReady so
 * listeners can read scores. Score submission and stats do nothing with their values.
 */
using UnityEngine;

public static class LeaderboardManager
{
	public static string			currentLeaderboard;
	public static LeaderboardEntry[] 	scores;
	
	public static int 					maxRows = 100;
	
	public delegate void HasLoadedData();
	public static event HasLoadedData isReady;
	
	public static void GetScores(string leaderboard, bool playerCentric=false, bool friendsonly=false)
	{
		currentLeaderboard = leaderboard;
		// A new array on every call; listeners should read scores only after isReady fires.
		scores = new LeaderboardEntry[maxRows];
	
		bool playerHasScore = false;
		
		for(int i = 0; i < maxRows; i++)
		{
			scores[i].name = "Derp_"+ Random.Range(0, 9000);
			scores[i].score = Random.Range(500, 100000);
			
			// While no row is the player, each row has a 50% chance of becoming it, so at most one
			// row is "You". A player row can never also be a friend.
			if(Random.value > 0.5f && !playerHasScore)
			{
				playerHasScore = true;
				scores[i].isPlayer = true;
				scores[i].name = "You";
			}
			
			else if(Random.value > 0.9f)
			{
				scores[i].isFriend = true;
				scores[i].name = "Some_Friend_" + Random.Range(0, 900 );
			}
		}
		
		// Guarantees a player row: if none was picked, row 0 is marked as the player.
		if(!playerHasScore && scores.Length > 0)
		{
			scores[0].isPlayer = true;
			scores[0].name = "You";
		}
		
		// Fires synchronously, so handlers must subscribe to isReady before calling GetScores.
		ResultsReady();
	}
	
	public static void ResultsReady()
	{
		if(Debug.isDebugBuild) Debug.Log("LEADERBOARD: Results were obtained and passed to the view");
		if(isReady != null) isReady();
	}
	
	// LEADERBOARDS -----------------------------------------------------------
	public static void UpdateLeaderBoard(string leaderboard, float value)
	{
		// IF THIS LICENSE IS NOT FULL VERSION, STOP SCORES BEING PUT ONLINE
		if(!LicenseManager.IsFullVersion()) return;
	}
	
	/// <summary>
	/// Ignores its arguments and has no effect.
	/// </summary>
	public static void UpdateStat(string stat, float val)
	{
	}
}
