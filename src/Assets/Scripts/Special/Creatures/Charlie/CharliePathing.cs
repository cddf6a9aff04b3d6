/*
 * Moves a crawling model back and forth along a chain of node objects with iTween until
 * TrackPlayer switches it to drifting toward the player. Each tween calls PathNextNode when it
 * completes, so the walk continues by itself.
 */
using UnityEngine;

public class CharliePathing : MonoBehaviour 
{
	public GameObject[] nodes;
	
	int currentnode;
	bool trackplayer;
	Animator anim;
	GameObject charliemodel;
	bool paused = true;

	void OnEnable()
	{
		
		charliemodel = transform.FindChild("charlie").gameObject;
		anim = charliemodel.GetComponentInChildren<Animator>();
		
		Invoke("PathAround", 1.0f);
	}
	
	void PathAround () 
	{
		currentnode = Random.Range(0,nodes.Length);
		transform.position = nodes[currentnode].transform.position;
		PathNextNode();
	}
	
	void PathNextNode()
	{
		// Steps to a neighbouring node: forward on a coin flip unless at the last node, otherwise
		// back, and forward from node 0; with four nodes, node 3 always goes to 2.
		if(Random.value > 0.5f && currentnode < nodes.Length - 1)
		{
			currentnode++;
		}
		else if(currentnode > 0)
		{
			currentnode--;
		}
		else
		{
			currentnode++;
		}
		transform.rotation = Quaternion.LookRotation(nodes[currentnode].transform.position - transform.position);
		iTween.MoveTo(gameObject, iTween.Hash("name", "CharliePath", "position", nodes[currentnode].transform, "time", 14,
		                                      "oncomplete","PathNextNode","easetype", iTween.EaseType.linear));
	}
	
	public void TrackPlayer()
	{
		charliemodel.SetActive(true);
		transform.position = GameObject.Find("CharlieAttackFromHere").transform.position;
		transform.rotation = Quaternion.LookRotation(Game.player.transform.position - transform.position);
		iTween.StopByName("CharliePath");
		anim.SetBool("Crawling",true);
		
		trackplayer = true;
		enabled=true;
	}
	
	void Update () 
	{
		if(Game.controls.isPaused() && !trackplayer)
		{
			paused = true;
		}
		
		// paused starts true, so the first unpaused frame also starts a move, and each resume
		// after a pause restarts the path toward the next node.
		if(paused && !Game.controls.isPaused() && !trackplayer)
		{
			paused = false;
			PathNextNode();
		}

		// Covers 2·deltaTime of the remaining gap each frame, about 3% at 60 fps, so the approach
		// slows as it nears the player.
		if(trackplayer)
		transform.position = Vector3.Lerp (transform.position, Game.player.transform.position, 2.0f * Time.deltaTime);
		
	}
}
