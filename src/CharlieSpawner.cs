/*
 * Activates the character when the player first enters, fades the tainted2 music out frame by
 * frame, then stops the tainted track. Unless the intro page was clicked, a scream is scheduled.
 */
using UnityEngine;
using System.Collections;

public class CharlieSpawner : MonoBehaviour {

	public GameObject charlie;
	public interaction_player_intropage page;
	bool isActive;

	void OnTriggerEnter(Collider other) 
	{
		// The isActive flag makes later entries do nothing.
		if(isActive) return;
		if(other.gameObject == Game.player)
		{
			isActive = true;
			if(!page.clicked)
				Invoke("Scream",UnityEngine.Random.Range(2,7));

			charlie.SetActive(true);
			StartCoroutine(FadeAudio());
		}

	}

	/// <summary>
	/// Lowers tainted2 by 0.01 each frame, clamped at zero, so a full volume of 1 takes about 100
	/// frames to reach 0.
	/// </summary>
	IEnumerator FadeAudio()
	{
		while(Game.audioEngine.tainted2.Volume(-1,string.Empty) != 0)
		{
			Game.audioEngine.tainted2.Volume(Mathf.Clamp01(Game.audioEngine.tainted2.Volume(-1,string.Empty) - 0.01f),string.Empty);
			yield return null;
		}
		// The stop happens only after the fade loop has reached exactly zero.
		Game.audioEngine.tainted.Stop();
	}

	void Scream()
	{
		Game.audioEngine.girlScream.Play(1f,charlie,string.Empty,500f);
	}
}
