using UnityEngine;
using System.Collections;

/// <summary>
/// Starts the house chase when the player first enters. The character is placed at the spawn facing
/// the destination, and its renderer, agent and collider are switched back on. It then plays a run,
/// berserk, scream and run sequence before the chase logic takes over, about 6 seconds later.
/// </summary>
public class StartCharlieHouseChase : MonoBehaviour {

	public GameObject actor;
	public GameObject spawn;
	public Transform destination;

	private bool isActive;

	private IEnumerator OnTriggerEnter(Collider other)
	{
		if(other.gameObject == Game.player && !isActive)
		{
			isActive = true;
			// Pausing is disabled while the chase runs; HomeSteadSlamDoor2 allows it again.
			GameManager.retry = 3;
			Game.controls.pauseable = false;

			Transform actorTransform = actor.transform;
			Transform spawnTransform = spawn.transform;

			// The agent is off while the character is teleported, so the position is set directly,
			// and then it is turned on again.
			actor.GetComponent<NavMeshAgent>().enabled = false;
			actorTransform.position = spawnTransform.position;
			actorTransform.LookAt(destination.position);

			actor.SetActive(true);
			actor.GetComponentInChildren<Renderer>().enabled=true;
			actor.GetComponent<NavMeshAgent>().enabled = true;
			
			actor.collider.enabled=true;

			Animator aniActor = actor.GetComponent<Animator>();
			aniActor.SetBool("Running",true);

			yield return new WaitForSeconds(0.5f);

			// The character runs for 0.5 seconds, goes berserk for 5 seconds with the scream 1
			// second in, then runs for another 0.5 seconds before the loop sound starts.
			aniActor.SetBool("Bezerk",true);
			aniActor.SetBool("Running",false);

			yield return new WaitForSeconds(1f);

			Game.audioEngine.charliescream.Play(1f,actor,string.Empty,500f);
			yield return new WaitForSeconds(4f);

			aniActor.SetBool("Bezerk",false);
			aniActor.SetBool("Running",true);

			yield return new WaitForSeconds(0.5f);

			Game.audioEngine.charlierunloop.Play(1f,actor,string.Empty,500f);

			// The character's own chase logic takes over from here, and this component removes
			// itself so the sequence cannot start again.
			actor.GetComponent<CharlieChase>().ChasePlayer();
			Destroy(this);



		}
	}
}
