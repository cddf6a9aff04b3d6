// Stand-in for small unidentified asset helpers (AnimatedTextureUV, SkyboxMesh, EffectTrackerBehaviour, Lightbeam): keep what is set, draw nothing.
using System.Collections.Generic;
using UnityEngine;

public class AnimatedTextureUV : MonoBehaviour
{
}

public class SkyboxMesh : MonoBehaviour
{
	public Color tint;

	public void SetTint(Color color)
	{
		tint = color;
	}
}

public class EffectTrackerBehaviour : MonoBehaviour
{
	public List<Vector3> emissionPoints = new List<Vector3>();
	readonly List<float> endTimes = new List<float>();

	public void AddEmissionPoint(Vector3 point, float lifetime = 0f)
	{
		emissionPoints.Add(point);
		endTimes.Add(lifetime > 0f ? Time.time + lifetime : float.MaxValue);
	}

	void Update()
	{
		for (int i = endTimes.Count - 1; i >= 0; i--)
		{
			if (Time.time >= endTimes[i])
			{
				endTimes.RemoveAt(i);
				emissionPoints.RemoveAt(i);
			}
		}
	}
}

public class Lightbeam : MonoBehaviour
{
}
