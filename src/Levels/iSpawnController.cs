/*
 * On start, places the Flashlight at one Spawn-tagged marker and, in the mountains level, places
 * the Key at one Finish-tagged marker. Every marker of that tag is destroyed afterward.
 */
using UnityEngine;

public class iSpawnController : MonoBehaviour
{	
	private void Start()
	{
		SpawnFlashlight();
		if (Application.loadedLevel == GameManager.lvl_mountains)
		{
			SpawnKey();
		}
	}
	
	public static void SpawnFlashlight()
	{
		int i = 0;
        GameObject[] objects = SpawnController.ShuffleArrayGameObject(GameObject.FindGameObjectsWithTag("Spawn"));
		foreach(GameObject item in objects)
		{
			// Only the first element of the shuffled array gets the object; with no tagged
			// markers, the object stays where it was.
			if (i == 0)
			{
				GameObject.Find("Flashlight").transform.position = item.transform.position;
				Destroy(item);
			}
			else
			{
				Destroy(item);
			}
			i++;
		}
	}
	
	public static void SpawnKey()
	{
		int i = 0;
        GameObject[] objects = SpawnController.ShuffleArrayGameObject(GameObject.FindGameObjectsWithTag("Finish"));
		foreach(GameObject item in objects)
		{
			if (i == 0)
			{
				GameObject.Find("Key").transform.position = item.transform.position;
				Destroy(item);
			}
			else
			{
				Destroy(item);
			}
			i++;
		}
	}
}
