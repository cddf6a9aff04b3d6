/*
 * Stops this object's audio when menustate is 1 or more, and from 2 upward also plays the glitch
 * sound.
 */
using UnityEngine;

public class CreepyMenu : MonoBehaviour {
	
	void Start() {
		if(CreepyPastaStates.menustate == 1 || CreepyPastaStates.menustate >= 2) {
			 this.audio.Stop();
		}
		
		if(CreepyPastaStates.menustate >= 2) {
			this.gameObject.GetComponent<AudioEngine>().glitch.Play(1f, null, string.Empty, 500f, false);
		}
	}
}
