/*
 * Turns gameObjectToActivate on when target enters this trigger and off when it leaves, or the
 * other way round with reverse. With twoWay off, leaving does nothing. A null target lets any
 * collider count.
 */
using UnityEngine;

public class ToggleGameObjectOnOff : MonoBehaviour 
{
	public GameObject gameObjectToActivate;
	public GameObject target;
	public bool reverse				= false;
	public bool twoWay				= true;
	void OnTriggerEnter( Collider other )
	{
		if ( target == null || other.gameObject == target )
		{
			if ( reverse )
			{
				gameObjectToActivate.SetActive( false );
			}
			else
			{
				gameObjectToActivate.SetActive( true );
			}
		}
	}
	
	void OnTriggerExit( Collider other )
	{
		if ( !twoWay )
		{
			return;
		}
		
		if ( target == null || other.gameObject == target )
		{
			if ( reverse )
			{
				gameObjectToActivate.SetActive( true );
			}
			else
			{
				gameObjectToActivate.SetActive( false );
			}
		}
	}
}
