// Stand-in for Unity's Light, RenderSettings and QualitySettings (UnityEngine): they keep the values set; nothing is lit.
namespace UnityEngine
{
	public enum LightShadows
	{
		None = 0,
		Soft = 2
	}

	public enum LightRenderMode
	{
		ForcePixel = 1
	}

	public enum AnisotropicFiltering
	{
		Disable = 0,
		Enable = 1,
		ForceEnable = 2
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
		public float range = 10f;
		public float spotAngle = 30f;
		public Color color = Color.white;
		public LightShadows shadows;
		public LightRenderMode renderMode;
		public int cullingMask = -1;
	}

	// Each scene has its own: back to the defaults when a level is unloaded (the player's layout sets a scene's own).
	public static class RenderSettings
	{
		public static Color fogColor;
		public static float fogDensity;
		public static float fogStartDistance;
		public static float fogEndDistance;
		public static Color ambientLight;
		public static Material skybox;

		static RenderSettings()
		{
			Reset();
		}

		internal static void Reset()
		{
			fogColor = new Color(0.5f, 0.5f, 0.5f, 1f);
			fogDensity = 0.01f;
			fogStartDistance = 0f;
			fogEndDistance = 300f;
			ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
			skybox = null;
		}
	}

	// The game's levels are FAST, GOOD and BEST (0..2).
	public static class QualitySettings
	{
		static int level = 1;
		public static int vSyncCount = 1;
		public static int masterTextureLimit;
		public static float shadowDistance = 150f;
		public static AnisotropicFiltering anisotropicFiltering = AnisotropicFiltering.Enable;

		public static int GetQualityLevel()
		{
			return level;
		}

		public static void SetQualityLevel(int index, bool applyExpensiveChanges)
		{
			level = index;
		}
	}
}
