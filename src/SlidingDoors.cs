/*
 * Slides a door along one local axis by OpenDist over time seconds, using an iTween move in local
 * space.
 */
using UnityEngine;

public class SlidingDoors : MonoBehaviour {

    public enum axis
    {
        X,
        Y,
        Z
    }
	public axis Axis;
    public float OpenDist = -6.5f;
    public float time = 2;
	
	/// <summary>
	/// The target is offset from the current local position: with Axis Y, y at 2 and OpenDist -6.5,
	/// the door goes to -4.5. Each further call slides it another OpenDist.
	/// </summary>
	public void OpenDoor()
	{
		Vector3 pos = new Vector3();
        switch(Axis)
        {
            case axis.X:
                pos = new Vector3(transform.localPosition.x + OpenDist, transform.localPosition.y, transform.localPosition.z);
            break;
            
            case axis.Y:
                pos = new Vector3(transform.localPosition.x, transform.localPosition.y + OpenDist, transform.localPosition.z);
            break;
            
            case axis.Z:
                pos = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z + OpenDist);
            break;
        }
        
		iTween.MoveTo(gameObject, iTween.Hash("position", pos, "time", time, "oncomplete", "DoorOpen", "islocal", true, "easetype", iTween.EaseType.easeInOutSine));
	}
	
	/// <summary>
	/// Receives the tween's oncomplete message; its body is empty.
	/// </summary>
	private void DoorOpen()
	{

	}
	
}
