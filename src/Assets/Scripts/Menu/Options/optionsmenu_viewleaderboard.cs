/*
 * Button that opens a named leaderboard, hides the parent stats view and shows the LeaderboardView
 * object.
 */
using UnityEngine;

public class optionsmenu_viewleaderboard : optionsmenu_base
{
	public string leaderboard = "Some Leaderboard";
	
	private GameObject leaderboardView;
	private GameObject statsView;
	private Leaderboard leaderboardObject;

	private void Awake()
	{
		// Looked up in Awake while still active, because GameObject.Find skips inactive objects
		// and Start deactivates it.
		leaderboardView = GameObject.Find("LeaderboardView");
	}
	
	private void Start()
	{
		hoverer = transform.parent.FindChild("Hoverer").gameObject;
		leaderboardObject = (Leaderboard)FindObjectOfType(typeof(Leaderboard));
		statsView = transform.parent.gameObject;
		if (leaderboardView.activeInHierarchy)
		{
			leaderboardView.SetActive(false);
		}
	}

	public override void OnMouseDown()
	{
		leaderboardObject.ShowLeaderboard(leaderboard);
		statsView.SetActive(false);
		leaderboardView.SetActive(true);
	}
}
