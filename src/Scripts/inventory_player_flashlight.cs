/*
 * Runs the player's flashlight. ToggleFlashlight switches weapons and raises or lowers the light
 * after a 0.4s delay, and a switching flag blocks new toggles until that finishes. In hardcore, a
 * repeating DrainLife lowers the battery each interval, dims the light below half charge and turns
 * it off at zero. ToggleMode swaps between a wide beam and a narrow, brighter, longer one.
 */
using UnityEngine;
using System.Collections;

public class inventory_player_flashlight : BaseScript {
	
	public float fTimeToDrainOnePercent = 2f;
	public bool bFocused = true;
	
	public LayerMask mFocusMask;
	public Renderer rVolumeLight;
	
	public float fBatteryLife = 100f;
	private bool isWorthWhile = true;
	private bool bLineMode;
	private bool bFlashlightIsOn;
	private bool switching;
	/// <summary>
	/// Full-charge intensity saved by RaiseFlashlight and restored when leaving line mode.
	/// </summary>
	private float intensityCache;

	void OnEnable()
	{
		if(transform.parent.FindChild("V-Light"))
		{
			rVolumeLight = transform.parent.FindChild("V-Light").renderer;
			rVolumeLight.enabled = false;
		}
		
		light.intensity *= BoolToInt(bFlashlightIsOn);
		
		Invoke("Delay", 0.2f);
	}
	
	void Delay()
	{
	}
	
	public void IsWorthWhile(bool toggle)
	{
		isWorthWhile = toggle;
	}

	void RaiseFlashlight()
	{	
		light.shadows = LightShadows.None;
		
		if(fBatteryLife > 50f)
		{
			if(Application.loadedLevel == GameManager.lvl_kate)
			{
				light.intensity = 0.5f;
			}
			else
			{
				light.intensity = 1.0f;
			}
		
			intensityCache = light.intensity;
		}
		else
		{
			// At or below half charge, intensity is battery/50; e.g. 30 gives 0.6.
			light.intensity = (fBatteryLife / 100f) *2;		
		}
		
		
		bFlashlightIsOn = true;
		if(GameManager.isHardcore())
			InvokeRepeating("DrainLife", 1.0f, fTimeToDrainOnePercent);
			
		audioEngine.flashlight.Play(1, null, string.Empty, 500f, false);
		Invoke("Delay", 0.2f);	
		enabled = true;
		switching = false;
	}
	
	void LowerFlashlight()
	{		
		switching = false;
		
		Delay();
	}	

	public void ToggleFlashlight()
	{		
		// switching stays true through the 0.4s raise or lower delay, so repeated presses in that
		// window are ignored.
		if(switching){ return; }
		
		switching = true;
		
		if(inventory_player_manager.HasItem("Flashlight"))
		{		
			if(!bFlashlightIsOn)
			{				
				if(fBatteryLife > 0f && isWorthWhile)
				{
					controller.SetNextWeapon();
					Invoke("RaiseFlashlight", 0.4f);
				}
				else if(!isWorthWhile)
				{
					gamegui.InitializeGUI("flashlightnotworthit", 3f, GUIManager.displayanimations.FADEINOUT, 1);
					switching = false;
				}
				else
				{
					gamegui.InitializeGUI("flashlightdead", 3f, GUIManager.displayanimations.FADEINOUT, 1);
					switching = false;
				}
			}
			else
			{
				audioEngine.flashlight.Play(1, null, string.Empty, 500f, false);

				light.intensity = 0f;
				
				
				bFlashlightIsOn = false;
				// Cancels every pending invoke on this component, which stops the battery drain
				// while the light is off.
				CancelInvoke();
				controller.SetNextWeapon();
				Invoke("LowerFlashlight", 0.4f);
				enabled = false;
			}
		}
		else 
		{
			switching = false;
			gamegui.InitializeGUI("noflashlight", 3f, GUIManager.displayanimations.FADEINOUT, 0);
		}
			
	}
	
	public bool isOn()
	{
		return bFlashlightIsOn;
	}
	
	public bool isLined()
	{
		return bLineMode;
	}
	
	public bool isOnAndFocused()
	{
		if(!bFocused)
		{
			return false;
		}
		
		if(!bFlashlightIsOn)
		{
			return false;
		}
		
		return true;
	}
	
	public float GetBatteryLife()
	{
		return fBatteryLife;
	}

	void DrainLife()
	{
		fBatteryLife--;
		
		// Below half charge the light first drops to the level of the previous percent if it is
		// brighter, then tweens to the new level; e.g. going from 40 to 39 caps it at 0.8 and
		// tweens it to 0.78.
		if(fBatteryLife < 50f)
		{
			if(light.intensity > ((fBatteryLife + 1f) / 100f) * 2)
			{
				StopAllCoroutines();
				light.intensity = ((fBatteryLife + 1f) / 100f) * 2;
			}
			StartCoroutine(TweenLightIntensity(((fBatteryLife) / 100f) * 2));
		}
				
		if(fBatteryLife <= 0f)
		{			
			ToggleFlashlight();
			fBatteryLife = 0f;
			CancelInvoke("DrainLife");
		}
	}
		
	/// <summary>
	/// Lowers intensity by 0.001 each frame until it reaches the target, so a 0.02 step takes about
	/// 20 frames.
	/// </summary>
	IEnumerator TweenLightIntensity(float pfLightIntensity)
	{		
		while(pfLightIntensity < light.intensity)
		{
			light.intensity -= 0.001f;
			yield return null;
		}
	}

	public void ToggleMode()
	{			
		audioEngine.flashlight.Play(1, null, string.Empty, 500f, false);
		
		if(bLineMode)
		{
			flashlight.light.intensity = intensityCache;
			flashlight.light.spotAngle = 50f;			
			
			if(Application.loadedLevel == GameManager.lvl_forest)
			{
				flashlight.light.range = 200f;
			}
			else
			{
				flashlight.light.range = 150f;
			}
			
			bLineMode = false;
		}
		else
		{			
			// Line mode uses a narrow 15° beam at intensity 2 and range 250; leaving it restores
			// the cached intensity, a 50° beam, and range 200 in the forest level or 150
			// elsewhere.
			flashlight.light.intensity = 2f;
			flashlight.light.spotAngle = 15f;	
			flashlight.light.range = 250f;			
			bLineMode = true;			
		}
	}
}
