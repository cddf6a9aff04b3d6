/*
 * Slams a door shut behind the player once, bars it, and then places the slender figure at a spawn
 * point, where it vanishes if spotted. The door tween ignores time scale, so it runs even while
 * the game is paused.
 */
using UnityEngine;
using System.Collections;

public class HomeSteadSlamDoor : MonoBehaviour {

	public Transform slenderSpawn;
	public GameObject door;
	public float YRotation = 0.7f;
	private bool isActive;

	private IEnumerator OnTriggerEnter(Collider other)
	{
		if(other.gameObject == Game.player && !isActive)
		{
			isActive = true;
			iTween.RotateTo(door,iTween.Hash(
				"rotation",new Vector3(0,YRotation,0),
				"islocal",true,
				"ignoretimescale",true,
				"easetype",iTween.EaseType.easeOutBounce,
				"time",0.5f));

			// The added click handler is marked barricaded, so the door stays shut after the slam.
			interaction_player_clickdoor clickdoor = door.AddComponent<interaction_player_clickdoor>();
			clickdoor.bIsBarricaded = true;

			// The slam sound is delayed 0.4 seconds so it lines up with the end of the 0.5 second
			// bounce.
			yield return new WaitForSeconds(0.4f);
			Game.audioEngine.doorSlam.Play(1f,door,string.Empty,500f);

			Transform slenderTransform = Game.slender.transform;
			slenderTransform.position = slenderSpawn.position;
			slenderTransform.rotation = slenderSpawn.rotation;
			Game.slender.isEnabled(true);
			Game.slender.gameObject.AddComponent<DissapearIfSpotted>();

			// Only this component is removed; the door keeps the added click handler.
			Destroy(this);
		}
	}
}
