// Stand-in for Unity's Debug (UnityEngine): each log is one line on standard output.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		public static bool isDebugBuild { get { return false; } }

		public static void Log(object message)
		{
			Console.WriteLine(message == null ? "Null" : message.ToString());
		}

		public static void LogWarning(object message)
		{
			Log("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Log("Error: " + message);
		}
	}
}
