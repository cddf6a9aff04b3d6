/*
 * Plays field stingers as the player enters carrying the gas canister, and later the key. After
 * the canister stinger, it fades the current stinger by distance between two radii drawn in the
 * editor.
 */
using UnityEngine;

public class PlayFieldMusic : MonoBehaviour {

	public float fullVolumeDistance;
	public float zeroVolumeDistance;

	private bool played;
	private bool played2;

	private Transform playerTransform;
	private Vector3 thisPosition;

	private void Start()
	{
		// Update stays off until the canister branch enables it.
		enabled = false;
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject == Game.player)
		{
			// The key branch takes priority, swaps to the second stinger, and runs once.
			if((inventory_player_manager.HasItem("Key")) && !played2)
			{
				Game.audioEngine.doombell.Play(1f,null,string.Empty,500f);
				Game.audioEngine.fieldstinger2.Play(1f,null,string.Empty,500f);
				Game.audioEngine.fieldstinger.Stop(string.Empty);
				played2 = true;
			}
			else if(inventory_player_manager.HasItem("Gas Canister") && !played)
			{
				Game.audioEngine.doombell.Play(1f,null,string.Empty,500f);
				Game.audioEngine.fieldstinger.Play(1f,null,string.Empty,500f);
				played = true;
				enabled = true;

				// The positions are cached only in the branch that enables Update, and Update
				// relies on them.
				thisPosition = this.transform.position;
				playerTransform = Game.player.transform;
			}
		}
	}

	void Update()
	{
		float distance = Vector3.Distance(thisPosition,playerTransform.position);
		// This reduces to (zero - distance) / (zero - full). With full at 10, zero at 50 and
		// distance 30, that gives 20 / 40 = 0.5. Lerp clamps the result to 0 beyond the outer
		// radius and to 1 inside the inner one.
		float level = Mathf.Lerp(0,1,(zeroVolumeDistance - fullVolumeDistance - (distance - fullVolumeDistance)) / (zeroVolumeDistance - fullVolumeDistance));

		// Once the key stinger has played, the fade applies to it instead.
		if(!played2)
			Game.audioEngine.fieldstinger.Volume(level,string.Empty);
		else
			Game.audioEngine.fieldstinger2.Volume(level,string.Empty);
	}

	void OnDrawGizmosSelected()
	{
		Gizmos.DrawWireSphere(transform.position,fullVolumeDistance);
		Gizmos.DrawWireSphere(transform.position,zeroVolumeDistance);
	}
}
