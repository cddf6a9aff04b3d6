using UnityEngine;

public class VRTheatre : MonoBehaviour
{

		// Use this for initialization
		void Start ()
		{
				if (Application.loadedLevel != 0 && Application.loadedLevel != 4 && Application.loadedLevel != 9) {

						gameObject.SetActive (false);
				}
		}
	
}
