// Runs the built player as its own process with the commands a person would type and its own save file.
using System;
using System.Diagnostics;
using System.IO;

static class PlayerRun
{
	public static string NewPrefs()
	{
		string dir = Path.Combine(Path.GetTempPath(), "player-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return Path.Combine(dir, "prefs.txt");
	}

	// A command file of the repository (e.g. player/boot.txt), found above the test assembly.
	public static string[] Commands(string file)
	{
		for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
			if (File.Exists(Path.Combine(d.FullName, file)))
				return File.ReadAllLines(Path.Combine(d.FullName, file));
		throw new FileNotFoundException(file);
	}

	public static string Run(string prefs, params string[] commands)
	{
		ProcessStartInfo info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
		info.ArgumentList.Add(typeof(Program).Assembly.Location);
		info.Environment["PLAYERPREFS_PATH"] = prefs;
		using Process p = Process.Start(info);
		var output = p.StandardOutput.ReadToEndAsync();
		p.StandardInput.Write(string.Join("\n", commands) + "\n");
		p.StandardInput.Close();
		if (!p.WaitForExit(120000))
		{
			p.Kill(true);
			throw new TimeoutException("player still running after 2 minutes:\n" + output.Result);
		}
		return output.Result;
	}
}
