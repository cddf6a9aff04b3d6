/*
 * Each frame moves this object speed * deltaTime of the remaining way toward the player, with
 * speed 1 normally and 20 on the mountains level. It can also copy the player's rotation outright.
 */
using UnityEngine;

public class follow : MonoBehaviour 
{
	
	float speed;
	Transform player;
	
	public bool position = true;
	public bool rotation;
	
	// Use this for initialization
	void Start () 
	{
		player						= Game.player.transform;
		
		speed						= 1;
		
		if(Application.loadedLevel == GameManager.lvl_mountains) 
		{
			speed					= 20;
		}
	}
	
	void Update()
	{
		
		if(position)
		transform.position			= Vector3.Lerp(transform.position, player.position, speed * Time.deltaTime);
		
		if(rotation) 
		transform.rotation			= player.rotation;
	}
}
