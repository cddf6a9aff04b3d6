// Stand-in for the Oculus SDK's OVRCameraController (OVR asset): keeps Tracking; VR is always off here.
using UnityEngine;

public class OVRCameraController : MonoBehaviour
{
	public bool Tracking;
}
