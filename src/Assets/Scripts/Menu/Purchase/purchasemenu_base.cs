/*
 * Takes its hover texture from the inspector and shows the original texture at 80% alpha.
 */
using UnityEngine;

public class purchasemenu_base : menu_base
{
	public Texture2D mouseOver;
	
	protected void Awake()
	{
		mouseovertex = mouseOver;
	}
	
	protected void Start()
	{
		mouseexittex = (Texture2D)renderer.material.mainTexture;
		renderer.material.color = new Color(1f,1f,1f,0.8f);
	}
}
