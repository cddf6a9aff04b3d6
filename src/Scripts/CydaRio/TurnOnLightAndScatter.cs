using UnityEngine;

//Brings the sun and its light scattering back on (the fire checkpoint in the mountains calls it directly).
public class TurnOnLightAndScatter : MonoBehaviour
{
	public static TurnOnLightAndScatter instance;

	private void Awake()
	{
		// Only the last TurnOnLightAndScatter to wake is kept.
		instance = this;
	}

	/// <summary>
	/// Public so it can be called without a trigger, and it takes no collider.
	/// </summary>
	public void OnTriggerEnter()
	{
		if(Game.sun != null)
			Game.sun.enabled = true;

		GameObject sunshine = GameObject.Find("Sunshine");
		if(sunshine != null)
			sunshine.GetComponent<Sunshine>().ScatterEnabled = true;
	}
}
