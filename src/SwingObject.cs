/*
 * Swings the object back and forth to the given rotation forever, each swing taking 1.75 seconds
 * with sine easing.
 */
using UnityEngine;

public class SwingObject : MonoBehaviour 
{
	public Vector3 rotation;
	
	void Start() 
	{
		iTween.RotateTo( gameObject, iTween.Hash( "rotation", rotation, "time", 1.75f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.easeInOutSine ) );
	}
}
