using UnityEngine;
using System.Collections;

public class MomYell : MonoBehaviour {

	/// <summary>
	/// Any collider entering starts the wait. Only the player then triggers the parents' shout at
	/// "CharliesParentsTalking" and removes this component.
	/// </summary>
	private IEnumerator OnTriggerEnter (Collider other) {
		yield return new WaitForSeconds(Random.Range(1, 3));
		if(other.gameObject == Game.player) {
			Game.audioEngine.charliesparentsshoutout.Play(0.65f, GameObject.Find("CharliesParentsTalking"), string.Empty, 500f, false);
			Destroy(this);
		}
	}
}
