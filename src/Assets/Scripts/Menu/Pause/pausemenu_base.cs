/*
 * Look of a pause-menu button. Start remembers the original texture and dims it to 30% alpha.
 * Hover swaps in the shared pausemenuover texture at full alpha, and exit restores both.
 */
using UnityEngine;

public class pausemenu_base : menu_base
{
	protected void Awake()
	{
		mouseovertex = Resources.Load("Textures/Menu/pausemenuover") as Texture2D;
	}
	
	protected void Start()
	{
		menuManager = Game.intro.GetComponent<menu_manager>();
		mouseexittex = (Texture2D)renderer.material.mainTexture;
		renderer.material.color = new Color(1f,1f,1f,0.3f);

	}
	
	public override void OnMouseOver()
	{
		// OnMouseOver fires every frame, so the hovered flag limits the material change to the
		// first frame.
		if(!hovered)
		{
			renderer.material.mainTexture = mouseovertex;
			renderer.material.color = new Color(1f,1f,1f,1f);
			hovered = true;
		}
	}
	
	public override void OnMouseExit()
	{
		if(hovered)
		{
			renderer.material.mainTexture = mouseexittex;
			renderer.material.color = new Color(1f,1f,1f,0.3f);
			hovered = false;
		}
	}
}
