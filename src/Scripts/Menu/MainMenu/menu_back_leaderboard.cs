/*
 * Back entry for the stats screen. While the leaderboard view is open, a click hides it and shows
 * the stats view again; only a click with the leaderboard closed returns to the main menu.
 */
using UnityEngine;

public class menu_back_leaderboard : menu_base
{
		private GameObject leaderboardView, statsView;
		private Leaderboard leaderboardObject;

		private void Awake ()
		{
				mouseovertex = Resources.Load ("Textures/Menu/titlemenuover") as Texture2D;
		
				if (GameObject.Find ("Intro")) {
						menuManager = GameObject.Find ("Intro").GetComponent<menu_manager> ();
				}
				leaderboardView = GameObject.Find ("LeaderboardView");
				statsView = GameObject.Find ("StatsView");

				leaderboardObject = FindObjectOfType (typeof(Leaderboard)) as Leaderboard;
		}

		protected new void Start ()
		{
				base.Start ();
				// Start runs after Awake, so the back texture set here replaces the hover texture
				// that Awake loaded.
				mouseovertex = Resources.Load ("Textures/Menu/backover") as Texture2D;
		}
	

		public override void OnMouseDown ()
		{
				base.OnMouseExit ();
				if (leaderboardView.activeInHierarchy) {
						leaderboardView.SetActive (false);
						statsView.SetActive (true);
						leaderboardObject.HideLeaderboard ();
				} else {
						menuManager.SwitchMenu (menu_manager.menus.MAIN);
				}

		}
}
