/*
 * Shows the POI_swingset GUI message the first time an object named FPS enters this trigger.
 */
using UnityEngine;

public class POI_swingset : MonoBehaviour 
{
	bool triggered;
	void OnTriggerEnter( Collider other )
	{
		if ( !triggered && other.name == "FPS" )
		{
			triggered = true;

			Game.gamegui.InitializeGUI( "POI_swingset", 5, GUIManager.displayanimations.FADEINOUT, 1 );
		}
	}
}
