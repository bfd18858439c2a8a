// The objects every level scene holds in common, built by one builder for the layouts
// in LevelN.cs: the main camera with NewRay, MyTouchN, PinchZoom, BackClick, glo_cam and its audio; the
// HUD camera "Camera" with its icons and the hint word box; the panels and their buttons; the
// completion effects, the coin reward, the ad hook; and the board the layouts lay their pieces on.
// Public fields are set by name, as the Inspector does. World layout at the start (size 14): icons
// along y 13.2 (z -5), hint word box at y -13, panels parked at y 40 (z -7), coins fly at x 4, z -9.
using System;
using System.Globalization;
using UnityEngine;

public partial class Host
{
	Type levelJoin;	// ForJoinN of the level being built

	static void Set(Component c, string field, object value) => c.GetType().GetField(field).SetValue(c, value);

	static GameObject With(GameObject g, params Type[] parts)
	{
		foreach (var t in parts) g.AddComponent(t);
		return g;
	}

	static GameObject Box(string name, float x, float y, float z, float w, float h, float d, GameObject parent)
	{
		var g = SceneKit.Obj(name, x, y, z, parent);
		g.AddComponent<BoxCollider>().size = new Vector3(w, h, d);
		return g;
	}

	// A panel parked at y 40 with its background button (which stops taps reaching what is behind).
	static GameObject LevelPanel(string name, string background, params Type[] parts)
	{
		var p = MenuKit.Panel(name, -7);
		With(SceneKit.Button(background, 0, 0, 1, 14, 26, p), parts);
		return p;
	}

	// A panel button that clicks (button_click and its sound) and runs the given scripts.
	static GameObject PanelKey(string name, float y, GameObject panel, params Type[] parts)
	{
		var b = With(SceneKit.Button(name, 0, y, 0, 5, 2, panel), typeof(button_click), typeof(AudioSource));
		return With(b, parts);
	}

