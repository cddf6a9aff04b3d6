using UnityEngine;

//A fire emitter: its children mark where the fires burn once it is lit.
public class FirePoints : MonoBehaviour
{
	//Sprite fire copied onto each point; null means particle fire (GraphicsOptions.SpawnParticleFire).
	public GameObject SpriteFire;
	public EffectTrackerBehaviour effectBehaviour;

	private bool spawned;

	private void Awake()
	{
		if(effectBehaviour == null)
			effectBehaviour = GetComponent<EffectTrackerBehaviour>();
	}

	public void SpawnFire()
	{
		if(spawned)
			return;
		// Set first, so repeated calls never spawn twice.
		spawned = true;

		// Iterates direct children only; each child is one fire point.
		foreach(Transform point in transform)
		{
			if(SpriteFire != null)
			{
				GameObject fire = Instantiate(SpriteFire, point.position, Quaternion.identity) as GameObject;
				Renderer fireRenderer = fire.GetComponent<Renderer>();
				if(fireRenderer != null)
					fire.transform.position = fire.transform.position + new Vector3(0, fireRenderer.bounds.extents.y, 0);
				fire.SetActive(true);
			}
			else if(effectBehaviour != null)
			{
				effectBehaviour.AddEmissionPoint(point.position);
			}
		}
	}
}
