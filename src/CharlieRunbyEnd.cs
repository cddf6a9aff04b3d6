/*
 * Ends a run-by when the actor reaches this trigger: its running animation stops, it is hidden,
 * and this component removes itself.
 */
using UnityEngine;

public class CharlieRunbyEnd : MonoBehaviour {

	public GameObject actor;


	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject == actor)
		{
			Animator aniActor = actor.GetComponent<Animator>();
			// The animator is optional here; the actor is hidden either way.
			if(aniActor != null)
				aniActor.SetBool("Running",false);

			actor.SetActive(false);
			Destroy(this);
		}
	}
}
