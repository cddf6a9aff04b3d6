/*
 * Plays a ding once at half volume after a random wait of 5 to 9 whole seconds.
 */
using UnityEngine;
using System.Collections;

public class DingSound : MonoBehaviour {
	
	private IEnumerator Start() {
		yield return new WaitForSeconds((Random.Range(5, 10)));
		Game.audioEngine.charlieding.Play(0.5f, gameObject, string.Empty, 500f, false);
	}
}
