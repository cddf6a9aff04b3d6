/*
 * Cycles between leaderboard views and redraws the board for Leaderboard.currentLeaderboard on
 * each click, then moves the ScrollableBox to Leaderboard.currentScroll. OnEnable rebuilds the
 * option list and resets it to TOP RANKED each time the object is enabled.
 */
using UnityEngine;

public class optionsmenu_leaderboardview : optionsmenu_base
{
	private Leaderboard leaderboard;
	private Transform scrollView;
	
	private void Awake()
	{
		leaderboard = (Leaderboard)FindObjectOfType(typeof(Leaderboard));
		scrollView = GameObject.Find ("ScrollableBox").transform;
	}
	
	private void OnEnable()
	{
		// A nonzero saved value under the leaderboard name plus the difficulty suffix counts as
		// having a rank.
		if (SaveManager.GetInt(Leaderboard.currentLeaderboard + Leaderboard.difficulty) != 0) //If player has rank
			options = new string[] {"TOP RANKED","FRIENDS","MY RANK"}; //Show "MY RANK" option
		else
			options = new string[] {"TOP RANKED","FRIENDS"}; //Don't show "MY RANK" option
		textmesh.text = options[0];
		currentSelection = 0;
	}
	
	public override void OnMouseDown()
	{
		base.OnMouseDown();
		switch(currentSelection)
		{
		case(0) :
			leaderboard.HideLeaderboard();
			leaderboard.ShowLeaderboard(Leaderboard.currentLeaderboard,false,false);
			Leaderboard.currentScroll = 0;
			break;
		case(1) :
			leaderboard.HideLeaderboard();
			leaderboard.ShowLeaderboard(Leaderboard.currentLeaderboard,false,true);
			Leaderboard.currentScroll = 0;
			break;
		case(2) :
			leaderboard.HideLeaderboard();
			leaderboard.ShowLeaderboard(Leaderboard.currentLeaderboard,true,false);
			// Rows are 0.85 units apart, so rank 1 scrolls to 0 and rank 5 to 3.4.
			Leaderboard.currentScroll = (Leaderboard.playerRank*0.85f)-0.85f;
			break;
		}
		scrollView.localPosition = new Vector3(scrollView.localPosition.x, Leaderboard.currentScroll, scrollView.localPosition.z);
	}
}
