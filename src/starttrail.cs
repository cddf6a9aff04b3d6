using UnityEngine;

using Component = UnityEngine.Component;

/// <summary>
/// Plays the "tentacles" animation, and 0.2 seconds later sets every child trail renderer's time to
/// 50 so the trails last.
/// </summary>
public class starttrail : MonoBehaviour {

	private Component[] trails;

	private void Start()
	{
		animation.Play("tentacles");
		Invoke("Trails", .2f);
	}

	private void Trails()
	{
		trails = GetComponentsInChildren(typeof(TrailRenderer));
		foreach (TrailRenderer t in trails)
		{
			t.time = 50;
		}
	}

}
