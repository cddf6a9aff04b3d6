/*
 * Turns vibration requests into a single WiiUGamepadManager rumble strength, ignoring
 * controllerIndex and doing nothing in the editor.
 */
using UnityEngine;

public static class HapticsManager {

	public static void SetVibration (int controllerIndex, bool smallMotor, float bigMotor=0) 
	{
		// Mathf.Clamp on the bigMotor
		bigMotor = Mathf.Clamp(bigMotor,0,1);
	
		if (Application.isEditor) return;
			
			float Power = 0;
			
			// Small motor alone gives 0.3; a big motor value above 0.3 overrides it, e.g. (true,
			// 0.2) gives 0.3 and (true, 0.7) gives 0.7.
			if(smallMotor)
			{
				Power = 0.3f;
			}
			if(bigMotor > 0.3f)
			{
				Power = bigMotor;
			}
			
			WiiUGamepadManager.Rumble(Power);
    }
	
	public static void StopVibration (int controllerIndex) 
	{
		if (Application.isEditor) return;
		
		WiiUGamepadManager.StopRumble();
	}
}
