/*
 * Handles the opening screens. With checkFirstPlay set, a saved FirstPlay key sends the player
 * straight to the main menu, and reaching the gamma level writes that key. Select or crouch on the
 * start or gamma level, or any key-down GUI event, loads the next build index unless a
 * GlobalMessagePopup is showing.
 */
using UnityEngine;

public class FirstPlay : MonoBehaviour
{
	public bool checkFirstPlay;
	
	private void Awake()
	{
		// Awake runs before the Start methods of the scene, so the cameras are set up before those
		// scripts use them.
		CameraManager.SetupCameras();
	}
	
	private void Start() 
	{
		if(checkFirstPlay) 
		{
			if(SaveManager.HasKey("FirstPlay")) 
			{
				LoadingScreen l = FindObjectOfType(typeof(LoadingScreen)) as LoadingScreen;
				
				l.Load(GameManager.lvl_mainMenu);
			}
			else
			{
				if(Application.loadedLevel == GameManager.lvl_gamma)
				{
					SaveManager.SetInt("FirstPlay", 0);
				}
			}
		}
	}
	
	private void Update() 
	{
		if(input_manager.JoystickSelectDown() || input_manager.CrouchKeyDown()) 
		{
			if(Application.loadedLevel == GameManager.lvl_start)
			{
				if(GlobalMessagePopup.isActive)
				{
					return;
				}
				LoadingScreen l = FindObjectOfType(typeof(LoadingScreen)) as LoadingScreen;
				
				l.Load(Application.loadedLevel + 1);
			}
		}
		if(input_manager.JoystickSelectDown() || input_manager.CrouchKeyDown()) 
		{
			if(Application.loadedLevel == GameManager.lvl_gamma)
			{
				if(GlobalMessagePopup.isActive)
				{
					return;
				}
				LoadingScreen l = FindObjectOfType(typeof(LoadingScreen)) as LoadingScreen;
				
				l.Load(Application.loadedLevel + 1);
			}
		}
	}
	
	private void OnGUI()
    {
		// Unlike Update, this is not limited to the start and gamma levels: any key press loads
		// the next level.
		if(Event.current.type == EventType.KeyDown && !GlobalMessagePopup.isActive) 
		{
			LoadingScreen l = FindObjectOfType(typeof(LoadingScreen)) as LoadingScreen;
			
			l.Load(Application.loadedLevel + 1);
		}
	}
}
