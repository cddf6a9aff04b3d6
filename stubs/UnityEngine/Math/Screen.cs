// Stand-in for Unity's Screen and Resolution (UnityEngine): the Wii U TV picture, 1280x720.
namespace UnityEngine
{
	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public static class Screen
	{
		public static int width { get; } = 1280;
		public static int height { get; } = 720;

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
			return new Resolution { width = w, height = h };
		}
	}
}
