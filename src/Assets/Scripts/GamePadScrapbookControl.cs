/*
 * Gamepad handler for the scrapbook: left and right click the page arrows and select clicks the
 * view. All input is skipped on any frame where an enabled interaction_player_readable exists
 * among the children.
 */
using UnityEngine;

public class GamePadScrapbookControl : GamePadMenuControl
{
	public scrapbook_arrow arrowright;
	
	public scrapbook_arrow arrowleft;
	
	public scrapbook_view view;
	
	private interaction_player_readable Readable;
	
	protected override void LeftKey()
	{
		arrowleft.OnMouseDown();
	}
	
	protected override void RightKey()
	{
		arrowright.OnMouseDown();
	}
	
	protected override void JoystickSelect()
	{
		view.OnMouseDown();
	}
	
	protected override void Update()
	{
		Readable = transform.GetComponentInChildren<interaction_player_readable>();
		if(Readable!=null && Readable.enabled)
		{
			return;
		}
		
		
		base.Update();	
	}
	
}
