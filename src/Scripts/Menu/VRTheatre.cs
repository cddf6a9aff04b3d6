/*
 * Keeps this object only in the opening, intro and credits levels; in any other level it
 * deactivates itself on Start.
 */
using UnityEngine;

public class VRTheatre : MonoBehaviour
{

		// Use this for initialization
		void Start ()
		{
				if (Application.loadedLevel != GameManager.lvl_opening && Application.loadedLevel != GameManager.lvl_intro && Application.loadedLevel != GameManager.lvl_credits) {

						gameObject.SetActive (false);
				}
		}
	
}
