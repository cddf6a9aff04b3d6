/*
 * Ten seconds after start, plays the first parents' conversation clip on this object, then the
 * second clip 2.5 seconds later.
 */
using UnityEngine;
using System.Collections;

public class PlayCharlieParntsTalking : MonoBehaviour {

	private IEnumerator Start () {
		yield return new WaitForSeconds(10f);
		Game.audioEngine.charliesparentstalking1.Play(0.8f, gameObject, "CharlieLunchIn5", 500f, false);
		yield return new WaitForSeconds(2.5f);
		Game.audioEngine.charliesparentstalking2.Play(0.7f, gameObject, "Conversation", 5f, false);
	}
}
