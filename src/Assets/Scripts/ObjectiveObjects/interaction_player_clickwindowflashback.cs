/*
 * The objective window for the flashback. Closing it removes its Occluder, disables it, advances
 * progress, spawns an effect and reshuffles the doors. At the required progress it either
 * schedules the hide objective or, for a bSpecial window, sets LEAVE. The rain volume follows how
 * far open the window is.
 */
using UnityEngine;

public class interaction_player_clickwindowflashback : interaction_player_clickwindow
{
	private DoorStates doorstates;
	private MessWithPlayer effects;
	
	private void Start()
	{
		doorstates = gamelogic.GetComponent<DoorStates>();
		effects = gamelogic.GetComponent<MessWithPlayer>();
		base.Start();
	}
	
	protected override void OnClosed()
	{
		if(bObjective)
		{
			// Removing the Occluder stops this window from still hiding objects behind it once it
			// is done.
			Occluder occluder = GetComponent<Occluder>();
			if(occluder != null)
				Destroy(occluder);
			
			bHighlightable = false;
			view.ProgressChange(view.progress + 1, view.level - 1);
			// The message shows only once progress has gone past the required count, not on
			// reaching it.
			if(view.progress > view.necessaryprogress)
				gamegui.InitializeGUI("window", 3.0f, GUIManager.displayanimations.FADEINOUT, 1);
			effects.SpawnEffect(true);
			doorstates.RandomizeDoors();

			if(view.progress == view.necessaryprogress && !ObjectiveManager.hideInstruct)
			{
				if(!bSpecial)
				{
					audioEngine.flashbackhide.Play();
					// A delay of 3 or 4 seconds from the integer Random.Range.
					Invoke("Hide", Random.Range(3, 5));
				}
				else
					ObjectiveManager.SetObjective(ObjectiveManager.objectives.LEAVE, true);
			}
			
			if(closedSoundID != string.Empty)
				audioEngine.rainOutside.Stop(closedSoundID);
		}
	}
	
	protected override void UpdateWindowClosing()
	{
		if(closedSoundID != string.Empty)
			audioEngine.rainOutside.Volume(Mathf.Lerp(0, 1, (transform.localPosition.y - fMinClosed) / fMaxOpen), closedSoundID);
	}
	
	protected override void UpdateWindowOpening()
	{
		if(closedSoundID != string.Empty)
			audioEngine.rainOutside.Volume(Mathf.Lerp(0, 1, (transform.localPosition.y - fMinClosed) / fMaxOpen), closedSoundID);
	}

	public void Hide()
	{
		ObjectiveManager.SetObjective(ObjectiveManager.objectives.HIDEINROOM, true);
	}
}
