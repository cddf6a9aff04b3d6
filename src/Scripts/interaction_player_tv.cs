/*
 * Plays a carried VHS tape on the TV. With a tape, a click hides the GUI and weapon cameras,
 * blanks the main camera, removes the tape from the inventory and loads that tape's level. Without
 * a tape, it shows a prompt.
 */
using UnityEngine;


public class interaction_player_tv : interaction_player_object {
	
	void OnEnable()
	{			
		cHighlightColor = cObjectiveColor;
		_ObjectClicked = new ObjectClickedEvent(OnObjectClicked);
	}
	
	void OnObjectClicked( bool pbClicked )
	{
		if (pbClicked)
		{
			if(bHighlightable)
			{
				// The Kate tape is checked first, so when both tapes are carried the Homestead
				// tape stays in the inventory.
				if(inventory_player_manager.HasItem("KateTape"))
				{
					Game.guicam.SetActive(false);
					CameraManager.GetCurrentCamera(Game.wepcam).SetActive(false);
					
					// A culling mask of 0 with a solid-colour clear draws nothing but the
					// background colour while the level loads.
					CameraManager.SetCameraCullingMask(Game.cam.camera, 0, CameraClearFlags.SolidColor);
					bHighlightable = false;
					inventory_player_manager.RemoveAllOfItem("KateTape");
					
					audioEngine.vhstape.Play(1, startgame.loadercache.gameObject);
					Load(GameManager.lvl_kate, LoadingScreen.loadScreens.MOUNTAINS);
				}		
				else if(inventory_player_manager.HasItem("HomesteadTape"))
				{
					Game.guicam.SetActive(false);
					CameraManager.GetCurrentCamera(Game.wepcam).SetActive(false);
						
					CameraManager.SetCameraCullingMask(Game.cam.camera, 0, CameraClearFlags.SolidColor);					
					bHighlightable = false;
					inventory_player_manager.RemoveAllOfItem("HomesteadTape");
					
					audioEngine.vhstape.Play(1, startgame.loadercache.gameObject);
					Load(GameManager.lvl_homestead, LoadingScreen.loadScreens.MOUNTAINS);
				}					
				else
				{
					gamegui.InitializeGUI("needtape", 3f, GUIManager.displayanimations.FADEINOUT, 1);
				}
			}
		}
	}

}
