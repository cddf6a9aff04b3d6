using UnityEngine;

public class interaction_player_camera : interaction_player_object {
	//This object ends Ch. 3, Don't Look Back upon clicking the computer off. The script wreaks havoc upon Charlie's objects
	//and plays out the end-game scenario when Charlie captures the player.
	public GameObject door;
	public GameObject fire;
	public Charlie charlie;
	public CharliePathing charliepath;
	bool triggered;
	public interaction_player_camera(){
		
	}
	void OnEnable(){
		// Start is run by hand and the component disabled; from here it acts only through the
		// click callback and its invokes.
		Start ();
		this.enabled = false;
		cHighlightColor = cObjectiveColor;
		_ObjectClicked = OnObjectClicked;
	}
	void OnObjectClicked(bool pbClicked){
		if(pbClicked && !triggered) {
			bHighlightable = false;
			triggered = true;
			SaveManager.SetInt("CompletedGame",1);
			// Timeline after the click: knock at 50 s, door slams at 53 s, running sound at 53.5
			// s, Charlie tracks the player at 55 s.
			Invoke("BashDoor",50);
			audioEngine.end.Play(1, gameObject, string.Empty, 500, false);
			Game.controls.pauseable = false;
		}
	}
	void BashDoor(){
		controls.pauseable = false;
		audioEngine.jarringknock.Play(1,door, string.Empty, 500, false);
		Invoke("SlamOpenDoor",3);
	}
	void SlamOpenDoor(){
		charlie.timesEncountered = 2;
		charlie.endgame = true;
		fire.SetActive(false);
		audioEngine.doorSlamOpen.Play(1,door, string.Empty, 500, false);
		Invoke("Chase",0.5f);
		iTween.RotateTo(door, iTween.Hash("y",90, "islocal", true, "time", 1, "easetype", iTween.EaseType.easeOutBounce));
	}
	void Chase(){
		audioEngine.charlierun.Play(1,charlie.gameObject, string.Empty, 500, false);
		Invoke("Chase2",1.5f);
	}
	void Chase2(){
		charliepath.TrackPlayer();
	}
}
