/*
 * Two-choice speaker option that restores its saved index and applies stereo or surround when
 * clicked.
 */
using UnityEngine;

public class audiomenu_speakerconfig : optionsmenu_base {

	void Start () {
		base.Start();
		this.options = new string[] { "STEREO", "SURROUND" };
		this.currentSelection = SaveManager.GetInt("SpeakerConfig");
		this.textmesh.text = this.options[SaveManager.GetInt("SpeakerConfig")];
	}

	public override void OnMouseDown () {
		base.OnMouseDown();

		SaveManager.SetInt("SpeakerConfig", currentSelection);

		// Index 0 selects stereo; any other saved value selects surround.
		if (currentSelection == 0) {
			GameManager.SetAudioModeStereo();
		} else {
			GameManager.SetAudioModeSurround();
		}
	}
}
