/*
 * Leaderboard gamepad handler: the base Update still reads the keys, but forward and backward
 * click the ScrollUp and ScrollDown buttons instead of moving a highlight.
 */
using UnityEngine;

public class GamePadLeaderboardControl : GamePadMenuControl 
{
	
	public optionsmenu_base ScrollUp;
	public optionsmenu_base ScrollDown;
	public menu_back_leaderboard customBack;
	
	//override for this custom gamepad script
	protected override void JoystickSelect()
	{
		if(Leaderboard.isBusy) return;
		
		if(Application.isEditor)
		{
		}
		else
		{
		}
	}
	
	
	protected override void ForwardKey() 
	{
		if (Leaderboard.isBusy) return;
		
		if(ScrollUp!=null)
		{
			ScrollUp.OnMouseDown();
		}
	}
	
	protected override void BackwardKey () 
	{
		if (Leaderboard.isBusy) return;
		
		if(ScrollDown!=null)
			ScrollDown.OnMouseDown();
	}
	/// <summary>
	/// Back always clicks customBack; unlike the scroll keys it ignores Leaderboard.isBusy.
	/// </summary>
	protected override void JoystickBack()
	{
		if(customBack!=null)
			customBack.OnMouseDown();
	}

}
