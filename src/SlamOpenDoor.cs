using UnityEngine;
using System.Collections;

/// <summary>
/// Bursts this door open the first time the actor collides with it. Optionally a stinger plays, and
/// an attached board is knocked loose with an impulse and then stripped of physics after 2 seconds.
/// </summary>
public class SlamOpenDoor : MonoBehaviour {

	public float angle = 250;
	public bool playStinger;
	public GameObject actor;
	public Rigidbody doorBoard;

	private bool isActive;
	private IEnumerator OnCollisionEnter(Collision other ) {

		if(other.gameObject == actor && !isActive)
		{
			isActive = true;
			// The board's constraints are released a frame before the impulse is applied.
			if(doorBoard != null)
				doorBoard.constraints = RigidbodyConstraints.None;

			yield return null;

			Game.audioEngine.doorSlamOpen.Play(1f,gameObject,string.Empty,500f);

			if(playStinger)
			{
				Game.audioEngine.runforyourlife.Play(0.5f,null,string.Empty,500f);
			}
			// The door swings to the local y angle, 250 by default, over half a second.
			iTween.RotateTo(gameObject,iTween.Hash("y",angle,"time",0.5f,"islocal",true));

			if(doorBoard != null)
			{
				// The board is pushed with an impulse of 6.4 along the actor's facing direction.
				doorBoard.AddForce(actor.transform.forward * 6.4f,ForceMode.Impulse);

				yield return new WaitForSeconds(2);
				// After 2 seconds the board's rigidbody and collider are removed, so it stays
				// where it landed.
				Destroy(doorBoard.rigidbody);
				Destroy(doorBoard.collider);
			}
			Destroy(this);
		}
	}
}
