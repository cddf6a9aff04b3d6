/*
 * The base door decides what a click does. A barricaded door, or a locked door with no key, plays
 * the handle sound, shows a message and reports false through _DoorClicked. An open or
 * key-unlocked door hands control to the subclass through _DoorControllable and reports true. A
 * key unlock consumes one "Key", clears bIsLocked for good and then calls DoorUnlocked. The
 * highlight check picks the blocked, objective or normal colour.
 */
using UnityEngine;

public class interaction_player_doorState : interaction_player_object
{
	// Events
	public delegate void DoorClickedEvent(bool pbControllable);

	/// <summary>
	/// Public so other scripts can subscribe. It receives true when the door became usable and
	/// false when it was blocked.
	/// </summary>
	public DoorClickedEvent _DoorClicked;
	protected delegate void DoorControllableEvent(bool pbControllable);
	/// <summary>
	/// Assigned by subclasses, usually in Start. It stays null otherwise, and then a granted click
	/// does nothing visible.
	/// </summary>
	protected DoorControllableEvent _DoorControllable;
	
	public bool bIsBarricaded;
	public bool bIsLocked;
	public bool bExteriorDoor;
	public bool bObjective;

	/// <summary>
	/// Simple door control
	/// </summary>
	public override void PlayerClicked()
	{
		// Reads the field directly, so a click does not trigger the tutorial or colour changes
		// done in isHighlightable.
		if(!bHighlightable)
			return;

		if(bIsBarricaded)
		{
			audioEngine.doorHandle.Play();
			gamegui.InitializeGUI("doorbarricaded", 3.0f, GUIManager.displayanimations.FADEINOUT, 1);
			DoorClicked(false);
			return;
		}
		
		if(bIsLocked)
		{
			if(inventory_player_manager.HasItem("Key"))
			{
				audioEngine.doorHandle.Play();
				gamegui.InitializeGUI("doorunlocked", 3.0f, GUIManager.displayanimations.FADEINOUT, 1);
				// Consumes one key, so each locked door needs its own.
				inventory_player_manager.UseItem("Key");
				bIsLocked = false;

				// Order matters: the swing starts, then listeners hear true, then the subclass
				// unlock hook runs.
				GiveDoorControl(true);
				DoorClicked(true);
				DoorUnlocked();
				return;
			}

			audioEngine.doorHandle.Play();
			gamegui.InitializeGUI("doorlocked", 3.0f, GUIManager.displayanimations.FADEINOUT, 1);
			DoorClicked(false);
			return;
		}

		GiveDoorControl(true);
		DoorClicked(true);
	}
	
	/// <summary>
	/// Gives the event handler control over the object
	/// </summary>
	/// <param name='pbControl'>
	/// Gives control if set to true
	/// </param>
	private void GiveDoorControl(bool pbControl)
	{
		if(_DoorControllable != null)
			_DoorControllable(pbControl);
	}
	
	private void DoorClicked(bool open)
	{
		if(_DoorClicked != null)
			_DoorClicked(open);
	}

	protected virtual void DoorUnlocked() { }

	public override bool isHighlightable()
	{
		// In the intro level, the static flag lets the select tutorial show only once per run of
		// the flag.
		if(!ObjectiveManager.selectInstruct && Application.loadedLevel == GameManager.lvl_intro)
		{
			ObjectiveManager.selectInstruct = true;
			gamegui.InitializeGUI("selecttutorial", 3.0f, GUIManager.displayanimations.FADEINOUT, 1);
		}			
		if(bIsLocked || bIsBarricaded)
			cHighlightColor = cBlockedColor;
		else if(bObjective)
			cHighlightColor = cObjectiveColor;
		else
			cHighlightColor = cInteractableColor;
		// The colour is set even when the result is false.
		return bHighlightable;
	}
}
