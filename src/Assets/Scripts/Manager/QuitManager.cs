/*
 * Quit forwards directly to Application.Quit, which does nothing in the editor.
 */
using UnityEngine;

public static class QuitManager {
	
	public static void Quit()
	{
		Application.Quit();
	}
}
