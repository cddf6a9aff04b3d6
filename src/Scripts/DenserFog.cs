using UnityEngine;

//Eases the scene's fog density toward the density the game asks for.
public class DenserFog : MonoBehaviour
{
	public float targetfog;

	private void Start()
	{
		if(targetfog <= 0f)
			targetfog = RenderSettings.fogDensity;
	}

	private void Update()
	{
		RenderSettings.fogDensity = Mathf.Lerp(RenderSettings.fogDensity, targetfog, Time.deltaTime * 0.5f);
	}
}
