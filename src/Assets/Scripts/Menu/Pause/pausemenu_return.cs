/*
 * Unpauses the game through Game.controls.TogglePauseGame(false).
 */
using UnityEngine;

public class pausemenu_return : pausemenu_base
{
	public override void OnMouseDown()
	{
		Game.controls.TogglePauseGame(false);
	}
}
