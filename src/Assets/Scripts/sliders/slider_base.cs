using UnityEngine;

/// <summary>
/// drag slider that raycasts from guiCAM, converts the hit to local x, clamps it and adds offset
/// </summary>
public class slider_base : MonoBehaviour {

	public Transform slider;				// the object we want to move around
	public Camera guiCAM;					// the camera we are using for menu
	
	/// <summary>
	/// bounds are in this object's local space, before offset is added
	/// </summary>
	public float maxPosition = 5f;			// the furthest we want the slider to move in one direction
	public float minPosition = -5f;			// ^ but the oppostie direction - forms constraint
	
	public float positionToSettingRatio = 0.146f;		// what the x position relates to settings wise, ratio derived from player instructions
												// this is what we have to use to convert settings to the world
												// positions.
	
	
	[HideInInspector]						// any offset that occurs (different GUI pos, must be defined in the
	public float offset = 9f;				// inheriting script)
	
	protected void OnMouseDown(){
        UpdatePosition();
    }

    protected void OnMouseDrag() {
		UpdatePosition();
	}
	
	
	// this determines where the object is in world space and moves the slider accordingly, 
	// whilst also constraining it to its max/min bounds
	protected void UpdatePosition(){
		
		Ray ray = guiCAM.ScreenPointToRay(Input.mousePosition);     // Create a Ray on the tapped / clicked position
        RaycastHit hit;
		
		// a click that hits no collider within 10000 units leaves the slider in place
		if (Physics.Raycast(ray, out hit, 10000)) {
			// find where the world point was pressed
			Vector3 wp = transform.InverseTransformPoint(hit.point);
			// do not ask why this needs to be negated, it simply does
			wp.x = -1* wp.x;
			
			// move the slider whilst constraining it along x
			slider.localPosition = new Vector3( Mathf.Clamp(wp.x, minPosition, maxPosition) + offset, 						// x
											    slider.localPosition.y, 																										// y
											    slider.localPosition.z);																										// z		
			
		} else {
			return;
		}
		
	}
	
	// a function to convert any range to another range back and forth
	// https://rosettacode.org/wiki/Map_range
	public float ConvertRange(float OldMin, float OldMax, float NewMin, float NewMax, float value){
		// ranges
		float OldRange = OldMax - OldMin;
		// OldMin must differ from OldMax, because OldRange is the divisor
		float NewRange = NewMax - NewMin;
		
		// conversion
		float convertvalue = (((value - OldMin) * NewRange) / OldRange) + NewMin;
		// ConvertRange(0.5, 2, 4, 14, 1.25) gives 9, and out-of-range results are clamped to the
		// new bounds
		return Mathf.Clamp(convertvalue, NewMin, NewMax);
	}
	
	
}
