/*
 * Builds tiny solid-colour textures and keeps one shared black and one shared white instance in
 * static fields; any other colour gets a new texture on every call.
 */
using UnityEngine;

public static class TextureBuilder
{
		public static Texture2D black;
		public static Texture2D white;
	
		public static Texture2D CreateBlackTexture ()
		{
				if (black == null) {
						black = CreateColoredTexture (Color.black);
				}
		
				return black;
		}
	
		public static Texture2D CreateWhiteTexture ()
		{
				if (white == null) {
						white = CreateColoredTexture (Color.white);
				}
		
				return white;
		}
	
		public static Texture2D CreateColoredTexture (Color color)
		{
		
				// Black or white requests return the cached texture once it exists. Before that a
				// new one is built, and only the Create wrappers store it.
				if (color == Color.black && black != null) {
						return black;
				} else if (color == Color.white && white != null) {
						return white;
				}
		
				// Create a coloured 2x2px texture
				Texture2D texture = new Texture2D (2, 2, TextureFormat.ARGB32, false);
				texture.SetPixel (0, 0, color);
				texture.SetPixel (1, 0, color);
				texture.SetPixel (0, 1, color);
				texture.SetPixel (1, 1, color);
				texture.Apply ();
				return texture;
				
		}
}
