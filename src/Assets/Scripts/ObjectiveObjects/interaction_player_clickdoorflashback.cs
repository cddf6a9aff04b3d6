/*
 * The objective door for the flashback. Closing it disables it, advances progress, shows a message
 * and spawns an effect. At the required progress it plays a cue and schedules the hide objective
 * once. While the door swings, the rain volume keyed by the door's GUID follows the door angle.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class interaction_player_clickdoorflashback : interaction_player_clickdoor
{
	private MessWithPlayer effects;
	
	private void Start()
	{
		effects = gamelogic.GetComponent<MessWithPlayer>();
		// The effect component is fetched first, then base Start creates the GUID and hooks the
		// swing handler.
		base.Start();
	}
	
	protected override void OnClosed()
	{
		if(bObjective)
		{
			bHighlightable = false;
			// Non-objective doors skip this whole block.
			view.ProgressChange(view.progress + 1, view.level - 1);
			gamegui.InitializeGUI("door", 3.0f, GUIManager.displayanimations.FADEINOUT, 1);
			effects.SpawnEffect(true);

			if(view.progress == view.necessaryprogress && !ObjectiveManager.hideInstruct)
			{
				ObjectiveManager.hideInstruct = true;
				audioEngine.flashbackhide.Play();
				// The integer Random.Range gives a delay of 3 or 4 seconds.
				Invoke("Hide", Random.Range(3, 5));
			}
			
			if(closedSoundID != string.Empty)
				audioEngine.rainOutside.Stop(closedSoundID);
		}
	}
	
	protected override void UpdateDoorClosing()
	{
		if(closedSoundID != string.Empty)
			audioEngine.rainOutside.Volume((transform.localEulerAngles.y / fMaxOpenSwingDegrees), closedSoundID);
	}
	
	protected override void UpdateDoorOpening()
	{
		if(closedSoundID != string.Empty)
			audioEngine.rainOutside.Volume((transform.localEulerAngles.y / fMaxOpenSwingDegrees), closedSoundID);
	}
	
	public void Hide()
	{
		ObjectiveManager.SetObjective(ObjectiveManager.objectives.HIDEINROOM, true);
	}
}
