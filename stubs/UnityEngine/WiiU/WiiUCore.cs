// Stand-in for the Wii U add-on's system pieces (UnityEngine): the TV source setting and the HOME button notifications.
using System;

namespace UnityEngine
{
	public static class WiiUCore
	{
		public static int tvSource { get; set; }
	}

	public static class WiiUNotification
	{
		public enum EventReason
		{
			HomeButton
		}

		public delegate void Handler(EventReason reason);

		public static event Handler OnSuspend;
		public static event Handler OnResume;

		internal static void Send(bool suspend)
		{
			Handler handlers = suspend ? OnSuspend : OnResume;
			if (handlers == null)
				return;
			foreach (Handler h in handlers.GetInvocationList())
			{
				try
				{
					h(EventReason.HomeButton);
				}
				catch (Exception e)
				{
					Debug.LogError(e.ToString());
				}
			}
		}
	}
}
