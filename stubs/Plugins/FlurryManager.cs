// Stand-in for the Flurry analytics plugin (not rebuilt): each call writes one line through
// Debug.Log and is kept, as that same line, in FlurryManager.Log for the host and tests.
// Host-facing: FlurryManager.Log (List<string>), FlurryManager.Reset() (empties it).
using System.Collections.Generic;
using System.Linq;
using Boo.Lang;
using UnityEngine;

public static class FlurryManager
{
	public static readonly List<string> Log = new List<string>();

	public static void logEvent(string eventName)
	{
		Write("Flurry event: " + eventName);
	}

	public static void logEvent(string eventName, Hash parameters)
	{
		var pairs = parameters.Keys.Cast<object>().Select(k => k + "=" + parameters[k]).OrderBy(p => p, System.StringComparer.Ordinal);
		Write("Flurry event: " + eventName + " (" + string.Join(", ", pairs) + ")");
	}

	public static void onError(string errorID, string message, string errorClass)
	{
		Write("Flurry error: " + errorID + ", " + message + ", " + errorClass);
	}

	public static void Reset() { Log.Clear(); }

	static void Write(string line)
	{
		Log.Add(line);
		Debug.Log(line);
	}
}
