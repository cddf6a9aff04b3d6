// The player: registers the scene layouts, boots scene 0, then runs frames and applies commands read one a line.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		// Layout registration comes before Boot, which starts scene 0 from a registered layout.
		Layout.RegisterAll();
		Engine.Boot();
		TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
		string line;
		// The loop ends on quit or at the end of input, whichever comes first.
		while (!Engine.Quitting && (line = input.ReadLine()) != null)
		{
			// Blank lines and lines starting with # are skipped; runs of spaces act as one
			// separator.
			string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0 || a[0].StartsWith("#"))
				continue;
			// Only argument and parse failures are reported and skipped; any other exception ends
			// the run.
			try
			{
				Command(a);
			}
			catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException
				|| e is OverflowException || e is InvalidCastException)
			{
				Console.WriteLine("bad command: " + line);
			}
		}
		// Preferences are saved however the loop ended.
		PlayerPrefs.Save();
		return 0;
	}

	static float F(string s)
	{
		// Invariant culture makes "0.5" parse the same under any locale.
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static void Frames(int n)
	{
		// Stops early if a frame starts quitting.
		for (int i = 0; i < n && !Engine.Quitting; i++)
			Engine.Frame();
	}

	static void Command(string[] a)
	{
		switch (a[0])
		{
		case "wait":
			// Seconds run at 30 frames each: "wait 0.5" gives 15 frames, and "wait 0.01" rounds to
			// 0; returning skips the extra frame at the end.
			Frames(Mathf.RoundToInt(F(a[1]) * 30f));
			return;
		case "press":
			// The button is down for exactly one frame, then released, then the common frame below
			// runs.
			Engine.SetPadButton(Button(a[1]), true);
			Frames(1);
			Engine.SetPadButton(Button(a[1]), false);
			break;
		case "hold":
		case "release":
			Engine.SetPadButton(Button(a[1]), a[0] == "hold");
			break;
		case "stick":
			// "L" picks the left stick; any other value picks the right.
			Engine.SetPadStick(a[1] == "L", F(a[2]), F(a[3]));
			break;
		case "touch": Engine.TouchPad(); break;
		case "click": Click(string.Join(" ", a.Skip(1))); break;
		case "show": Show(); break;
		case "disconnect":
		case "reconnect":
			Engine.SetPadConnected(a[0] == "reconnect");
			break;
		case "suspend": Engine.Suspend(); break;
		case "resume": Engine.Resume(); break;
		case "console": DevConsole(a[1], a.Length > 2 ? a[2] : null); break;
		case "quit": Application.Quit(); return;
		default: Console.WriteLine("unknown command: " + string.Join(" ", a)); return;
		}
		// Every command that breaks out of the switch gets one frame to take effect.
		Frames(1);
	}

	static WiiUGamePadButton Button(string name)
	{
		// Case-insensitive; an unknown name throws ArgumentException, which Main reports.
		return (WiiUGamePadButton)Enum.Parse(typeof(WiiUGamePadButton), name, true);
	}

	// A pointer click is a touch of the GamePad's screen: held for a frame, then it reaches the object only while it is
	// active and its collider enabled.
	static void Click(string path)
	{
		Engine.TouchPad();
		Frames(1);
		GameObject go = GameObject.Find(path);
		if (go == null || go.collider == null || !go.collider.enabled)
		{
			Console.WriteLine("click: nothing to click at " + path);
			return;
		}
		// All four messages go out within the same frame, in this order.
		foreach (string message in new[] { "OnMouseOver", "OnMouseDown", "OnMouseUp", "OnMouseExit" })
			Engine.SendMouseMessage(go, message);
	}

	static string PathOf(Transform t)
	{
		// Builds the full hierarchy path, for example "FPS/Main Camera".
		return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
	}

	static void Show()
	{
		Console.WriteLine("level " + Application.loadedLevel);
		foreach (GameObject go in Engine.AllGameObjects())
		{
			TextMesh text = go.GetComponent<TextMesh>();
			if (go.activeInHierarchy && (text != null || go.collider != null))
				Console.WriteLine(PathOf(go.transform) + (text != null ? ": " + text.text : ""));
		}
		foreach (string text in Engine.GuiTexts)
			Console.WriteLine("gui: " + text);
		Console.WriteLine("motor: " + (Engine.PadMotorOn ? string.Join(" ", Engine.PadMotorPattern) : "off"));
	}

	// Stands in for the developer console: calls that public method (or option setter) of DebugScript.DebugConsole.
	static void DevConsole(string name, string arg)
	{
		// The "set_" match lets "console X 1" set a property X.
		MethodInfo m = typeof(DebugScript).GetMethods().FirstOrDefault(x => x.Name == name || x.Name == "set_" + name);
		if (m == null)
		{
			Console.WriteLine("console: no command " + name);
			return;
		}
		// Only the first parameter takes the argument, converted to its type; the rest, or all
		// when there is no argument, get their defaults.
		object[] args = m.GetParameters().Select((p, i) => i == 0 && arg != null
			? Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture) : p.DefaultValue).ToArray();
		try
		{
			m.Invoke(m.IsStatic ? null : DebugScript.DebugConsole, args);
		}
		catch (TargetInvocationException e)
		{
			// Failures inside the console method are printed instead of ending the run.
			Console.WriteLine("console: " + e.InnerException);
		}
	}
}
