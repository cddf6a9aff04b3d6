/*
 * Starts the field chase when the player enters carrying either the key or the gas canister, first
 * shutting down the cellar generator sequences and the run-by objects. Leaving the region stops
 * the chase, whatever the player holds.
 */
using UnityEngine;

public class FieldRegion : MonoBehaviour {

	public CharlieFieldAI charlie;

	public interaction_player_homesteadgeneratorcellar[] cellarGenerators;
	public GameObject[] runbysToDisable;


	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject == Game.player)
		{
			if(inventory_player_manager.HasItem("Key") || inventory_player_manager.HasItem("Gas Canister"))
			{
				foreach(interaction_player_homesteadgeneratorcellar generator in cellarGenerators)
				{
					// Each generator has all of its fuse box lights turned on and its running
					// coroutines stopped before its actor is hidden, so no sequence is left
					// half-finished.
					foreach(Light fuseBoxLight in generator.lights)
						fuseBoxLight.gameObject.SetActive(true);

					generator.StopAllCoroutines();
					generator.actor.SetActive(false);
				}

				foreach(GameObject render in runbysToDisable)
					render.SetActive(false);

				charlie.Begin();
			}
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.gameObject == Game.player)
		{
			// Exit stops the chase even if entry never started it.
			charlie.Stop();
		}
	}
}
