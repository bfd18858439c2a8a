// Helpers for the host's scene builders: objects with the parts the scripts read, the stand-in for
// the panels' slide animations, and blank placeholder art and sound.
using UnityEngine;

public static class SceneKit
{
	/// <summary>A new object at (x, y, z) relative to its parent (world position when parent is null).</summary>
	public static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>A pressable object: Renderer and a BoxCollider of w x h x 1.</summary>
	public static GameObject Button(string name, float x, float y, float z, float w, float h, GameObject parent = null)
	{
		var g = Obj(name, x, y, z, parent);
		g.AddComponent<Renderer>();
		g.AddComponent<BoxCollider>().size = new Vector3(w, h, 1);
		return g;
	}

	/// <summary>3D text: TextMesh and Renderer.</summary>
	public static TextMesh Text(string name, float x, float y, float z, string text, GameObject parent = null)
	{
		var g = Obj(name, x, y, z, parent);
		g.AddComponent<Renderer>();
		var t = g.AddComponent<TextMesh>();
		t.text = text;
		return t;
	}

	/// <summary>Screen text; x and y are viewport fractions (0..1), as a GUIText's position is.</summary>
	public static GUIText GuiText(string name, float x, float y, string text, GameObject parent = null)
	{
		var t = Obj(name, x, y, 0, parent).AddComponent<GUIText>();
		t.text = text;
		return t;
	}

	/// <summary>An orthographic camera of the given half height; main = tagged "MainCamera".</summary>
	public static Camera NewCamera(string name, float x, float y, float z, float size, bool main = true, float depth = 0)
	{
		var g = Obj(name, x, y, z);
		if (main) g.tag = "MainCamera";
		var c = g.AddComponent<Camera>();
		c.orthographicSize = size;
		c.depth = depth;
		return c;
	}

	/// <summary>Stands in for a panel's slide clips: its Animator's "on" moves it to y 0, off back to y 40, at once.</summary>
	public static Animator Panel(GameObject panel)
	{
		var a = panel.GetComponent<Animator>() ?? panel.AddComponent<Animator>();
		a.BoolChanged += (name, on) =>
		{
			if (name != "on") return;
			var p = panel.transform.position;
			panel.transform.position = new Vector3(p.x, on ? 0 : 40, p.z);
		};
		return a;
	}

	public static AudioClip BlankClip(string name) => new AudioClip { name = name };
	public static Sprite BlankSprite(string name) => new Sprite { name = name };
}
