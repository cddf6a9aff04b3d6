using UnityEngine;
using System.Reflection;
public class ImageEffectsManager : MonoBehaviour {
	//Added to filter a select set of image effects through script only.
	// Use this for initialization
	void Awake () {
		// find main Camera
		GameObject eye = GameObject.Find("Main Camera");
		// Without a "Main Camera" object, nothing is copied.
		if(eye ==null){
			return;
		}
		// if found, copy all the image effects onto parent
		FastBloom[] blooms = eye.GetComponents<FastBloom>();
		foreach (FastBloom obj in blooms){
			CopyComponent(obj, gameObject);
		}
		SunShafts[] sunShafts = eye.GetComponents<SunShafts>();
		foreach (SunShafts obj in sunShafts){
			CopyComponent(obj, gameObject);
		}
	}
	/// <summary>
	/// Copies only the public fields by reflection. Properties and private fields keep the values
	/// the new component starts with, and reference fields end up sharing the original's objects.
	/// </summary>
	public static T CopyComponent<T>(T original, GameObject destination) where T : Component {
		System.Type type = original.GetType();
		Component copy = destination.AddComponent(type);
		FieldInfo[] fields = type.GetFields();
		foreach (FieldInfo field in fields){
			field.SetValue(copy, field.GetValue(original));
		}
		return copy as T;
	}
}
