/*
 * Pulls this object toward the player at speed units per second each LateUpdate, or toward
 * customTarget at 2.5 times that until customTargetTime seconds pass. localpos keeps the starting
 * local position so other code can put the object back.
 */
using System;
using System.Collections;

using UnityEngine;

public class comehither : MonoBehaviour
{
	public float speed = .001f;
	public Transform customTarget;
	public float customTargetTime = 5;
	[System.NonSerialized]
	public Vector3 localpos;
	
	private void Start()
	{
		localpos = transform.localPosition;
		
		if (customTarget != null)
			StartCoroutine(ExpireCustomTarget());
	}
	
	private void LateUpdate()
	{
		Vector3 direction;
		float speed;
		if (customTarget != null)
		{
			direction = customTarget.position - transform.position;
			speed = this.speed * Time.deltaTime * 2.5f;
		}
		else
		{
			direction = Game.player.transform.position - transform.position;
			speed = this.speed * Time.deltaTime;
		}
		
		transform.position += (direction.normalized * speed);
	}
	
	private IEnumerator ExpireCustomTarget()
	{
		yield return new WaitForSeconds(customTargetTime);
		customTarget = null;
	}
}
