using UnityEngine;

public static class CameraManager {

	//The VR rig stays off while VR is disabled (always, on the Wii U).
	public static void SetupCameras()
	{
		GameObject vrcam = GameObject.Find("OVRCameraController");
		if(vrcam != null)
			vrcam.SetActive(GameManager.VREnabled());
	}

	public static GameObject GetCurrentCamera(GameObject cam)
	{
		return cam;
	}

	public static void ToggleCamera(Camera cam, bool toggle)
	{
		cam.enabled = toggle;
	}

	public static void SetCameraCullingMask(Camera cam, int mask, CameraClearFlags flags)
	{
		cam.cullingMask = mask;
		cam.clearFlags = flags;
	}

	//Cutscenes own the camera: its look script lets go and the view is levelled, until released again.
	public static void ZeroCamera(GameObject cam, bool zero)
	{
		GameObject current = GetCurrentCamera(cam);
		vp_FPSCamera look = current.GetComponent<vp_FPSCamera>();
		if(look != null)
			look.enabled = !zero;
		if(zero)
			current.transform.localRotation = Quaternion.identity;
	}

	public static void SetRotation(GameObject cam, Quaternion rotation)
	{
		GetCurrentCamera(cam).transform.rotation = rotation;
	}

	public static Quaternion GetRotation(GameObject cam)
	{
		return GetCurrentCamera(cam).transform.rotation;
	}

	//A far plane of -1 keeps the current one.
	public static void SetClippingRange(Camera cam, float near, float far)
	{
		cam.nearClipPlane = near;
		if(far != -1)
			cam.farClipPlane = far;
	}
}
