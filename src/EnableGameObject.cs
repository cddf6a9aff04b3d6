/*
 * Flips the active state of each listed object when the player enters this trigger, then destroys
 * itself so it fires once.
 */
using UnityEngine;

public class EnableGameObject : MonoBehaviour 
{
	public GameObject[] gameObjects;
	void OnTriggerEnter( Collider other )
	{
		if( other.gameObject == Game.player )
		{
			foreach( GameObject go in gameObjects )
			{
				go.SetActive( !go.activeInHierarchy );
			}
			
			Destroy( gameObject );
		}
	}
}
