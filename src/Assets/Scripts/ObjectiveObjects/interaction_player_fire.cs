/*
 * The fire objective. The first click re-enables slender if needed, advances progress, shows a
 * message and spawns a copy of the "Flame" object here. switchEnabled makes every later click do
 * nothing.
 */
using UnityEngine;

public class interaction_player_fire : interaction_player_object
{
	private GameObject fire;
	
	private bool switchEnabled;
	
	private void OnEnable()
	{
		// Looked up by name on every enable.
		fire = GameObject.Find("Flame");
		_ObjectClicked = OnObjectClicked;
	}
	
	private void OnObjectClicked(bool pbClicked)
	{
		if(pbClicked)
		{
			if(!switchEnabled)
			{
				switchEnabled = true;
				if(!slender.enabled)
					slender.isEnabled(true);
				view.ProgressChange(view.progress+1, view.level-1);
				gamegui.InitializeGUI("fire", 3.0f, GUIManager.displayanimations.FADEINOUT, 1);
				Instantiate(fire, transform.position, transform.rotation);
				// At or past the required progress, music4 is stopped.
				if(view.progress >= view.necessaryprogress)
				{
					audioEngine.music4.Stop();
					if(Debug.isDebugBuild)
						Debug.Log("Completed: Something Happens here?");
				}
			}
		}
	}
}
