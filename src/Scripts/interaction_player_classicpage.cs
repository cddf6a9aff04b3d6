using UnityEngine;
// A collectible page that advances the player's progress when picked up.
public class interaction_player_classicpage : interaction_player_object {
	public interaction_player_classicpage(){
		
	}
	//Overridden behaviors, since GUI and certain actions are context-sensitive to this object.
	public override void PlayerClicked(){
		view.ProgressChange(view.progress + 1, view.level - 1);
		gamegui.InitializeGUI("page", 3, GUIManager.displayanimations.FADEINOUT);
		view.toolong = 15000;
		if(view.progress < 8){
			// Fog thickens with each page: 0.03 after the first, 0.09 after the seventh; from
			// eight on it drops to 0.01.
			fog.targetfog = 0.02f + (view.progress * 0.01f);
		} else {
			fog.targetfog = 0.01f;
		}
		
		audioEngine.pagePickup.Play(1,null, string.Empty, 500, false);
		if(view.progress < 8){
			// Ranges shrink as pages and level add up; level 0 with 3 pages gives 67 and 50.
			view.maxrange = 100 - ((view.progress + view.level)* 11); 
			view.minrange = 80 - ((view.progress + view.level) * 10);
		} else {
			audioEngine.music4.Stop(string.Empty);
			view.maxrange = 20;
			view.minrange = 10;
			GameObject.FindObjectOfType<OriginalSlenderMan>().finaldelay = 400;
		}
		Destroy(gameObject);
	}
}
