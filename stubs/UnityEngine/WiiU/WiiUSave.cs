// Stand-in for the Wii U add-on's save-data API (UnityEngine): works on the PlayerPrefs file.
using System;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Wii U save data on the PlayerPrefs file. Free space is the space available on the
	/// drive or folder holding that file, a flush saves PlayerPrefs, and I/O failures come back as
	/// status codes, not exceptions.
	/// </summary>
	public static class WiiUSave
	{
		public enum FSStatus
		{
			OK, NotFound, MediaError
		}

		public enum FSRetFlag
		{
			SystemDefaultFlag
		}

		public static int accountNo = 1;

		public static WiiUSAVECommand SaveCommand(int account)
		{
			return new WiiUSAVECommand();
		}
	}

	public sealed class WiiUSAVECommand : IDisposable
	{
		public WiiUSave.FSStatus GetFreeSpaceSize(ref long size, WiiUSave.FSRetFlag flag)
		{
			try
			{
				string dir = Path.GetDirectoryName(Path.GetFullPath(PlayerPrefs.FilePath));
				size = new DriveInfo(OperatingSystem.IsWindows() ? Path.GetPathRoot(dir) : dir).AvailableFreeSpace;
				return WiiUSave.FSStatus.OK;
			}
			catch (DriveNotFoundException)
			{
				return WiiUSave.FSStatus.NotFound;
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
			{
				return WiiUSave.FSStatus.MediaError;
			}
		}

		public WiiUSave.FSStatus FlushQuota(WiiUSave.FSRetFlag flag)
		{
			try
			{
				PlayerPrefs.Save();
				return WiiUSave.FSStatus.OK;
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
			{
				return WiiUSave.FSStatus.MediaError;
			}
		}

		public void Dispose()
		{
		}
	}

	public static class WiiUPlayerPrefsHelper
	{
		public static byte[] rawData
		{
			get { return File.Exists(PlayerPrefs.FilePath) ? File.ReadAllBytes(PlayerPrefs.FilePath) : new byte[0]; }
		}
	}
}
