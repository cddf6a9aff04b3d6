/*
 * Stage button for lvl_mountains: unlocked by its level-number save entry, and loaded with the
 * MOUNTAINS loading screen unless already loading.
 */
using UnityEngine;

public class stagemenu_final : stagemenu_base {

	public void Awake () {
		isEnabled = false;

        if (BaseScript.IntToBool(SaveManager.GetInt(GameManager.lvl_mountains.ToString())))
        {
            isEnabled = true;
        }
	}
	
	public override void OnMouseDown(){
		if (GameManager.loading) {
			return;
		}
		Load(GameManager.lvl_mountains,LoadingScreen.loadScreens.MOUNTAINS,true,0.01f,0f,true);
    }
}
