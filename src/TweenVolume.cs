/*
 * Measures how close the player is to this box volume and exposes the result as hitDistance for
 * subclasses. Start builds a larger trigger box around the volume, adds a ToggleGameObjectOnOff
 * that enables this object while the player is inside that margin, and then disables this object.
 * While active, Update casts a ray from the player toward the volume's starting centre.
 * hitDistance is 0 while the player is inside, the ray distance when this volume is hit within
 * activationDistance, and activationDistance otherwise.
 */
using UnityEngine;

public class TweenVolume : MonoBehaviour 
{
	public LayerMask mask				= 0;

	public GameObject player;
	public float activationDistance;

	public float currentDistance;
	protected float hitDistance;

	Transform playerTransform;
	Transform thisTransform;

	/// <summary>
	/// Cached once in Start; a later move of the volume does not change where the ray aims.
	/// </summary>
	Vector3 soundVolumePosition;

	float rayCastDistance;

	bool inside;
	protected void Start()
	{
		thisTransform	= transform;
		playerTransform = player.transform;
		
		soundVolumePosition = thisTransform.position;
		
		float maxActivationDistance = activationDistance * 2;
		float maxDistance			= Mathf.Max( new float[]{ thisTransform.localScale.x, thisTransform.localScale.y, thisTransform.localScale.z } );
		
		// Ray length is half the largest scale axis plus the margin. For example, scale (4, 2, 6)
		// with activationDistance 3 gives 6 / 2 + 3 = 6.
		rayCastDistance = maxDistance / 2 + activationDistance;
		
		GameObject tweenActivator			= new GameObject();
		tweenActivator.name					= name + " - Activator";
		// Layer 2 is Unity's built-in Ignore Raycast layer, so the activator box does not block
		// the player's raycast.
		tweenActivator.layer				= 2;
		
		Transform tweenActivatorTransform	= tweenActivator.transform;
		
		BoxCollider box			= GetComponent<BoxCollider>();

		Vector3 boxColliderSize	= new Vector3( thisTransform.localScale.x * box.size.x, thisTransform.localScale.y * box.size.y, thisTransform.localScale.z * box.size.z );
		
		tweenActivatorTransform.parent		= thisTransform.parent;
		tweenActivatorTransform.rotation	= thisTransform.rotation;
		tweenActivatorTransform.position	= thisTransform.position;
		// The margin is added on both sides. A box 2 units across with activationDistance 3
		// becomes 8 across, reaching 3 past each face.
		tweenActivatorTransform.localScale	= new Vector3( boxColliderSize.x + maxActivationDistance, boxColliderSize.y + maxActivationDistance, boxColliderSize.z + maxActivationDistance );
		
		BoxCollider tween	= tweenActivator.AddComponent<BoxCollider>();
		
		tween.isTrigger		= true;
		
		ToggleGameObjectOnOff toggle	= tweenActivator.AddComponent<ToggleGameObjectOnOff>();
		
		toggle.target					= player;
		toggle.gameObjectToActivate		= gameObject;

		// Starts disabled; the activator turns it on when the player enters the margin and off
		// again when the player leaves.
		gameObject.SetActive( false );
	}

	void OnTriggerEnter( Collider other )
	{
		if ( other.gameObject == player )
		{
			inside = true;
		}
	}
	
	void OnTriggerExit( Collider other )
	{
		if ( other.gameObject == player )
		{
			inside = false;
		}
	}
	
	protected void Update()
	{
		if ( !inside )
		{
			// Sets this frame's default; a qualifying raycast hit below replaces it.
			hitDistance = activationDistance;
		}
		else
		{
			hitDistance = 0;
		}
	
		RaycastHit hit	= new RaycastHit();

		// Casts from the player toward the stored centre, limited to mask and rayCastDistance. A
		// miss or a hit on another object keeps the default.
		if ( !Physics.Raycast( playerTransform.position, soundVolumePosition - playerTransform.position, out hit, rayCastDistance, mask.value ) )
		{
			return;
		}
		
		if ( hit.collider.gameObject != gameObject )
		{
			return;
		}

		currentDistance = hit.distance;

		// currentDistance updates for any hit on this volume, but hitDistance changes only within
		// activationDistance.
		if ( hit.distance > activationDistance )
		{
			return;
		}
		
		hitDistance = hit.distance;
	}
}
