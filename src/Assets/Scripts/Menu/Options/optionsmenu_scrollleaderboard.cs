/*
 * Scrolls the leaderboard box one 0.85-unit row per click and writes Leaderboard.currentScroll to
 * its Y position.
 */
using UnityEngine;

public class optionsmenu_scrollleaderboard : optionsmenu_base
{
	private Transform scrollView;

	private void Awake()
	{
		scrollView = GameObject.Find ("ScrollableBox").transform;
	}
	
	public override void OnMouseDown()
	{
		if (dir)
		{
			// Stops 8.5 units (ten rows) short of the list depth; with depthPosition -20 the limit
			// is 11.5.
			if (Leaderboard.currentScroll < Mathf.Abs(Leaderboard.depthPosition) - 8.5f)
			{
				Leaderboard.currentScroll += 0.85f;
			}
		}
		else
		{
			if (Leaderboard.currentScroll >= 0.85f)
			{
				Leaderboard.currentScroll -= 0.85f;
			}
		}
		
		scrollView.localPosition = new Vector3(scrollView.localPosition.x, Leaderboard.currentScroll, scrollView.localPosition.z);
	}
}
