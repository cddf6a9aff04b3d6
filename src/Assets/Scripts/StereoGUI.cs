using UnityEngine;

public static class StereoGUI {

	//VR is off on the Wii U, so one draw covers the screen.
	public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
	{
		// Forwards every argument unchanged, so the result matches GUI.DrawTexture exactly.
		GUI.DrawTexture(position, image, scaleMode, alphaBlend, imageAspect);
	}
}
