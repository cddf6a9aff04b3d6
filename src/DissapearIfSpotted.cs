using UnityEngine;

//Added to Slender for a scare: once the player has seen him, he vanishes.
public class DissapearIfSpotted : MonoBehaviour
{
	private SlenderMan slender;

	private void Start()
	{
		slender = GetComponent<SlenderMan>();
	}

	private void Update()
	{
		if(slender == null || !slender.enabled || slender.isHidden(true))
			return;

		//Disabling him glitches the view as he goes.
		slender.isEnabled(false);
		Destroy(this);
	}
}
