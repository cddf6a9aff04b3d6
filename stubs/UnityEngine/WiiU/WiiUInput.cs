// Stand-in for the Wii U add-on's controller input (UnityEngine): the GamePad, and other controllers never plugged in.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Imitates the Wii U controller input. The GamePad's buttons, sticks and touch come from
	/// fields set from inside the library, and its motor only writes the pattern and an on flag to
	/// Engine while the pad counts as connected. The Remote, Classic, Nunchuk and Pro Controller
	/// always report no buttons and centred sticks, Probe always answers NotConnected, and the
	/// channel motor and GamePad audio calls do nothing.
	/// </summary>
	[Flags]
	public enum WiiUGamePadButton
	{
		A = 1, B = 2, X = 4, Y = 8, L = 16, R = 32, ZL = 64, ZR = 128, Plus = 256, Minus = 512,
		Up = 1024, Down = 2048, Left = 4096, Right = 8192, StickL = 16384, StickR = 32768
	}

	public enum WiiUButton
	{
		A, B, C, Z, Plus, Minus, Down, Left, Right,
		ClassicA, ClassicB, ClassicX, ClassicY, ClassicL, ClassicR, ClassicZL, ClassicZR, ClassicPlus, ClassicMinus,
		ClassicUp, ClassicDown, ClassicLeft, ClassicRight
	}

	public enum WiiUProControllerButton
	{
		A, B, X, Y, L, R, ZL, ZR, Plus, Minus, Up, Down, Left, Right, StickL
	}

	public enum WiiUDevType
	{
		Remote, RemoteW, Mbc, MbcW, ClassicPro, ClassicProW, ProController
	}

	public enum WiiUGamePadError
	{
		None, NoData, NotConnected
	}

	public enum WiiUInputError
	{
		NotConnected = 1
	}

	public struct WiiUGamePadTouch
	{
		public int touch;
	}

	public class WiiUGamePad
	{
		internal WiiUGamePadButton hold, trigger, release;

		public Vector2 leftStick { get; internal set; }
		public Vector2 rightStick { get; internal set; }
		public WiiUGamePadTouch touch { get; internal set; }

		public bool GetButton(WiiUGamePadButton button)
		{
			return (hold & button) != 0;
		}

		public bool GetButtonDown(WiiUGamePadButton button)
		{
			return (trigger & button) != 0;
		}

		public bool GetButtonUp(WiiUGamePadButton button)
		{
			return (release & button) != 0;
		}
	}

	public class WiiUGamePadState
	{
		public void ControlMotor(byte[] pattern, int sampleRate)
		{
			if (WiiUInput.GetGamePadError() != WiiUGamePadError.None)
				return;
			Engine.PadMotorPattern = pattern;
			Engine.PadMotorOn = pattern != null && Array.Exists(pattern, b => b != 0);
		}

		public void StopMotor()
		{
			Engine.PadMotorOn = false;
		}
	}

	public class WiiURemote
	{
		public bool GetButton(WiiUButton button) { return false; }
		public bool GetButtonDown(WiiUButton button) { return false; }
		public bool GetButtonUp(WiiUButton button) { return false; }
	}

	public class WiiUClassic : WiiURemote
	{
		public Vector2 leftStick { get { return Vector2.zero; } }
		public Vector2 rightStick { get { return Vector2.zero; } }
	}

	public class WiiUNunchuk
	{
		public Vector2 stick { get { return Vector2.zero; } }
	}

	public class WiiUProController
	{
		public Vector2 leftStick { get { return Vector2.zero; } }
		public Vector2 rightStick { get { return Vector2.zero; } }
		public bool GetButton(WiiUProControllerButton button) { return false; }
		public bool GetButtonDown(WiiUProControllerButton button) { return false; }
		public bool GetButtonUp(WiiUProControllerButton button) { return false; }
	}

	public static class WiiUInput
	{
		internal static readonly WiiUGamePad pad = new WiiUGamePad();
		internal static bool padConnected = true;
		static readonly WiiUGamePadState padState = new WiiUGamePadState();

		public static Vector2 mouseSensitivity { get; set; }

		public static WiiUGamePad GetGamePad()
		{
			return pad;
		}

		public static WiiUGamePadError GetGamePadError()
		{
			return padConnected ? WiiUGamePadError.None : WiiUGamePadError.NotConnected;
		}

		public static WiiUGamePadState GamePadState()
		{
			return padState;
		}

		public static WiiUInputError Probe(int channel, ref WiiUDevType type)
		{
			return WiiUInputError.NotConnected;
		}

		public static WiiURemote GetRemote() { return new WiiURemote(); }
		public static WiiUClassic GetClassic() { return new WiiUClassic(); }
		public static WiiUNunchuk GetNunchuk() { return new WiiUNunchuk(); }
		public static WiiUProController GetProController() { return new WiiUProController(); }

		// The motor calls for a channel: no controller is plugged into any channel here.
		public static void ControlMotor(int channel, bool on)
		{
		}

		public static void PlayRumbleMotor(int channel, byte[] pattern, int sampleRate)
		{
		}

		// The GamePad's speaker is not told apart from the TV's.
		public static void AssignAudioSourceToGamePad(AudioSource source)
		{
		}
	}
}
