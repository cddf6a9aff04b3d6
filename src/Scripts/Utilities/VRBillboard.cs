using UnityEngine;
using System.Collections;

/*
 * This is for the VR version only; ideally we should use OVRGUI, but oh well.
 * Ideally this script would be smart enough to determine what camera to look at depending on
 * the eye factor the player's at, but I don't know how to do that atm.
 */

public class VRBillboard : MonoBehaviour
{
	public  Transform lookat;

	IEnumerator Start()
	{
		//If we're not loading in the rift, disable this component
		if (!GameManager.VREnabled())
			enabled = false;

		// lookat stays unset for these first 0.2 seconds unless it was assigned beforehand.
		yield return new WaitForSeconds(0.2f);

		if (GameManager.VREnabled() && lookat == null) {
			lookat = GameObject.Find ("OVRGUITextCam").transform.FindChild ("CameraLeft");
		}
	}
		
	void Update ()
	{
		// Game.values is checked before Game.controls is used.
		if (Game.values == null) { return; }

		//Guis only exist in the pause menu and when hit by paper toss.
		//So only do this check in the paper toss and while we're paused.
		if (Game.controls.isPaused ())
		{
			transform.LookAt (lookat);
			// LookAt aims the forward axis at the camera, and adding 180 degrees of yaw turns it
			// to face the opposite way.
			transform.rotation = Quaternion.Euler (
				transform.rotation.eulerAngles.x,
				transform.rotation.eulerAngles.y + 180f,
				transform.rotation.eulerAngles.z
			);
		}
	}
}
