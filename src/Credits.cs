/*
 * Shows the credits entries credits1 to credits6 one at a time, starting at once and then every
 * delay seconds, but only while the player is within activationDistance. Optionally it starts the
 * closing music first.
 */
using UnityEngine;

public class Credits : MonoBehaviour {

	public float activationDistance, currentDistance;
	int i = 1;
	private Transform playerTransform;
	private Vector3 thisPosition;
	public float delay = 6;
	public bool triggerMusic;

	void Start () 
	{
		playerTransform = Game.player.transform;
		thisPosition = this.transform.position;
		InvokeRepeating("DisplayCredits",0,delay);

	}
	
	void DisplayCredits()
	{

		// The distance is measured to the position cached in Start, so moving this object later
		// has no effect.
		currentDistance = Vector3.Distance(playerTransform.position,thisPosition);
		// The counter advances only when an entry is shown, so a player out of range pauses the
		// sequence rather than skipping entries.
		if(i<=6 && currentDistance < activationDistance)
		{
			if(triggerMusic && !Game.audioEngine.nofriendsmusic.isPlaying(string.Empty))
				Game.audioEngine.nofriendsmusic.Play(1f,null,string.Empty,500f);

			// Each entry fades in and out over 4 seconds; with the default delay of 6 seconds
			// there is a 2 second gap between them.
			Game.gamegui.InitializeGUI("credits" + i,4f, GUIManager.displayanimations.FADEINOUT, 1);
			i++;
		}
		else if(i > 6)
			CancelInvoke();
	}
}
