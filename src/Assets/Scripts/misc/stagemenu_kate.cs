/*
 * Stage button for lvl_kate: unlocked by the save entry keyed by its level number, and loaded on
 * click unless already loading.
 */
using UnityEngine;

public class stagemenu_kate : stagemenu_base {

	public void Awake () {
		isEnabled = false;

        if (BaseScript.IntToBool(SaveManager.GetInt(GameManager.lvl_kate.ToString())))
        {
            isEnabled = true;
        }
    }
	
	public override void OnMouseDown(){
		if (GameManager.loading) {
			return;
		}
		Load(GameManager.lvl_kate,LoadingScreen.loadScreens.DEFAULT,true,0.01f,0f,true);
    }
}
