/*
 * Starts the barn monster sound on this object as soon as it starts.
 */
using UnityEngine;

public class PlayMonsterInBarn : MonoBehaviour {

	void Start () {
		Game.audioEngine.monsterinbarn.Play(1f,base.gameObject,"monster",40f);
	}

}
