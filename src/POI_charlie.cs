/*
 * Shows the POI_charlie GUI message the first time an object named FPS enters this trigger.
 */
using UnityEngine;

public class POI_charlie : MonoBehaviour 
{
	bool triggered;
	void OnTriggerEnter( Collider other )
	{
		if ( !triggered && other.name == "FPS" )
		{
			triggered = true;

			Game.gamegui.InitializeGUI( "POI_charlie", 5, GUIManager.displayanimations.FADEINOUT, 1 );
		}
	}
}
