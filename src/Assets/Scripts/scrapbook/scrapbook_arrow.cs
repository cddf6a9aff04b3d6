/*
 * Scrapbook arrow button with its own hover texture; a click pages the parent scrapbook back when
 * direction is true, forward otherwise.
 */
using UnityEngine;

public class scrapbook_arrow : tab_base {

	public bool direction;

	public scrapbook_manager scrapbook;

	void Awake () {
		// Runs the base setup first, then replaces its textures.
		base.Awake();
		hoverer = Resources.Load("Textures/Menu/arrowover", typeof(Texture)) as Texture;	
		reverted = renderer.material.GetTexture("_MainTex");
		scrapbook = transform.parent.GetComponent<scrapbook_manager>();
	}

	void Start () {
		mouseexittex = (Texture2D)renderer.material.mainTexture;
	}

	public override void OnMouseDown () {
		if(direction) {
			scrapbook.Prev();
		} else {
			scrapbook.Next();
		}
	}
}
