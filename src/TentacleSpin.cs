/*
 * Spins this object 1.5 degrees per fixed step around its local Y axis, the other way when reverse
 * is set, only while a slender exists and is enabled.
 */
using System;
using UnityEngine;

using Object = UnityEngine.Object;

public class TentacleSpin : MonoBehaviour {

	public bool reverse;

	private void Start()
	{
		if (Game.slender == null)
		{
			enabled = false;
		}
	}

	private void FixedUpdate()
	{
		if (Game.slender == null)
			return;

		if (!Game.slender.enabled)
			return;

		if (!reverse)
		{
			transform.Rotate(0, 1.5f, 0);
		}
		else
		{
			transform.Rotate(0, -1.5f, 0);
		}
	}
}
