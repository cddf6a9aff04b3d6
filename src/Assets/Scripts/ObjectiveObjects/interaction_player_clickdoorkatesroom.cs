/*
 * On a key unlock, it stops the no-friends music if playing and plays the tainted track. With a
 * gate assigned, it sets FINDKATE with false and turns the gate to Y 40.
 */
using UnityEngine;

public class interaction_player_clickdoorkatesroom : interaction_player_clickdoor
{
	public Transform gate;
	
	protected override void DoorUnlocked()
	{
		if(audioEngine.nofriendsmusic.isPlaying())
			audioEngine.nofriendsmusic.Stop();
		audioEngine.tainted.Play(1.0f);
		
		if(gate != null)
		{
			ObjectiveManager.SetObjective (ObjectiveManager.objectives.FINDKATE, false);
			gate.rotation = Quaternion.Euler(0, 40, 0);
		}
	}
}
