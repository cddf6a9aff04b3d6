/*
 * When the player enters, slams the door: it plays the slam sound, marks the door barricaded,
 * bounces it to y 259, disables this trigger and starts the corrupted sound.
 */
using UnityEngine;

public class End : MonoBehaviour
{
    public GameObject door;

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject==Game.player)
		{
            Game.audioEngine.doorSlam.Play(1f, door);
			door.GetComponent<interaction_player_clickdoor>().bIsBarricaded = true;
			iTween.RotateTo(door, iTween.Hash("y", 259, "ignoretimescale", true, "time", 1, "easetype", iTween.EaseType.easeOutBounce));
			collider.enabled = false;
            Game.audioEngine.corrupted.Play();
		}
	}
}
