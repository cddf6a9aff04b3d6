/*
 * On the player's first entry, waits a random delay, then waits until the first hectic clip can no
 * longer be heard. Five seconds later it plays the second hectic clip and moves its source toward
 * "CharlieParentsCall2".
 */
using UnityEngine;
using System.Collections;

public class StartHectic : MonoBehaviour {
	
	private bool isActive = false;
	public float delaymin = 1f;
	public float delaymax = 3f;
	
	private IEnumerator OnTriggerEnter (Collider other) {
		if(other.gameObject==Game.player && !isActive) {
			isActive = true;
			yield return new WaitForSeconds(Random.Range(delaymin, delaymax));
			
			GameObject charlieParents = GameObject.Find("CharlieParentsCall1");
			
			// Audibility is polled every 0.1 seconds. The Stop call afterwards runs even though
			// the clip is already quiet.
			while(true) {
				if(!Game.audioEngine.charlieparentshectic1_2.isAudible(string.Empty)) break;
				yield return new WaitForSeconds(0.1f);
			}
			
			Game.audioEngine.charlieparentshectic1_2.Stop(string.Empty);
			
			yield return new WaitForSeconds(5f);
			
			Game.audioEngine.charlieparentshectic2.Play(0.8f, charlieParents);
			// iTween moves the object over 10 seconds, and the sound played on it moves along.
			iTween.MoveTo(charlieParents, GameObject.Find("CharlieParentsCall2").transform.position, 10);
			Destroy(this);
		}
	}
}
