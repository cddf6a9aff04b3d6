// Stand-in for Unity's Application and Time (UnityEngine): level loads, quit, and a fixed 1/30 s frame clock.
namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static bool isEditor { get { return false; } }
		public static int targetFrameRate { get; set; }

		// Acts at the end of the frame.
		public static void LoadLevel(int index)
		{
			Engine.RequestLevel(index);
		}

		public static void Quit()
		{
			Engine.Quit();
		}
	}

	public static class Time
	{
		const float Frame = 1f / 30f;
		static float scale = 1f;
		internal static double now, fixedNow, real;
		internal static bool inFixed;

		public static float time { get { return (float)now; } }
		public static float deltaTime { get { return inFixed ? fixedDeltaTime : Frame * scale; } }
		public static float fixedDeltaTime { get; } = 0.02f;
		public static float timeScale { get { return scale; } set { scale = value < 0f ? 0f : value; } }
		public static float realtimeSinceStartup { get { return (float)real; } }
		public static int frameCount { get; private set; }

		internal static void BeginFrame()
		{
			frameCount++;
			now += Frame * scale;
			real += Frame;
		}
	}
}
