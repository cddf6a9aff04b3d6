using UnityEngine;
using System.Collections;

/// <summary>
/// Freezing sets the time scale to 0.0001 rather than zero. Unfreezing never overrides a game pause
/// or an open global message.
/// </summary>
public static class FreezeManager 
{
	public static bool isFrozen = false;

	//External definition, do not rename to match name style.
	public static void Freeze(bool toggle)
	{
		// This is set before the loading check, so a waiting coroutine can see when a later call
		// has reversed the request.
		isFrozen = toggle;
		//If the game is loading, wait for it to be done and freeze after.
		if(GameManager.loading)
		{
			Debug.Log("[Freeze Manager] Game is loading; will freeze later.");
			// Any live MonoBehaviour hosts the coroutine. If that object is destroyed or disabled
			// before loading ends, the deferred call is lost.
			MonoBehaviour mb = MonoBehaviour.FindObjectOfType<MonoBehaviour>();
			mb.StartCoroutine(WaitForLoadingToFinish(toggle));
			return;
		}
		else
		{
			//If we're freezing, freeze.
			if(toggle)
			{
				if(Debug.isDebugBuild)
					Debug.Log("[Freeze Manager] Attempting to freeze.");
				if (Game.controls != null)
				{
					if(Debug.isDebugBuild)
						Debug.Log("[Freeze Manager] We're ingame");
					//Pause the game if it isn't already paused.
					if(!Game.controls.paused)
					{
						if(Debug.isDebugBuild)
							Debug.Log("[Freeze Manager] Game is not already paused.");
						// Stop all vibration (audio will be paused)
						HapticsManager.StopVibration(0);
						PauseAudio(true);

						Time.timeScale = 0.0001f;
					}
				}
				else
				{
					if(Debug.isDebugBuild)
						Debug.Log("[Freeze Manager] We're not ingame");
					// Stop all vibration (audio will be paused)
					HapticsManager.StopVibration(0);
					PauseAudio(true);
					
					Time.timeScale = 0.0001f;
				}
			}
			else
			{
				Debug.Log("[Freeze Manager] Attempting to unfreeze.");
				//Do not resume if the game is paused.
				if (Game.controls != null)
				{
					// While paused, unfreezing leaves audio and the time scale as they are.
					if(!Game.controls.paused)
					{
						HapticsManager.StopVibration(0);
						PauseAudio(false);

						//Don't unfreeze if we have an open global message popup
						if(!GlobalMessagePopup.isActive)
							Time.timeScale = 1f;
					}
				}
				else
				{
					HapticsManager.StopVibration(0);
					PauseAudio(false);
					if(!GlobalMessagePopup.isActive)
						Time.timeScale = 1f;
				}
			}
		}
		Debug.Log("[Freeze Manager] Time scale " + Time.timeScale + " - Is Frozen " + isFrozen);
	}
	
	//Private behavior
	static IEnumerator WaitForLoadingToFinish(bool toggle)
	{	//The freeze state can still be toggled while waiting for the game to load.
		//Thus, we check here that it's actually intended to set.
		while(GameManager.loading)
			yield return null;
		
		// A later call with the opposite value has changed isFrozen, so this older request gives
		// up.
		if(isFrozen != toggle)
			yield break;
		else
			yield return new WaitForSeconds(0.1f);
		
		//Now freeze
		Freeze (toggle);
	}

	/// <summary>
	/// Pausing also reapplies the saved "Volume" value. Unpausing leaves the volume alone.
	/// </summary>
	static void PauseAudio(bool toggle)
	{
		AudioListener.pause = toggle;

		if(toggle)
		{
			AudioListener.volume = SaveManager.GetFloat("Volume");
		}
	}
}
