/*
 * In the editor, when StartFromEditorCamera is set, drops the player 5 units above the point hit
 * by a ray from Camera.current and then clears the flag.
 */
using UnityEngine;

//Move player to location
public class MovePlayerToLocation : MonoBehaviour {

	public bool StartFromEditorCamera = false;
	
	void Update () 
	{
		if(!Application.isEditor)
		{
			// In player builds the component disables itself on its first frame.
			enabled = false;
			return;
		}
		
		if(StartFromEditorCamera)
		{
			var editorCam 					= Camera.current;
			if(editorCam != null)
			{
				var cachedTransform 		= editorCam.transform;
				
				var hit 				= new RaycastHit();
				if(Physics.Raycast(cachedTransform.position, cachedTransform.forward, out hit, 1000))
				{
					Game.player.transform.position = hit.point + new Vector3(0, 5.0f, 0);	
				}
				// Cleared once a camera is available, even when the ray hits nothing.
				StartFromEditorCamera = false;
			}
		}
	}
}
