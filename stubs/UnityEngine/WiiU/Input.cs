// Stand-in for Unity's Input (UnityEngine): no keyboard here; the GamePad is the one joystick, its touch screen mouse button 0.
namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 mousePosition
		{
			get { return Vector3.zero; }
		}

		public static bool GetKeyDown(string name)
		{
			return false;
		}

		public static float GetAxisRaw(string axis)
		{
			return 0f;
		}

		public static bool GetButton(string button)
		{
			return false;
		}

		public static bool GetButtonDown(string button)
		{
			return false;
		}

		public static bool GetButtonUp(string button)
		{
			return false;
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && WiiUInput.pad.touch.touch == 1;
		}

		public static string[] GetJoystickNames()
		{
			return WiiUInput.GetGamePadError() == WiiUGamePadError.NotConnected ? new string[0] : new string[] { "Wii U GamePad" };
		}
	}
}
