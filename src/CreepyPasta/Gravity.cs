/*
 * Once the player comes within 200 units, pulls the player toward this object on every unpaused
 * frame, more strongly the closer they are, and adds its own falling motion while the player is
 * airborne.
 */
using UnityEngine;
using System.Collections;

public class Gravity : MonoBehaviour {
	
	public float strength = 0.1f;

	void Start () {
		StartCoroutine(GravityLoop());
	}
	
	IEnumerator GravityLoop () {
		CharacterController playerController = Game.mover.CharacterController;
		Transform player = Game.player.transform;
		
		float gravity = 0f;
		
		while(true) {
			// Until the player is in range, the distance is checked only every 2 seconds.
			if(Vector3.Distance(player.position, transform.position) < 200f) {
				break;
			}
			yield return new WaitForSeconds(2f);
		}
		
		while(true) {
			if(Game.controls.isPaused()) {
				yield return null;
				continue;
			}
			
			// Example: strength 0.1 at distance 50 gives 0.1 × 0.75 = 0.075 per frame. At 200
			// units or beyond the result is zero or below.
			float speed = strength * (1f - (Vector3.Distance(player.position, transform.position) / 200f));
			
			if(!playerController.isGrounded) {
				// The first airborne frame starts at -9.81, and each later frame subtracts 9.81 ×
				// deltaTime. Landing resets the value to 0.
				if(gravity == 0f) {
					gravity = -9.81f;
				}
				else {
					gravity = gravity - 9.81f * Time.deltaTime;
				}
			}
			else if(gravity != 0f) {
				gravity = 0f;
			}
			
			playerController.Move((transform.position - player.position).normalized * speed + new Vector3(0f, gravity, 0f));
			
			yield return null;
		}
	}
}
