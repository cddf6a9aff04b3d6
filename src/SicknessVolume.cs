/*
 * Each time the player enters, there is an even chance of starting sickness, and it can start only
 * once. When it does, a PlayWithTime effect is added to the player after 2 to 4 seconds and eased
 * out 8 to 11 seconds later.
 */
using UnityEngine;
using System.Collections;

public class SicknessVolume : MonoBehaviour 
{
	bool triggered;
	void OnTriggerEnter( Collider other )
	{
		if ( other.gameObject == Game.player && !triggered && Random.value > 0.5f )
		{
			triggered = true;
			
			StartCoroutine( Sickness() );
		}
	}
	
	IEnumerator Sickness()
	{
		yield return new WaitForSeconds( Random.Range( 2, 5 ) );
		
		PlayWithTime sickness = Game.player.AddComponent<PlayWithTime>();

		yield return new WaitForSeconds( Random.Range( 8, 12 ) );
		
		sickness.Destroy();
	}
}
