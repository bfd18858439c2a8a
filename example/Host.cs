// The host: plays Unity's part for the game's scripts. It holds the build list, builds each scene
// being loaded through the scene builders ([Scene("name")] methods of this partial class, one file
// per scene in Scenes/), runs frames and plays a phone: a finger is touch 0 and also the mouse.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>The host's settings (the command-line options).</summary>
public class HostOptions
{
	public int Width = 720, Height = 1280;
	public string DeviceId = "000000000000000";
	/// <summary>Where the phone keeps PlayerPrefs and the backend session; null = memory only.</summary>
	public string DeviceFolder;
	/// <summary>The backend's data file, shared by every device run against it; null = memory only.</summary>
	public string ServerFile;
	/// <summary>The Facebook account FB.Login signs in; null = the user cancels.</summary>
	public string FacebookUserId;
	public string[] FacebookFriends = new string[0];
	public bool Offline;
	/// <summary>The scene played at the start, as the editor plays the open scene; null = build index 0.</summary>
	public string Scene;
}

/// <summary>Marks a Host method (no parameters) that builds the named scene.</summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public sealed class SceneAttribute : Attribute
{
	public readonly string Name;
	public SceneAttribute(string name) { Name = name; }
}

public partial class Host
{
	/// <summary>0 "splash", 1..200 "Level 1".."Level 200", then the menus.</summary>
	public static readonly string[] BuildList = new[] { "splash" }
		.Concat(Enumerable.Range(1, 200).Select(i => "Level " + i))
		.Concat(new[] { "MainScreen", "Packs", "InfoPage", "Pack_Scene", "Menu_Scene" }).ToArray();

	/// <summary>Scene builders by scene name: every [Scene] method of Host; more may be added.</summary>
	public static readonly Dictionary<string, Action<Host>> Scenes = typeof(Host)
		.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
		.SelectMany(m => m.GetCustomAttributes<SceneAttribute>().Select(a => (a.Name, m)))
		.ToDictionary(p => p.Name, p => (Action<Host>)p.m.CreateDelegate(typeof(Action<Host>)));

	public readonly HostOptions Options;
	bool ended;

	public Host(HostOptions options = null) { Options = options ?? new HostOptions(); }

	/// <summary>False once the game called Application.Quit or the host was quit.</summary>
	public bool Running => !ended && !FrameDriver.QuitRequested;

	/// <summary>A fresh engine with the options applied, the splash scene (or Options.Scene) loaded and one frame run.</summary>
	public void Start()
	{
		FrameDriver.Reset();
		FrameDriver.BuildList = BuildList;
		FrameDriver.SceneBuilder = (index, name) => Build(name);
		Screen.width = Options.Width;
		Screen.height = Options.Height;
		AndroidJavaObject.DeviceId = Options.DeviceId;
		PlayerPrefs.Folder = Options.DeviceFolder;
		if (Options.Offline) Application.internetReachability = NetworkReachability.NotReachable;
		ConfigureServices();
		ended = false;
		FrameDriver.LoadLevelNow(Options.Scene ?? BuildList[0]);
		Frames(1);
	}

	/// <summary>Implemented beside the service stand-ins: hands them the options.</summary>
	partial void ConfigureServices();

	void Build(string name)
	{
		if (Scenes.TryGetValue(name, out var build)) build(this);
		else
		{
			FrameDriver.Output("no layout for " + name);
			SceneKit.NewCamera("Main Camera", 0, 0, -10, 14);
		}
	}

	public void Frames(int n)
	{
		for (int i = 0; i < n && Running; i++) FrameDriver.Step();
	}

	// One frame with these touches; the mouse follows touch 0.
	void Frame(bool down, bool held, bool up, params Touch[] touches)
	{
		Input.SetTouches(touches);
		Input.SetMouse(touches[0].position, down, held, up);
		Frames(1);
	}

	static Touch T(int finger, Vector2 at, Vector2 delta, TouchPhase phase) => new Touch(finger, at, delta, phase);

	/// <summary>Finger down and up at (x, y) (screen pixels, origin bottom left), then an idle frame.</summary>
	public void Tap(float x, float y)
	{
		var p = new Vector2(x, y);
		Frame(true, true, false, T(0, p, default, TouchPhase.Began));
		Frame(false, false, true, T(0, p, default, TouchPhase.Ended));
		Frames(1);
	}