	/// <summary>The common objects of the level being loaded; returns the board for the pieces.</summary>
	GameObject LevelScene()
	{
		int n = Application.loadedLevel;
		var game = typeof(MyTouch1).Assembly;
		levelJoin = game.GetType("ForJoin" + n);
		var cam = SceneKit.NewCamera("Main Camera", 0, 0, -10, 14).gameObject;
		cam.AddComponent<NewRay>();
		var touch = cam.AddComponent(game.GetType("MyTouch" + n));
		var board = SceneKit.Obj("GameObject");
		var mid = SceneKit.Obj("mid");
		Set(touch, "mid", mid.transform);
		Set(touch, "connect", SceneKit.BlankClip("connect"));
		Set(touch, "success", SceneKit.BlankClip("success"));
		cam.AddComponent<PinchZoom>().g = board;
		With(cam, typeof(BackClick), typeof(glo_cam), typeof(AudioSource));

		Box("Plane", 0, 0, 0, 40, 40, 0.1f, board).AddComponent<Renderer>();
		Box("R", 9, 0, -1, 1, 40, 2, board);
		Box("L", -9, 0, -1, 1, 40, 2, board);
		Box("U", 0, 15.5f, -1, 20, 1, 2, board);
		Box("B", 0, -15.5f, -1, 20, 1, 2, board);

		var hud = SceneKit.NewCamera("Camera", 0, 0, -10, 14, false, 1).gameObject;
		With(SceneKit.Button("previous", -6.5f, 13.2f, 5, 1.2f, 1.2f, hud), typeof(global_pause));
		SceneKit.Button("hcoin", -3.5f, 13.2f, 5, 1.2f, 1.2f, hud);
		SceneKit.Text("coin_count", -2.2f, 13.2f, 5, "", hud).gameObject.AddComponent<disp_coin>();
		With(SceneKit.Button("hrajmudra", 3.5f, 13.2f, 5, 1.2f, 1.2f, hud), typeof(global_pause));
		With(SceneKit.Button("bulb", 6.5f, 13.2f, 5, 1.2f, 1.2f, hud), typeof(hintCode));
		SceneKit.Obj("hint_back", 0, -13, 5.5f, hud).AddComponent<SpriteRenderer>();
		SceneKit.Text("hint_show", 0, -13, 5, "", hud);
		With(Box("hint_close", 5.5f, -13, 5, 1.2f, 1.2f, 1, hud), typeof(SpriteRenderer), typeof(hintCode));

		var done = LevelPanel("LevelComplete", "panel1", typeof(global_pause));
		PanelKey("next", 3, done, typeof(global_pause));
		PanelKey("replay", 0, done, typeof(Reset));
		PanelKey("levels", -3, done, typeof(global_pause));
		var pause = LevelPanel("Pause", "panel", typeof(global_pause));
		PanelKey("play", 3, pause, typeof(global_pause), typeof(Continue)).GetComponent<Continue>().Pause_Panel = pause.transform;
		PanelKey("replay", 0, pause, typeof(Reset));
		PanelKey("levels", -3, pause, typeof(global_pause));
		var hint = LevelPanel("Hint", "hint_panel", typeof(hintCode));
		SceneKit.Text("Main_msg", 0, 4, 0, "Show a word for 25 coins?", hint);
		SceneKit.Text("2ndMain", 0, 4, 0, "Not enough coins.", hint);
		SceneKit.Text("yes1", -3, 0, -0.6f, "Yes", hint);
		SceneKit.Text("no1", 3, 0, -0.6f, "No", hint);
		SceneKit.Text("ok1", 0, -3, -0.6f, "Ok", hint);
		With(SceneKit.Button("yes", -3, 0, 0, 4, 2, hint), typeof(hintCode));
		With(SceneKit.Button("no", 3, 0, 0, 4, 2, hint), typeof(hintCode));
		With(SceneKit.Button("ok", 0, -3, 0, 4, 2, hint), typeof(hintCode));
		var coins = LevelPanel("Coins", "coin_panel", typeof(global_pause));
		With(SceneKit.Button("share_earn", 0, 3, 0, 8, 2, coins), typeof(AudioSource), typeof(share_earn));
		With(SceneKit.Button("ref_coin", 0, 0, 0, 8, 2, coins), typeof(AudioSource), typeof(ref_coin));
		PanelKey("coin_back", -4, coins, typeof(global_pause));
		var share = LevelPanel("ref", "ref_back", typeof(global_pause));
		SceneKit.Text("msg", 0, 4, 0, "", share);
		PanelKey("refcoin_back", -4, share, typeof(global_pause));
		var code = LevelPanel("ref_code", "refcode_back", typeof(global_pause));
		SceneKit.Text("coin_msg", 0, 4, 0, "", code);
		PanelKey("refcoin_bk", -4, code, typeof(global_pause));
		LevelPanel("loading", "loading_panel", typeof(global_pause));

		// The light's clip switches the projector on and off with "on" (the host stands in for it).
		var light = SceneKit.Obj("Blob Light Projector", 0, 0, -3);
		var lit = light.AddComponent<Renderer>();
		lit.enabled = false;
		light.AddComponent<Animator>().BoolChanged += (p, on) => { if (p == "on") lit.enabled = on; };
		int corner = 0;
		foreach (var e in new[] { "sha_end", "de_end", "ko_end", "bda_end" })
		{
			var g = SceneKit.Obj(e, corner % 2 == 0 ? -5 : 5, corner++ < 2 ? 9 : -9, -3);
			With(g, typeof(ParticleEmitter), typeof(Renderer));
		}

		// The coin prefab: kept under an inactive holder; each clone flies up to the barrier.
		var holder = SceneKit.Obj("coin_prefabs");
		holder.SetActive(false);
		var coin = SceneKit.Button("coin", 4, -6, -9, 1, 1, holder);
		coin.AddComponent<Rigidbody>().velocity = new Vector3(0, 15, 0);
		var demo = With(SceneKit.Obj("soldavik_demo"), typeof(AudioSource), typeof(soldavik_demo));
		demo.GetComponent<soldavik_demo>().coins = coin;
		With(Box("coin_barrier", 4, 15, -9, 4, 1, 4, null), typeof(soldavik_col));
		SceneKit.Obj("onhit").AddComponent<onhit>();
		return board;
	}

	/// <summary>A piece: a root (Rigidbody) at (x, y, -1) on the board and its tiles as "name dx dy ..."
	/// triples; "name#Tag" is a fill (hidden, no collider) that a join shows.</summary>
	void Piece(GameObject board, string name, float x, float y, string tiles)
	{
		var root = SceneKit.Obj(name, x, y, -1, board);
		root.AddComponent<Rigidbody>();
		var w = tiles.Split(' ');
		for (int i = 0; i < w.Length; i += 3)
		{
			var nt = w[i].Split('#');
			var t = SceneKit.Obj(nt[0], float.Parse(w[i + 1], CultureInfo.InvariantCulture), float.Parse(w[i + 2], CultureInfo.InvariantCulture), 0, root);
			t.AddComponent<Renderer>().enabled = nt.Length == 1;
			if (nt.Length > 1) t.tag = nt[1];
			else With(t, typeof(BoxCollider), levelJoin);
		}
	}
}
