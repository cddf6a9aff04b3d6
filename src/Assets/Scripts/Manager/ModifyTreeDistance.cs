/*
 * Raises or lowers the tree distance of the terrain named "Terrain_Base" toward
 * fullyActivatedTreeDistance as the player nears this object. Start checks the player's distance
 * every second. Inside activationDistance it starts AdjustTreeDistance, and outside it stops it.
 */
using UnityEngine;
using System.Collections;

public class ModifyTreeDistance : MonoBehaviour {

	public float activationDistance;
	public float fullyActivatedDistance;
	public float fullyActivatedTreeDistance;
	
	private Terrain terrain;
	private Vector3 thisPosition;
	private Transform playerTransform;
	
	private float normalTreeDistance;
	private float desiredTreeDistance;
	
	private IEnumerator Start()
	{
		GameObject terrainObj 	= GameObject.Find("Terrain_Base");
		thisPosition 			= transform.position;
		playerTransform 		= Game.player.transform;
		
		bool running 			= false;
		
		if(terrainObj != null)
		{
			terrain = terrainObj.GetComponent<Terrain>();
		}
		
		if(terrain != null)
		{
			// The tree distance read after this short delay becomes the baseline the interpolation
			// starts from.
			yield return new WaitForSeconds(0.25f);
			normalTreeDistance = terrain.treeDistance;
			
			yield return new WaitForSeconds(1.0f);
			while(true)
			{
				if(Vector3.Distance(thisPosition, playerTransform.position) < activationDistance && !running)
				{
					running = true;
					StartCoroutine("AdjustTreeDistance");	
				}
				else if(Vector3.Distance(thisPosition, playerTransform.position) >= activationDistance)
				{
					running = false;
					// StopCoroutine by name only stops coroutines started by name, which is why
					// both calls use the string. The tree distance keeps its last value when
					// stopped.
					StopCoroutine("AdjustTreeDistance");
				}
				
				yield return new WaitForSeconds(1.0f);
			}
		}
	}
	
	private IEnumerator AdjustTreeDistance()
	{
		desiredTreeDistance = fullyActivatedTreeDistance;
		
		while(true)
		{
			var distance = Vector3.Distance(thisPosition, playerTransform.position);
			// t = (activationDistance - distance) / (activationDistance - fullyActivatedDistance);
			// with 100 and 20, a player at 60 gives t 0.5, and at 20 or closer t clamps to 1.
			terrain.treeDistance = Mathf.Lerp(normalTreeDistance, desiredTreeDistance, (activationDistance-fullyActivatedDistance - (distance-fullyActivatedDistance))/(activationDistance-fullyActivatedDistance));
			
			yield return new WaitForSeconds(1.0f);
		}
	}
	
	private void OnDrawGizmosSelected()
	{
		// The two radii are drawn only when no TweenVolume is attached.
		if(GetComponent<TweenVolume>() == null)
		{
			Gizmos.DrawWireSphere(transform.position, activationDistance);
			Gizmos.DrawWireSphere(transform.position, fullyActivatedDistance);
		}
	}
}
