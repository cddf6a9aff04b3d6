/*
 * Sets each assigned GameObject active or inactive, skipping empty array slots.
 */
using UnityEngine;

public class gameObjectOnOff : MonoBehaviour
{
	public GameObject[] gameObjects;
	
	public void ToggleGameObjects(bool toggle) 
	{
		foreach(GameObject g in gameObjects) 
		{
			if(g != null)
			g.SetActive(toggle);
		}
	}
}
