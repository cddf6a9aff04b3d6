using UnityEngine;

public class FirstPlay : MonoBehaviour
{
	public bool checkFirstPlay;
	
	private void Awake()
	{
		CameraManager.SetupCameras();
	}
	
	private void Start() 
	{
		if(checkFirstPlay) 
		{
			if(SaveManager.HasKey("FirstPlay")) 
			{
				LoadingScreen l = FindObjectOfType(typeof(LoadingScreen)) as LoadingScreen;
				
				l.Load(3);
			}
			else
			{
				if(Application.loadedLevel == 2)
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
			if(Application.loadedLevel == 1)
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
			if(Application.loadedLevel == 2)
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
		if(Event.current.type == EventType.KeyDown && !GlobalMessagePopup.isActive) 
		{
			LoadingScreen l = FindObjectOfType(typeof(LoadingScreen)) as LoadingScreen;
			
			l.Load(Application.loadedLevel + 1);
		}
	}
}
