using UnityEngine;

public class PlatformDependentObject : MonoBehaviour {

	/// <summary>
	/// The object for Xbox 360.
	/// </summary>
	public GameObject X360Object;

	/// <summary>
	/// The object to be active on PS3.
	/// </summary>
	public GameObject PS3Object;				
	/// <summary>
	/// The object to be active on PC.
	/// </summary>
	public GameObject PCObject;
												
	/// <summary>
	/// Awake this instance. 
	/// </summary>
	void Awake () 
	{
		PCObject.SetActive(false);
		PS3Object.SetActive(false);
		X360Object.SetActive(false);
#if UNITY_STANDALONE
		PCObject.SetActive(true);
#elif UNITY_PS3
		PS3Object.SetActive(true);
#else
		X360Object.SetActive(true);
#endif
	}

}
