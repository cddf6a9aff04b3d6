/*
 * Plays a one-off voice line the first time the player enters, then removes this component.
 */
using UnityEngine;

public class EnterAttic : MonoBehaviour {

	private bool isActive;

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject == Game.player  && !isActive)
		{
			// The flag also blocks a second entry arriving before the destroy takes effect at the
			// end of the frame.
			isActive = true;
			Game.audioEngine.whatisthis.Play(1f,null,string.Empty,500f);
			Destroy(this);
		}
	}
}
