// Stand-in for UnityEngine's visible and audible parts: nothing is drawn or played; each keeps the
// state the scripts set (Renderer.enabled, material, sprite, texts, Animator bools)
// for the host's `show` and the tests. Also the immediate-mode GUI (Button, TextField).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		Material _material;
		/// <summary>This renderer's own material.</summary>
		public Material material { get => _material ??= new Material(); set => _material = value; }
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
	}

	public sealed class Material : Object
	{
		public Texture mainTexture { get; set; }
	}

	public class Texture : Object
	{
		public int width { get; internal set; }
		public int height { get; internal set; }
	}

	public enum TextureFormat { DXT1 = 10 }

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
	}

	/// <summary>Host: blank placeholder art is made with new Sprite { name = ... }.</summary>
	public sealed class Sprite : Object { }

	public sealed class AudioClip : Object { }

	public sealed class TextMesh : Component
	{
		public string text { get; set; } = "";
	}

	public sealed class GUIText : Behaviour
	{
		public string text { get; set; } = "";
	}

	public sealed class ParticleEmitter : Component
	{
		public bool enabled { get; set; } = true;
	}

	public sealed class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		/// <summary>Host: raised when a bool parameter changes value (name, new value).</summary>
		[field: NonSerialized] public event Action<string, bool> BoolChanged;
		public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
		public void SetBool(string name, bool value)
		{
			bool old = GetBool(name);
			bools[name] = value;
			if (old != value) BoolChanged?.Invoke(name, value);
		}
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1;
		/// <summary>Nothing is played here (no audio device; the clips are blank placeholders).</summary>
		public void Play() { }
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1;
	}

	public sealed class GUIStyle
	{
		public int fontSize { get; set; }
		public GUIStyle() { }
		public GUIStyle(GUIStyle other) { fontSize = other.fontSize; }
	}

	public sealed class GUISkin
	{
		public GUIStyle textField { get; } = new GUIStyle();
	}

	/// <summary>Called from OnGUI; GUI rects are in pixels, y down from the top of the screen.</summary>
	public static class GUI
	{
		public static GUISkin skin { get; private set; } = new GUISkin();
		static Rect? focus;
		static bool clickTaken;

		// This frame's click (mouse pressed this frame) inside r.
		static bool Clicked(Rect r) =>
			Input.GetMouseButtonDown(0) && r.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));

		public static bool Button(Rect position, string text) => Clicked(position);

		/// <summary>A click in the rect focuses it; while focused, this frame's typed characters are added ('\b' deletes).</summary>
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
		{
			text ??= "";
			if (Clicked(position)) { focus = position; clickTaken = true; }
			if (focus.Equals(position))
				foreach (var ch in Input.inputString)
				{
					if (ch == '\b') { if (text.Length > 0) text = text.Substring(0, text.Length - 1); }
					else if (ch >= ' ' && text.Length < maxLength) text += ch;
				}
			return text;
		}

		// After the OnGUI calls of a frame: a click outside every text field drops the focus.
		internal static void EndFrame()
		{
			if (Input.GetMouseButtonDown(0) && !clickTaken) focus = null;
			clickTaken = false;
		}

		internal static void Reset() { focus = null; clickTaken = false; skin = new GUISkin(); }
	}
}
