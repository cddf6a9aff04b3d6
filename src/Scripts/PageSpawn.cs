/*
 * Places one page prefab at each of several randomly chosen spawn points tagged "Finish". Awake
 * loads and shuffles the page prefabs. Start runs a coroutine that places one page per frame,
 * removing every spawn point within 60 units of the one used. Finally it destroys the leftover
 * spawn points and replaces each interaction_player_page component with
 * interaction_player_classicpage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PageSpawn : MonoBehaviour
{
	private Object[] pages;
	private int pageindex = 0;
	
	public PageSpawn ()
	{
		
	}

	private void Awake ()
	{
		// The shuffled order decides which page goes to which spawn point.
		pages = SpawnController.ShuffleArrayObject (Resources.LoadAll ("Prefabs/ForestPages", typeof(GameObject)));
	}

	private void Start ()
	{
		StartCoroutine (SpawnPage ());
	}
	
	private IEnumerator SpawnPage ()
	{
		while (pageindex < pages.Length) {
			FindPageSpawn (pages [pageindex]);
			pageindex++;
			// Destroy takes effect at the end of the frame. Waiting a frame means the next
			// FindGameObjectsWithTag no longer returns the spawn points just removed.
			yield return null;
		}
		
		CleanupPageSpawns ();
		
		interaction_player_page[] searchpages =  GameObject.FindObjectsOfType (typeof(interaction_player_page)) as interaction_player_page[];
		foreach (interaction_player_page page in searchpages) {
			page.gameObject.AddComponent<interaction_player_classicpage> ();
			Destroy (page);
		}
	}

	private void FindPageSpawn (Object Page)
	{
		// Picks a random remaining spawn point. If none remain, indexing [0] throws and no further
		// pages are placed.
		GameObject spawnedDest = SpawnController.ShuffleArrayGameObject (GameObject.FindGameObjectsWithTag ("Finish")) [0];
		Instantiate (Page, spawnedDest.transform.position, spawnedDest.transform.rotation);
		if (Debug.isDebugBuild)
			Debug.Log ("Spawned Page " + (pageindex + 1) + " at: " + spawnedDest.transform.position);
		CleanupPageSpawns (spawnedDest);
	}

	private void CleanupPageSpawns (GameObject Spawned = null)
	{
		GameObject[] RemSpawns = GameObject.FindGameObjectsWithTag ("Finish");
		
		foreach (GameObject rem in RemSpawns) {
			if (rem == null)
				continue;
			
			// With no argument, every remaining spawn point is removed. With one, only points
			// within 60 units of it are removed, so two pages are never placed closer than that.
			if (Spawned == null)
				Destroy (rem);
			else if (Vector3.Distance (rem.transform.position, Spawned.transform.position) < 60)
				Destroy (rem);
		}
		
		
		if (Spawned != null)
			Destroy (Spawned);
	}
}
