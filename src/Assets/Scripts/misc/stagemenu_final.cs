using UnityEngine;

public class stagemenu_final : stagemenu_base {

	public void Awake () {
		isEnabled = false;

        if (BaseScript.IntToBool(SaveManager.GetInt(8.ToString())))
        {
            isEnabled = true;
        }
	}
	
	public override void OnMouseDown(){
		if (GameManager.loading) {
			return;
		}
		Load(8,LoadingScreen.loadScreens.MOUNTAINS,true,0.01f,0f,true);
    }
}
