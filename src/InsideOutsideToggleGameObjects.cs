/*
 * Switches a set of objects on or off as the player enters or leaves this trigger, fading any
 * object with a light instead of switching it at once. Entering sets them to the opposite of
 * reverse. Leaving sets them to reverse, but only when twoWay is on, and Start applies reverse if
 * activeOnStart is set. Each switch first stops every coroutine on this component, including
 * running fades, so a new switch replaces a half-finished one.
 */
using UnityEngine;
using System.Collections;

public class InsideOutsideToggleGameObjects : MonoBehaviour 
{
	public GameObject[] gameObjects;
	public bool activeOnStart	= true;
	public bool reverse			= false;
	public bool twoWay			= false;

	/// <summary>
	/// Full intensity of each light, recorded by its first fade so later fades restore the same
	/// level. A value of 0 means it has not been recorded yet.
	/// </summary>
	float[] lightIntensities;
	void Start()
	{
		lightIntensities = new float[gameObjects.Length];

		if ( activeOnStart )
		{
			StartCoroutine( SetAllGameObjectsTo( reverse ) );
		}
	}

	void OnTriggerEnter( Collider other )
	{
		if ( other.gameObject == Game.player )
		{
			StopAllCoroutines();
			StartCoroutine( SetAllGameObjectsTo( !reverse ) );
		}
	}

	void OnTriggerExit( Collider other )
	{
		if ( !twoWay )
		{
			return;
		}

		if ( other.gameObject == Game.player )
		{
			StopAllCoroutines();
			StartCoroutine( SetAllGameObjectsTo( reverse ) );
		}
	}

	IEnumerator SetAllGameObjectsTo( bool toggle )
	{
		// Waits one frame, so the switch is applied on the frame after the call.
		yield return null;

		for( int i = 0; i < gameObjects.Length; i++ )
		{
			if ( gameObjects[ i ] == null )
			{
				continue;
			}

			// Lights are faded by their own coroutine, which also handles activation, so they skip
			// the direct SetActive below.
			if ( gameObjects[ i ].light != null )
			{
				StartCoroutine( FadeOutLight( i, toggle ) );

				continue;
			}
			
			gameObjects[ i ].SetActive( toggle );
		}
	}

	IEnumerator FadeOutLight( int index, bool toggle )
	{
		float startTime = Time.time;

		// Recorded only once, so a fade cut off part-way does not make its lowered intensity the
		// new target.
		if ( lightIntensities[ index ] == 0 )
		{
			lightIntensities[ index ] = gameObjects[ index ].light.intensity;
		}

		if ( toggle )
		{
			gameObjects[ index ].SetActive( true );
		}

		while( gameObjects[ index ].light.intensity > 0 && !toggle )
		{
			// The fade lasts one second. With a recorded intensity of 2, the light is at 1 after
			// 0.5 s, and the loop ends once Lerp reaches 0.
			gameObjects[ index ].light.intensity = Mathf.Lerp( lightIntensities[ index ], 0, ( Time.time - startTime ) / 1 );

			yield return new WaitForFixedUpdate();
		}

		while( gameObjects[ index ].light.intensity < lightIntensities[ index ] && toggle )
		{
			gameObjects[ index ].light.intensity = Mathf.Lerp( 0, lightIntensities[ index ], ( Time.time - startTime ) / 1 );
			
			yield return new WaitForFixedUpdate();
		}

		// The object is deactivated only after it has faded to zero. A fade-in activated it before
		// brightening.
		if ( !toggle )
		{
			gameObjects[ index ].SetActive( false );
		}
	}
}
