/*
 * Fires when the player leaves the trigger, not when they enter. After a random delay it plays the
 * distorted parents' sound once at 0.3 volume and removes this component.
 */
using UnityEngine;
using System.Collections;

public class PlaySpookyAmbiance : MonoBehaviour {
	
	private bool isActive = false;
	public float delayMax = 8f;
	public float delayMin = 5f;
	
	private IEnumerator OnTriggerExit(Collider other) {
		if(other.gameObject==Game.player && !isActive) {
			isActive = true;
			yield return new WaitForSeconds(Random.Range(delayMin, delayMax));
			Game.audioEngine.charliesparentsdistorted.Play(0.3f, null, string.Empty, 500f, false);
			Destroy(this);
		}
	}
}
