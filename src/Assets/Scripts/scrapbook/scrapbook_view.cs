/*
 * Forwards a click to the readable component of the scrapbook's focused item, if any.
 */
using UnityEngine;

public class scrapbook_view : tab_base {

	public override void OnMouseDown(){
		if(transform.parent.GetComponent<scrapbook_manager>().focused != null) {
			transform.parent.GetComponent<scrapbook_manager>().focused.GetComponent<interaction_player_readable>().OnMouseDown();
		}
    }
}