	/// <summary>Finger down at the start, moved to the end over steps frames, lifted, then an idle frame.</summary>
	public void Drag(float x1, float y1, float x2, float y2, int steps = 10)
	{
		var from = new Vector2(x1, y1);
		Frame(true, true, false, T(0, from, default, TouchPhase.Began));
		var last = from;
		for (int i = 1; i <= steps; i++)
		{
			var p = new Vector2(x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps);
			Frame(false, true, false, T(0, p, p - last, TouchPhase.Moved));
			last = p;
		}
		Frame(false, false, true, T(0, last, default, TouchPhase.Ended));
		Frames(1);
	}

	/// <summary>Two fingers about the screen centre moving apart (open) or together for 6 frames.</summary>
	public void Pinch(bool open)
	{
		float cx = Screen.width / 2f, cy = Screen.height / 2f, half = open ? 60 : 180, step = open ? 10 : -10;
		Vector2 A(float h) => new Vector2(cx - h, cy);
		Vector2 B(float h) => new Vector2(cx + h, cy);
		Frame(true, true, false, T(0, A(half), default, TouchPhase.Began), T(1, B(half), default, TouchPhase.Began));
		for (int i = 0; i < 6; i++)
		{
			half += step;
			Frame(false, true, false, T(0, A(half), new Vector2(-step, 0), TouchPhase.Moved), T(1, B(half), new Vector2(step, 0), TouchPhase.Moved));
		}
		Frame(false, false, true, T(0, A(half), default, TouchPhase.Ended), T(1, B(half), default, TouchPhase.Ended));
		Frames(1);
	}

	/// <summary>A key pressed for one frame (Escape = the phone's back key), then an idle frame.</summary>
	public void Key(KeyCode key)
	{
		Input.SetKeyDown(key);
		Frames(2);
	}

	/// <summary>Text typed in one frame ('\b' deletes), then an idle frame.</summary>
	public void Type(string text)
	{
		Input.SetTyped(text);
		Frames(2);
	}

	static string F(float v) => v.ToString("0.##", CultureInfo.InvariantCulture);

	/// <summary>The scene, then each active object with a visible renderer or GUI text whose position is on the
	/// screen (parked panels are not): name, world position, screen position, text, sprite.</summary>
	public string Show()
	{
		var sb = new StringBuilder();
		sb.AppendLine("scene " + Application.loadedLevel + " \"" + Application.loadedLevelName + "\", frame " + FrameDriver.FrameCount);
		var cam = Camera.main;
		foreach (var g in FrameDriver.Objects)
		{
			if (!g.activeInHierarchy) continue;
			var r = g.GetComponent<Renderer>();
			var gui = g.GetComponent<GUIText>();
			if (!(r != null && r.enabled) && !(gui != null && gui.enabled)) continue;
			var p = g.transform.position;
			var s = gui != null ? new Vector3(p.x * Screen.width, p.y * Screen.height, 0) : cam != null ? cam.WorldToScreenPoint(p) : (Vector3?)null;
			if (s is Vector3 v && (v.x < 0 || v.x > Screen.width || v.y < 0 || v.y > Screen.height)) continue;
			sb.Append("  " + g.name + " at (" + F(p.x) + ", " + F(p.y) + ", " + F(p.z) + ")");
			if (s is Vector3 q) sb.Append(" screen (" + F(q.x) + ", " + F(q.y) + ")");
			var text = g.GetComponent<TextMesh>()?.text ?? gui?.text;
			if (text != null) sb.Append(" \"" + text + "\"");
			if (r is SpriteRenderer sr && sr.sprite != null) sb.Append(" sprite " + sr.sprite.name);
			sb.AppendLine();
		}
		return sb.ToString();
	}

	/// <summary>Every PlayerPrefs key with its value, one a line.</summary>
	public string Prefs()
	{
		var sb = new StringBuilder();
		foreach (var p in PlayerPrefs.Snapshot()) sb.AppendLine(p.Key + " = " + (p.Value is string s ? "\"" + s + "\"" : p.Value));
		return sb.ToString();
	}

	/// <summary>The app is closed: Unity writes PlayerPrefs on the way out; no more frames run.</summary>
	public void Quit()
	{
		if (ended) return;
		PlayerPrefs.Save();
		ended = true;
	}
}
