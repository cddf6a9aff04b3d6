/*
 * Slams the church door behind the player and takes the chasing character out of play. It then
 * activates the house-chase trigger and makes the door knock every 2 to 3 seconds.
 * EnterHomesteadHouse ends the knocking by setting stopKnocking.
 */
using UnityEngine;
using System.Collections;

public class HomeSteadSlamDoor2 : MonoBehaviour {

	public GameObject charlieSetInactive;
	public GameObject door;
	public GameObject houseChaseTriggerToSetActive;
	public float YRotation = 0.7f;
	[HideInInspector]public bool stopKnocking;
	private bool isActive;
	private IEnumerator OnTriggerEnter(Collider other)
	{
		if(other.gameObject == Game.player && !isActive)
		{
			isActive = true;

			// Pausing is allowed again here, after StartCharlieHouseChase turns it off.
			Game.controls.pauseable = true;

			iTween.RotateTo(door,iTween.Hash(
				"y",YRotation,
				"islocal",true,
				"ignoretimescale",true,
				"easetype",iTween.EaseType.easeOutBounce,
				"time",0.5f));

			yield return new WaitForSeconds(0.4f);
			Game.audioEngine.doorSlam.Play(1f,door,string.Empty,500f);
			Game.audioEngine.charlierunloop.Volume(0f,string.Empty);
			if(Game.slender.enabled)
				Game.slender.isEnabled(false);

			// Both coroutine sets are stopped so neither the pathing nor the chase logic moves the
			// character after it is hidden.
			charlieSetInactive.GetComponent<GenericPathingController>().StopAllCoroutines();
			charlieSetInactive.GetComponent<CharlieChase>().StopAllCoroutines();
			// The renderer, agent and collider turned off here are the same parts
			// StartCharlieHouseChase turns back on.
			charlieSetInactive.GetComponentInChildren<Renderer>().enabled=false;
			charlieSetInactive.GetComponent<NavMeshAgent>().enabled=false;
			charlieSetInactive.transform.position = Vector3.zero;
			charlieSetInactive.collider.enabled=false;

			// The two position writes park the character at (0, 50, 0), above the origin.
			charlieSetInactive.transform.position = charlieSetInactive.transform.position + new Vector3(0,50,0);

			houseChaseTriggerToSetActive.SetActive(true);
			yield return new WaitForSeconds(0.5f);

			Game.audioEngine.charlielockedinchurch.Play(1f,door,string.Empty,500f);

			// Each pass starts a new ping-pong rotation of half a degree beyond the closed angle.
			// The loop only checks the flag after each 2 to 3 second wait, so knocking can run one
			// more wait after the flag is set.
			while(!stopKnocking)
			{
				iTween.RotateTo(door,iTween.Hash(
					"y",YRotation + 0.5f,
					"islocal",true,
					"easetype",iTween.EaseType.easeOutBounce,
					"looptype",iTween.LoopType.pingPong,
					"time",0.5f));

				yield return new WaitForSeconds(UnityEngine.Random.Range(2f,3f));
			}
		}
	}
}
