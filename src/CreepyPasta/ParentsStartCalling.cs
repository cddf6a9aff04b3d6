/*
 * On the player's first entry, disables pausing. After a random delay between delayMin and
 * delayMax it plays the first hectic call at "CharlieParentsCall1", then removes this component.
 */
using UnityEngine;
using System.Collections;

public class ParentsStartCalling : MonoBehaviour {
	
	private GameObject charlieParents;
	
	private bool isActive = false;
	public float delayMin = 2f;
	public float delayMax = 5f;
	
	private IEnumerator OnTriggerEnter (Collider other) {
		if(other.gameObject==Game.player && !isActive) {
			Game.controls.pauseable = false;
			isActive = true;
			charlieParents = GameObject.Find("CharlieParentsCall1");
			yield return new WaitForSeconds(Random.Range(delayMin, delayMax));
			Game.audioEngine.charlieparentshectic1.Play(1.0f, charlieParents);
			Destroy(this);
		}
	}
}
