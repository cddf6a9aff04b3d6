// Stand-in host API for the Wii U GamePad and HOME button (UnityEngine): changes queued, applied at the start of a frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static partial class Engine
	{
		static WiiUGamePadButton padHold;
		static Vector2 padLeft, padRight;
		static bool padTouch, padConnected = true;
		static readonly List<bool> padNotices = new List<bool>();

		public static bool PadMotorOn { get; internal set; }
		public static byte[] PadMotorPattern { get; internal set; }

		public static void SetPadButton(WiiUGamePadButton b, bool down)
		{
			padHold = down ? padHold | b : padHold & ~b;
		}

		public static void SetPadStick(bool left, float x, float y)
		{
			if (left)
				padLeft = new Vector2(x, y);
			else
				padRight = new Vector2(x, y);
		}

		public static void TouchPad()
		{
			padTouch = true;
		}

		public static void SetPadConnected(bool connected)
		{
			padConnected = connected;
		}

		public static void Suspend()
		{
			padNotices.Add(true);
		}

		public static void Resume()
		{
			padNotices.Add(false);
		}

		static void InputBeginFrame()
		{
			WiiUGamePad pad = WiiUInput.pad;
			WiiUInput.padConnected = padConnected;
			if (!padConnected)
				PadMotorOn = false;
			WiiUGamePadButton now = padConnected ? padHold : 0;
			pad.trigger = now & ~pad.hold;
			pad.release = padConnected ? pad.hold & ~now : 0;
			pad.hold = now;
			pad.leftStick = padConnected ? padLeft : Vector2.zero;
			pad.rightStick = padConnected ? padRight : Vector2.zero;
			pad.touch = new WiiUGamePadTouch { touch = padConnected && padTouch ? 1 : 0 };
			padTouch = false;
			bool[] notices = padNotices.ToArray();
			padNotices.Clear();
			foreach (bool suspend in notices)
				WiiUNotification.Send(suspend);
		}
	}
}
