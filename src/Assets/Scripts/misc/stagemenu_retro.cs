/*
 * Stage button unlocked by the CompletedGame save entry rather than a level number; a click loads
 * lvl_forest2 unless already loading.
 */
using UnityEngine;

public class stagemenu_retro : stagemenu_base {
	
	public void Awake () {
		isEnabled = false;

        if (BaseScript.IntToBool(SaveManager.GetInt("CompletedGame"))) {
            isEnabled = true;
        }
    }	
	
	public override void OnMouseDown(){
		if (GameManager.loading) {
			return;
		}
		Load(GameManager.lvl_forest2,LoadingScreen.loadScreens.DEFAULT,true,0.01f,0f,true);
    }
}
