/*
 * Arrow that moves the volume slider 0.5 local units per click between SliderSettings.min_local
 * and max_local. It passes the slider's value to GameManager.SetVolumeLevel and saves the result.
 * Start only finds the Hoverer, and hover just lines it up with this row.
 */
using UnityEngine;

public class optionsmenu_volume : optionsmenu_base
{
	public slider_volume SliderSettings;
	public GameObject Slider;

	private void Start()
	{
		hoverer = transform.parent.FindChild("Hoverer").gameObject;
	}
	
	public override void OnMouseOver()
	{
		hoverer.transform.localPosition = new Vector3(hoverer.transform.localPosition.x, transform.localPosition.y, hoverer.transform.localPosition.z);
	}

	public override void OnMouseDown()
	{
		if (dir)
		{
			if (Slider.transform.localPosition.x < SliderSettings.max_local)
			{
				Slider.transform.localPosition = new Vector3(Slider.transform.localPosition.x + 0.5f, Slider.transform.localPosition.y, Slider.transform.localPosition.z);
				SetVolume();
			}
			
		}
		else
			if (!dir)
		{
			if (Slider.transform.localPosition.x > SliderSettings.min_local)
			{
				Slider.transform.localPosition = new Vector3(Slider.transform.localPosition.x - 0.5f, Slider.transform.localPosition.y, Slider.transform.localPosition.z);
				SetVolume();
			}
		}
		
	}
	
	private void SetVolume()
	{
		GameManager.SetVolumeLevel(SliderSettings.GetValue());
		// Saves AudioListener.volume as it stands after SetVolumeLevel, not the slider value
		// itself.
		SaveManager.SetFloat("Volume",AudioListener.volume);
	}
}
