// Stand-in for UnityEngine's application services: Application (scene loading through the host's
// build list, Quit, OpenURL, reachability), PlayerPrefs (in memory, saved to the device folder),
// Time, Debug, WWW (no network here) and AndroidJavaObject (the device id the host is given).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName => loadedLevel >= 0 && loadedLevel < FrameDriver.BuildList.Length ? FrameDriver.BuildList[loadedLevel] : "";
		/// <summary>Host setting.</summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		/// <summary>Tests: every url OpenURL was given.</summary>
		public static readonly List<string> OpenedUrls = new List<string>();

		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel(string name) => LoadLevel(Array.IndexOf(FrameDriver.BuildList, name), name);
		public static void LoadLevel(int index) => LoadLevel(index, index.ToString());
		static void LoadLevel(int index, string name)
		{
			if (index < 0 || index >= FrameDriver.BuildList.Length)
				Debug.Log("Level '" + name + "' (" + index + ") couldn't be loaded because it has not been added to the build settings.");
			else FrameDriver.pendingLoad = index;
		}

		/// <summary>Ends the host (FrameDriver.QuitRequested); prefs are written, as Unity does on quitting.</summary>
		public static void Quit()
		{
			FrameDriver.QuitRequested = true;
			PlayerPrefs.Save();
		}

		public static void OpenURL(string url)
		{
			OpenedUrls.Add(url);
			FrameDriver.Output("OpenURL: " + url);
		}
	}

	public static class PlayerPrefs
	{
		sealed class Store { public Dictionary<string, int> ints { get; set; } = new(); public Dictionary<string, string> strings { get; set; } = new(); }
		static Store store = new Store();
		static string folder;

		/// <summary>Host: the device folder; setting it reads back what was saved there.</summary>
		public static string Folder
		{
			get => folder;
			set
			{
				folder = value;
				store = new Store();
				if (folder != null && File.Exists(FilePath)) store = JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath));
			}
		}
		static string FilePath => Path.Combine(folder, "playerprefs.json");

		public static int GetInt(string key) => store.ints.TryGetValue(key, out var v) ? v : 0;
		public static string GetString(string key) => store.strings.TryGetValue(key, out var v) ? v : "";
		public static void SetInt(string key, int value) => store.ints[key] = value;
		public static void SetString(string key, string value) => store.strings[key] = value;
		public static void Save()
		{
			if (folder == null) return;
			Directory.CreateDirectory(folder);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(store));
		}

		/// <summary>Host/tests: every key with its value, sorted by key.</summary>
		public static SortedDictionary<string, object> Snapshot()
		{
			var all = new SortedDictionary<string, object>(StringComparer.Ordinal);
			foreach (var p in store.ints) all[p.Key] = p.Value;
			foreach (var p in store.strings) all[p.Key] = p.Value;
			return all;
		}

		internal static void Reset() { folder = null; store = new Store(); }
	}

	public static class Time
	{
		/// <summary>One frame of game time at timeScale 1.</summary>
		public const float FixedStep = 1f / 60;
		public static float timeScale { get; set; } = 1;
		public static float deltaTime => FixedStep * timeScale;
	}

	public static class Debug
	{
		public static void Log(object message) => FrameDriver.Output(message == null ? "Null" : message.ToString());
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	/// <summary>No network here: the request is done at once with no data.</summary>
	public sealed class WWW
	{
		public WWW(string url) { }
		public bool isDone => true;
		/// <summary>No image data: the texture becomes a small blank placeholder.</summary>
		public void LoadImageIntoTexture(Texture2D tex) { tex.width = 8; tex.height = 8; }
	}

	public sealed class AndroidJavaObject
	{
		/// <summary>Host setting: the device id the phone reports.</summary>
		public static string DeviceId { get; set; }
		readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		/// <summary>TelephonyManager.getDeviceId answers DeviceId; there is no other Java here.</summary>
		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			if (className == "android.telephony.TelephonyManager" && methodName == "getDeviceId" && typeof(ReturnType) == typeof(string))
				return (ReturnType)(object)DeviceId;
			throw new NotSupportedException("no Java class " + className + "." + methodName + " on this device");
		}
	}
}
