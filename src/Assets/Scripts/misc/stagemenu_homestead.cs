using UnityEngine;

public class stagemenu_homestead : stagemenu_base {

	public void Awake () {
		isEnabled = false;

        if (BaseScript.IntToBool(SaveManager.GetInt(14.ToString()))) {
            isEnabled = true;
        }
	}
	
	public override void OnMouseDown(){
		if (GameManager.loading) {
			return;
		}
		Load(14,LoadingScreen.loadScreens.DEFAULT,true,0.01f,0f,true);
    }
}
