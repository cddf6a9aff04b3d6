/*
 * Stage button for lvl_forest: unlocked by its level-number save entry, and loaded with the FOREST
 * loading screen unless already loading.
 */
using UnityEngine;

public class stagemenu_forest : stagemenu_base {
	
	public void Awake () {
		isEnabled = false;

        if (BaseScript.IntToBool(SaveManager.GetInt(GameManager.lvl_forest.ToString()))) {
            isEnabled = true;
        }		
	}	
	
	public override void OnMouseDown(){
		if (GameManager.loading) {
			return;
		}
		Load(GameManager.lvl_forest,LoadingScreen.loadScreens.FOREST,true,0.01f,0f,true);
    }
}
