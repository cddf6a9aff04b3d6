/*
 * Makes the attached light flicker forever: it stays off for 0.25 to 2 seconds and on for a whole
 * 3, 4 or 5 seconds.
 */
using UnityEngine;
using System.Collections;

public class LightOnOff : MonoBehaviour 
{
	IEnumerator Start()
	{
		while( true )
		{
			if ( !light.enabled )
			{
				yield return new WaitForSeconds( Random.Range( 0.25f, 2f ) );
			}
			else
			{
				yield return new WaitForSeconds( Random.Range( 3, 6 ) );
			}
			
			light.enabled = !light.enabled;
		}
	}
}
