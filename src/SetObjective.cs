/*
 * Sets the chosen objective when the player enters, then removes only this component so it fires
 * once.
 */
using UnityEngine;

public class SetObjective : MonoBehaviour 
{
	public ObjectiveManager.objectives objective;
	void OnTriggerEnter( Collider other )
	{
		if( other.gameObject == Game.player )
		{
			ObjectiveManager.SetObjective( objective, false );
			Destroy( this );
		}
	}
}
