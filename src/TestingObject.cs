/*
 * An AIBaseScript whose model is its own renderer and which keeps its navmesh agent controller.
 */
using UnityEngine;

public class TestingObject : AIBaseScript {
	
	public GenericNavmeshAgentController nav;
	
	private void Awake()
	{
		base.Awake();
		
		model = transform.renderer;
		nav = GetComponent<GenericNavmeshAgentController>();
	}
}
