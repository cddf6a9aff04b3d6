// Runs the built player as its own process with the commands a person would type and its own save file; the runs the tests share.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

static class PlayerRun
{
	// To the main menu: on a first run (B on the gamma screen), and on a later one (the gamma screen passes by itself).
	public static readonly string[] FirstRun = { "wait 1", "press A", "wait 8", "press A", "wait 8", "press B", "wait 8" };
	public static readonly string[] LaterRun = { "wait 1", "press A", "wait 8", "press A", "wait 16" };
	// A later run's first unlocked stage tile taken (the level is loaded about 3.5 s after it).
	public static readonly string[] FirstStage = Seq(LaterRun, "press Down", "wait 0.3", "press A", "wait 1", "press A");

	public static string NewPrefs()
	{
		// Each call gets its own folder, so runs never share a save file and tests can run side by
		// side.
		string dir = Path.Combine(Path.GetTempPath(), "player-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		return Path.Combine(dir, "prefs.txt");
	}

	// The save file of a later run holding these keys (int values).
	public static string Save(params object[] keyValues)
	{
		string prefs = NewPrefs();
		// Arguments alternate key and value, so Save(15, 1) writes "i\t15\t1". FirstPlay 0 makes
		// the run a later one, and Save() writes only that line.
		File.WriteAllText(prefs, "i\tFirstPlay\t0\n" + string.Concat(keyValues.Chunk(2).Select(kv => "i\t" + kv[0] + "\t" + kv[1] + "\n")));
		return prefs;
	}

	// Commands and lists of commands, in one list.
	public static string[] Seq(params object[] parts)
	{
		// A string[] counts as an object[] through array covariance, so nested command lists are
		// flattened at any depth.
		return parts.SelectMany(p => p is object[] list ? Seq(list) : new[] { (string)p }).ToArray();
	}

	public static string[] Repeat(int times, params string[] commands)
	{
		return Seq(Enumerable.Repeat(commands, times).ToArray());
	}

	public static string Run(string prefs, params object[] commands)
	{
		ProcessStartInfo info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
		info.ArgumentList.Add(typeof(Program).Assembly.Location);
		info.Environment["PLAYERPREFS_PATH"] = prefs;
		using Process p = Process.Start(info);
		// Output is read from the start so that a full output pipe cannot stall the player while
		// input is written or the exit is awaited.
		var output = p.StandardOutput.ReadToEndAsync();
		p.StandardInput.Write(string.Join("\n", Seq(commands)) + "\n");
		// Closing input ends the command list. A run still going after 120 s is killed with its
		// child processes, and the output so far is thrown with the error.
		p.StandardInput.Close();
		if (!p.WaitForExit(120000))
		{
			p.Kill(true);
			throw new TimeoutException("player still running after 2 minutes:\n" + output.Result);
		}
		return output.Result;
	}

	// What each `show` printed after its "level N" line.
	public static string[] Shows(string output)
	{
		// $ with Multiline matches only whole lines such as "level 7", not "level 7 loaded".
		// Skip(1) drops everything before the first show.
		return Regex.Split(output, @"^level \d+$", RegexOptions.Multiline).Skip(1).ToArray();
	}
}
