using UnityEngine;

public class stagemenu_forest : stagemenu_base {
	
	public void Awake () {
		isEnabled = false;

        if (BaseScript.IntToBool(SaveManager.GetInt(5.ToString()))) {
            isEnabled = true;
        }		
	}	
	
	public override void OnMouseDown(){
		if (GameManager.loading) {
			return;
		}
		Load(5,LoadingScreen.loadScreens.FOREST,true,0.01f,0f,true);
    }
}
