/*
 * In debug builds, logs the name of each camera about to render this object.
 */
using System;
using UnityEngine;

using Object = UnityEngine.Object;

public class WhatSeesMe : MonoBehaviour
{
	private void OnWillRenderObject()
	{
		if (Debug.isDebugBuild)
			Debug.LogWarning("Camera: " + Camera.current.name);
	}
}
