/*
 * Keeps one randomly chosen child of this object and destroys every other child on start.
 */
using UnityEngine;

public class LeaveOnlyOneChild : MonoBehaviour 
{
	void Start() 
	{
		int i = Random.Range( 0, transform.childCount );
		
		int subIndex = -1;
		foreach( Transform child in transform )
		{
			subIndex++;
			
			if ( subIndex == i )
			{
				continue;
			}
			
			Destroy( child.gameObject );
		}
	}
}
