/*
 * Runs the actor across the player's view once: when the player enters, a short glitch plays and
 * the actor is placed at the spawn point facing the destination. The actor is then activated with
 * its running animation and wet footsteps, and the trigger object is destroyed.
 */
using UnityEngine;

public class CharlieRunBy : MonoBehaviour {

	public GameObject actor;
	public Transform spawn;
	public Transform destination;

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject == Game.player)
		{
			Transform actorTransform = actor.transform;
			Game.glitch.GlitchEffect(0.2f,50f);
			// The actor is moved and turned before it is activated, so it first appears at the
			// spawn pose.
			actorTransform.position = spawn.position;
			actorTransform.LookAt(destination.position);
			actor.SetActive(true);
			Animator aniActor = actor.GetComponent<Animator>();
			aniActor.SetBool("Running",true);
			Game.audioEngine.barefootwetrun.Play(1f,actor,string.Empty,500f);
			// Destroying the whole trigger object makes this a one-shot event.
			Destroy(this.gameObject);
		}
	}
}
