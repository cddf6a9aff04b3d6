using UnityEngine;

public class VRCredits : MonoBehaviour
{
		//Loads the next level or exits the game when the fade ends
		public bool loadnext;
	
		void Start ()
		{
				CameraManager.SetupCameras ();
		}
	
	
		// Update is called once per frame
		void Update ()
		{
				// Either the crouch key or the joystick select button leaves the credits.
				if (input_manager.CrouchKeyDown () || input_manager.JoystickSelectDown ()) {
						// With loadnext set, the next level in build order loads; otherwise the
						// main menu loads.
						if (!loadnext)
								Application.LoadLevel (GameManager.lvl_mainMenu);
						else
								Application.LoadLevel (Application.loadedLevel + 1);
				}
		}
}
