// The host's console front end: options, then one command a line from standard input (tap X Y,
// drag X1 Y1 X2 Y2, pinch in|out, key Escape, type TEXT, wait N, show, prefs, quit). Coordinates are
// screen pixels, origin bottom left. No frames run while a command is awaited; the end of input or
// Application.Quit ends the host.
using System;
using System.Globalization;
using UnityEngine;

static class Program
{
	static float N(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static int Main(string[] args)
	{
		var o = new HostOptions();
		for (int i = 0; i < args.Length; i++)
			switch (args[i])
			{
				case "--width": o.Width = int.Parse(args[++i]); break;
				case "--height": o.Height = int.Parse(args[++i]); break;
				case "--device-id": o.DeviceId = args[++i]; break;
				case "--device": o.DeviceFolder = args[++i]; break;
				case "--server": o.ServerFile = args[++i]; break;
				case "--fb-user": o.FacebookUserId = args[++i]; break;
				case "--fb-friends": o.FacebookFriends = args[++i].Split(',', StringSplitOptions.RemoveEmptyEntries); break;
				case "--offline": o.Offline = true; break;
				case "--scene": o.Scene = args[++i]; break;
				default: Console.Error.WriteLine("unknown option: " + args[i]); return 2;
			}
		var host = new Host(o);
		host.Start();
		string line;
		while (host.Running && (line = Console.ReadLine()) != null)
		{
			var w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			try
			{
				switch (w[0])
				{
					case "tap": host.Tap(N(w[1]), N(w[2])); break;
					case "drag": host.Drag(N(w[1]), N(w[2]), N(w[3]), N(w[4])); break;
					case "pinch": host.Pinch(w[1] == "out"); break;
					case "key": if (Enum.TryParse<KeyCode>(w[1], out var k)) host.Key(k); else Console.WriteLine("unknown key: " + w[1]); break;
					case "type": host.Type(line.Trim().Substring(4).TrimStart().Replace("\\b", "\b")); break;
					case "wait": host.Frames(int.Parse(w[1])); break;
					case "show": Console.Write(host.Show()); break;
					case "prefs": Console.Write(host.Prefs()); break;
					case "quit": host.Quit(); break;
					default: Console.WriteLine("unknown command: " + w[0]); break;
				}
			}
			catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
			{
				Console.WriteLine("bad command: " + line.Trim());
			}
		}
		host.Quit();
		return 0;
	}
}
