/*
 * Ends the intro through a readable object. A click opens the text if it has not been triggered,
 * and closing it while triggered runs NextLevel before the base close.
 */
using UnityEngine;
using System.Collections;

public class IntroTransitionScript : interaction_player_readable
{
	public void OnMouseDown()
	{
		if(!triggered)
		{
			StartDisplay();
		}
	}
	
	public override void StopDisplay()
	{
		if (triggered)
		{
			StartCoroutine(NextLevel());
		}
		base.StopDisplay();
	}
	
	/// <summary>
	/// Fades to black and hides the cameras the same way the intro setup does, rendering only layer
	/// 26 in VR. It then plays the Video component and stops the fade, with short waits between
	/// steps.
	/// </summary>
	private IEnumerator NextLevel()
	{
		CameraTransitions.FadeTo(Color.black, 0);
		yield return new WaitForSeconds(1.2f);
		CameraManager.ToggleCamera(Game.crosscam.camera, false);
		CameraManager.ToggleCamera(Game.guicam.camera, false);
		CameraManager.ToggleCamera(Game.wepcam.camera, false);
        if (!GameManager.VREnabled())
        {
            CameraManager.ToggleCamera(Game.cam.camera, false);
        }
        else
        {
            CameraManager.SetCameraCullingMask(cam.camera, 1 << 26, CameraClearFlags.SolidColor);
        }
		yield return new WaitForSeconds(0.2f);
		GetComponent<Video>().Play();
		yield return new WaitForSeconds(0.2f);
		CameraTransitions.Stop(0);
	}
}
