/*
 * Makes this object wobble on two sine waves added to its position each fixed step, with a random
 * amplitude renewed each time the second angle wraps.
 */
using System;

using UnityEngine;

public class oscillator : MonoBehaviour
{
	public float offset;

	public float amplitude = 5;
	public float speed = .03f;
	public float height = .05f;

	private float axisOffset = 135f;
	
	public bool invert;
	private float theta2 = 0, theta = 0, randomAmplitude = 0;
	
	private float heightOffsetY = 0;
	private float heightOffsetZ = 0;
	private float speed2 = .03f;
	
	private void OnEnable()
	{
		if(UnityEngine.Random.value > .5f)
			heightOffsetZ = height;
		else
			heightOffsetZ = -height;
		heightOffsetY = height;
		// Random.Range with integer arguments returns 0 or 1, so the extra height lasts zero or
		// one second after enabling.
		Invoke("DisableHeight", UnityEngine.Random.Range(0, 2));
	}
	
	private void DisableHeight()
	{
		heightOffsetY = 0f;
		heightOffsetZ = 0f;
	}
	
	private void Start()
	{
		if (invert)
		{
			// Inverted pieces start from the other end of the cycle and run the first angle
			// backward.
			theta2 = 360f - (axisOffset*speed2);
			theta = 360f - (offset*speed);
			speed = -speed;
		}
		else
		{
			theta2 = (axisOffset*speed2);
			theta = (offset*speed);
		}
		randomAmplitude = UnityEngine.Random.Range(0f, amplitude);
	}
	
	private void FixedUpdate()
	{
		if (theta > 360)
		{
			theta = 0;
		}
		else if (theta < 0)
		{
			theta = 360;
		}
		
		if (theta2 > 360)
		{
			// Each wrap of the second angle picks a new amplitude between 0 and the set amplitude.
			randomAmplitude = UnityEngine.Random.Range(0f, amplitude);
			theta2 = 0;
		}
		else if (theta2 < 0)
		{
			randomAmplitude = UnityEngine.Random.Range(0f, amplitude);
			theta2 = 360;
		}
		// The offset is added to the position rather than set, so the motion builds on wherever
		// the object already is; the z wobble is scaled by 1/1.5.
		transform.position += new Vector3(0, (randomAmplitude * Mathf.Sin(theta))+ heightOffsetY, ((randomAmplitude * Mathf.Sin(theta2))+ (heightOffsetZ*.15f))/1.5f);

		
		theta += speed;
		theta2 += speed2;
	}
}
