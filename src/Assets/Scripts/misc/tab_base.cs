/*
 * Base for menu tabs: shows a shared hover texture while hovered and restores the material's
 * original texture on exit, with hovered preventing repeated swaps.
 */
using UnityEngine;

public class tab_base : menu_base {

	protected Texture hoverer;
	protected Texture reverted;
	
	protected void Awake () {
		hoverer = Resources.Load("Textures/Menu/button_over", typeof(Texture)) as Texture;	
		// The texture restored on exit.
		reverted = renderer.material.GetTexture("_MainTex");
		menuManager = GameObject.Find ("Intro").GetComponent<menu_manager>();
	}

	public override void OnMouseOver(){
		if (!hovered) {
			hovered = true;
			renderer.material.SetTexture("_MainTex",hoverer);
		}
	}

	public override void OnMouseExit(){
		if (hovered) {
			hovered = false;
			renderer.material.SetTexture("_MainTex",reverted);
		}
	}
}
