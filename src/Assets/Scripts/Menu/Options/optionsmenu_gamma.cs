/*
 * Arrow that moves the gamma slider 0.5 local units per click, within storedX plus minPosition or
 * maxPosition, then turns its position into a gamma value and saves it. Start only finds the
 * Hoverer, and hover only moves it, so none of the base selector or option cycling runs here.
 */
using UnityEngine;

public class optionsmenu_gamma : optionsmenu_base
{
	public slider_gamma SliderSettings;
	public GameObject Slider;

	private void Start()
	{
		if (transform.parent != null)
			hoverer = transform.parent.FindChild("Hoverer").gameObject;
	}
	
	public override void OnMouseOver()
	{
		if (hoverer != null)
			hoverer.transform.localPosition = new Vector3(hoverer.transform.localPosition.x, transform.localPosition.y, hoverer.transform.localPosition.z);
	}
	
	public override void OnMouseDown()
	{
		if (dir)
		{
			// The limit is tested before the 0.5 step; the clamp to rangeMin–rangeMax in SetGamma
			// is what bounds the final position.
			if (Slider.transform.localPosition.x < SliderSettings.storedX + SliderSettings.maxPosition)
			{
				Slider.transform.localPosition = new Vector3(Slider.transform.localPosition.x + 0.5f, Slider.transform.localPosition.y, Slider.transform.localPosition.z);
				SetGamma();
			}
			
		}
		else
			if (!dir)
		{
			if (Slider.transform.localPosition.x > SliderSettings.storedX + SliderSettings.minPosition)
			{
				Slider.transform.localPosition = new Vector3(Slider.transform.localPosition.x - 0.5f, Slider.transform.localPosition.y, Slider.transform.localPosition.z);
				SetGamma();
			}
		}
		
	}
	
	private void SetGamma()
	{
		Slider.transform.localPosition = new Vector3(Mathf.Clamp(Slider.transform.localPosition.x, SliderSettings.rangeMin, SliderSettings.rangeMax), Slider.transform.localPosition.y, Slider.transform.localPosition.z);
		// Slider X in rangeMin–rangeMax is converted to a gamma between 0.5 and 2.0; the saved
		// copy is clamped to 0–2.
		SliderSettings.gammaSettings.gamma = SliderSettings.ConvertRange(SliderSettings.rangeMin, SliderSettings.rangeMax, 0.5f, 2.0f, Slider.transform.localPosition.x);
		SaveManager.SetFloat("Gamma", Mathf.Clamp(SliderSettings.gammaSettings.gamma, 0.0f, 2.0f));
	}
}
