//One row of a leaderboard.
public struct LeaderboardEntry
{
	public string name;
	public int score;
	public int rank;
	/// <summary>
	/// isPlayer and isFriend are separate flags; nothing here stops both being set.
	/// </summary>
	public bool isPlayer;
	public bool isFriend;
}
