// Stand-in for Unity's Screen and Resolution (UnityEngine): the Wii U TV picture, 1280x720.
namespace UnityEngine
{
	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
		public int refreshRate { get; set; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static bool fullScreen { get; set; } = true;
		public static bool showCursor { get; set; }
		public static bool lockCursor { get; set; }
		public static float dpi { get { return 96f; } }

		public static Resolution currentResolution
		{
			get { return Make(width, height); }
		}

		public static Resolution[] resolutions
		{
			get { return new Resolution[] { Make(1280, 720), Make(1920, 1080) }; }
		}

		static Resolution Make(int w, int h)
		{
			Resolution r = new Resolution();
			r.width = w;
			r.height = h;
			r.refreshRate = 60;
			return r;
		}

		public static void SetResolution(int w, int h, bool full, int preferredRefreshRate = 0)
		{
			width = w;
			height = h;
			fullScreen = full;
		}
	}
}
