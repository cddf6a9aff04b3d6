using UnityEngine;

public class optionsmenu_difficulty : optionsmenu_base
{
	public void Start()
	{
		base.Start ();
		if (BaseScript.IntToBool(SaveManager.GetInt("CompletedGame")))
			options = new string[] {"EASY","NORMAL","HARDCORE"}; //Include HARDCORE setting if player has completed the game
		else
			options = new string[] {"EASY","NORMAL","???"}; //Hide HARDCORE setting if player hasn't completed the game
		textmesh.text = options[SaveManager.GetInt("Difficulty")];
		currentSelection = SaveManager.GetInt("Difficulty");
	}

	public override void OnMouseDown()
	{
		base.OnMouseDown ();
		// Index 2 is saved only after the game is completed. Otherwise ??? is shown, but the
		// stored difficulty keeps its earlier value.
		if (currentSelection != 2 || (currentSelection == 2 && BaseScript.IntToBool(SaveManager.GetInt("CompletedGame")))) 
			SaveManager.SetInt("Difficulty",currentSelection);
	}

}
