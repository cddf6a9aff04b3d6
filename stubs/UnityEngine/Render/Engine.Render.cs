// Stand-in host API for GUI text and animation clips (UnityEngine): what OnGUI drew, and the clips' events, root motion and lengths.
using System.Collections.Generic;

namespace UnityEngine
{
	public static partial class Engine
	{
		public static List<string> GuiTexts = new List<string>();

		internal class ClipInfo
		{
			public float length = 1f;
			public bool loop;
			public Vector3? rootMotion;
			public readonly List<ClipEvent> events = new List<ClipEvent>();
		}

		internal class ClipEvent
		{
			public float time;
			public string function;
			public object arg;
		}

		static readonly Dictionary<string, ClipInfo> clips = new Dictionary<string, ClipInfo>();
		static readonly ClipInfo defaultClip = new ClipInfo();

		static ClipInfo RegisteredClip(string clip)
		{
			ClipInfo info;
			if (!clips.TryGetValue(clip, out info))
				clips[clip] = info = new ClipInfo();
			return info;
		}

		internal static ClipInfo Clip(string clip)
		{
			ClipInfo info;
			return clip != null && clips.TryGetValue(clip, out info) ? info : defaultClip;
		}

		public static void RegisterAnimationEvent(string clip, float time, string function, object arg = null)
		{
			List<ClipEvent> events = RegisteredClip(clip).events;
			int i = events.FindIndex(e => e.time > time);
			events.Insert(i < 0 ? events.Count : i, new ClipEvent { time = time, function = function, arg = arg });
		}

		public static void RegisterRootMotion(string clip, Vector3 localVelocity)
		{
			RegisteredClip(clip).rootMotion = localVelocity;
		}

		// loop: the clip's own wrap mode is Loop (an Animation state with WrapMode.Default then loops).
		public static void RegisterClipLength(string clip, float seconds, bool loop = false)
		{
			ClipInfo info = RegisteredClip(clip);
			info.length = seconds;
			info.loop = loop;
		}

		static void GuiBeginFrame()
		{
			GuiTexts.Clear();
			GUI.color = Color.white;
			GUI.depth = 0;
		}
	}
}
