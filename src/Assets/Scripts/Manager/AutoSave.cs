using UnityEngine;

/// <summary>
/// Single entry point for commits; it forwards straight to WiiUSaveManager.
/// </summary>
public static class AutoSave {

	//Commits the save data to the Wii U's storage (after pause, notes and checkpoints).
	public static void Save()
	{
		WiiUSaveManager.Save();
	}
}
