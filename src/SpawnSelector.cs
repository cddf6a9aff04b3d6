/*
 * Limits which small landmarks a spawn node accepts: each public bool is named like a landmark
 * prefab. Awake counts how many are ticked, and isAllowed returns the value of the field whose
 * name equals the prefab name. A node with none ticked, or a name with no matching field, allows
 * any landmark.
 */
using UnityEngine;
using System.Reflection;

public class SpawnSelector : MonoBehaviour {
	public bool Landmark_S_Canoe;
	public bool Landmark_S_Car;
	public bool Landmark_S_Outhouse;
	public bool Landmark_S_ParkSign;
	public bool Landmark_S_SUV;
	public bool Landmark_S_Tent;
	public bool Landmark_S_Tower;
	public bool Landmark_S_WaterTower;

	int landmarkcount = 0;

	private BindingFlags bindingFlags = BindingFlags.Public | BindingFlags.Instance;

	void Awake() {
		// Reflection over public instance fields; each such field here is a bool, which the cast
		// needs.
		foreach(FieldInfo prop in this.GetType().GetFields(bindingFlags)) {
			if((bool)prop.GetValue(this)) {
				this.landmarkcount++;
			}
		}
	}

	public bool isAllowed(string landmark) {
		if(this.landmarkcount==0) {
			return true;
		}
		foreach(FieldInfo prop in this.GetType().GetFields(bindingFlags)) {
			if(prop.Name.ToString() == landmark) {
				return (bool)prop.GetValue(this);
			}
		}
		return true;
	}
}
