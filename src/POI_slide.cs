/*
 * The first time an object named FPS enters, this sets the slide achievement. It also shows the
 * POI_slide message unless the saved Slide value is already 1.
 */
using UnityEngine;

public class POI_slide : MonoBehaviour 
{
	bool triggered;
	void OnTriggerEnter( Collider other )
	{
		if ( !triggered && other.name == "FPS" )
		{
			// The saved flag keeps the message from showing again in later sessions, while the
			// achievement call still runs.
			if ( SaveManager.GetInt( "Slide" ) != 1 )
			{
				SaveManager.SetInt( "Slide", 1 );
	
				Game.gamegui.InitializeGUI( "POI_slide", 5, GUIManager.displayanimations.FADEINOUT, 1 );
			}
			
			triggered 	= true;
			AchievementManager.SetAchievement( "SLIDE_ACHIEVEMENT_1", true );
			
		}
	}
}
