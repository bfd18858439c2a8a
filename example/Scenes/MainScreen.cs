// The main screen (MainScreen) as the scene holds it. World units, camera "Main Camera" at (0,0,-10),
// orthographic size 14 (MainBack keeps it so): the view is 28 high, 15.75 wide on 720x1280. Side
// objects are placed for the 10:16 layout ResolutionFixer_Android fits to the screen (x * 0.9 on
// 9:16). Top: coin icon "rajmudra" (-6.5,12.5) and "disp_coin"; sound button "SoundOn" (6.5,12.5).
// The menu group "menu" (rajmudra_main's `other`, hidden while a coin/referral panel is open): title
// "main_animation" (0,8), "play" (0,3.5) -> Packs, "info" (0,-5.5) -> InfoPage, "Myplay" (0,-8.5) ->
// Pack_Scene, the rate prompt "rate_msg" (ok_click (-2.5,-12.6), cancel_click (2.5,-12.6)); its
// notice "no_internet". Panels parked at y 40 (SceneKit.Panel moves them to y 0 when "on"), each with
// a backdrop collider that takes the taps behind it: "first_ref_code" (a prompt band across y
// -3.5..1.5, between play and info; nothing in the scripts closes it), "Coins", "ref", "ref_code",
// "loading" (spinner). The prompt, "Coins" and "ref_code" come from AddReferralPrompt
// (MainScreen.Account.cs), which Packs calls too; only here does the prompt's backdrop
// "first_ref_back" get global_pause. The account parts are added last (MainScreen.Account.cs).
using UnityEngine;

public partial class Host
{
	[Scene("MainScreen")]
	void BuildMainScreen()
	{
		var cam = SceneKit.NewCamera("Main Camera", 0, 0, -10, 14);
		cam.gameObject.AddComponent<MainBack>();
		var ios = cam.gameObject.AddComponent<IosResolution>();

		var menu = SceneKit.Obj("menu");
		var title = SceneKit.Text("main_animation", 0, 8, 0, "Title", menu).gameObject;
		title.AddComponent<main_animation>().box_move = title.AddComponent<Animator>();
		var play = MenuKit.Click("play", 0, 3.5f, 0, 7, 2.5f, "Play", menu);
		play.AddComponent<global_levels>();
		MenuKit.Click("info", 0, -5.5f, 0, 7, 2.5f, "Help", menu).AddComponent<global_levels>();
		MenuKit.Labelled("Myplay", 0, -8.5f, 0, 7, 2.5f, "Pack list", menu).AddComponent<Myplay>();
		ios.Width = 720;
		ios.Height = 1280;
		ios.PlayButton = play;
		ios.Player1 = title;

		// Panels and their backdrops (rajmudra_main or global_pause by name), back buttons at local z -1.
		// The shared referral prompt with "Coins" and "ref_code"; global_pause on its backdrop only here.
		AddReferralPrompt().AddComponent<global_pause>();
		GameObject coins = GameObject.Find("Coins"), refCode = GameObject.Find("ref_code");
		var refPanel = MenuKit.Panel("ref", -6);
		var loading = MenuKit.Panel("loading", -8);
		SceneKit.Text("coins_title", 0, 8, -1, "Coins", coins);
		SceneKit.Text("loading_text", 0, -2.5f, -1, "Please wait...", loading);
		var loader = SceneKit.Obj("loader", 0, 0, -1, loading);
		loader.AddComponent<Renderer>();
		loader.AddComponent<loader_rotation>();
		var coin = MenuKit.Click("rajmudra", -6.5f, 12.5f, 0, 2, 2, null);
		var raj = new[] {
			coin,
			SceneKit.Button("coin_panel", 0, 0, 0, 16, 28, coins),
			MenuKit.Click("coin_back", -6, 12, -1, 2, 2, "<", coins),
			SceneKit.Button("ref_back", 0, 0, 0, 16, 28, refPanel),
			MenuKit.Click("refcoin_back", -6, 12, -1, 2, 2, "<", refPanel),
			SceneKit.Button("refcode_back", 0, 0, 0, 16, 28, refCode),
			MenuKit.Click("refcoin_bk", -6, 12, -1, 2, 2, "<", refCode),
			SceneKit.Button("loading_panel", 0, 0, 0, 16, 28, loading) };
		foreach (var g in raj) g.AddComponent<rajmudra_main>().other = menu;

		var count = SceneKit.Text("disp_coin", -4.6f, 12.5f, 0, "000");
		count.gameObject.AddComponent<disp_coin>();
		var sound = MenuKit.Sprite("SoundOn", 6.5f, 12.5f, 0, 2, 2, null);
		var so = sound.AddComponent<SoundOn>();
		so.Mute = SceneKit.BlankSprite("sound_mute");
		so.UnMute = SceneKit.BlankSprite("sound_unmute");
		so.on = SceneKit.Obj("on", 0, 0, -0.1f, sound).AddComponent<Renderer>().transform;
		so.off = SceneKit.Obj("off", 0, 0, -0.1f, sound).AddComponent<Renderer>().transform;
		foreach (var g in new[] { coin, count.gameObject, sound }) g.AddComponent<ResolutionFixer_Android>();

		var rate = SceneKit.Obj("rate_msg", 0, -12, -1, menu);
		SceneKit.Text("rate_text", 0, 1, 0, "Enjoying the game? Rate us!", rate);
		var notice = SceneKit.Text("no_internet", 0, -9.9f, -2, "No internet connection").gameObject;
		foreach (var (name, x, label) in new[] { ("ok_click", -2.5f, "Rate"), ("cancel_click", 2.5f, "Later") })
		{
			var r = MenuKit.Labelled(name, x, -0.6f, 0, 4, 1.6f, label, rate).AddComponent<rate_ok_can>();
			r.rate_msg = rate;
			r.no_internet_msg = notice;
		}

		AddAccountParts();
	}

	/// <summary>The account parts of the main screen (MainScreen.Account.cs).</summary>
	partial void AddAccountParts();
}

/// <summary>Helpers for the menu scenes' builders.</summary>
static class MenuKit
{
	/// <summary>A button (Renderer, w x h collider) with a TextMesh label (none if null) and a click sound.</summary>
	public static GameObject Labelled(string name, float x, float y, float z, float w, float h, string label, GameObject parent = null)
	{
		var g = SceneKit.Button(name, x, y, z, w, h, parent);
		if (label != null) g.AddComponent<TextMesh>().text = label;
		g.AddComponent<AudioSource>().clip = SceneKit.BlankClip("click");
		return g;
	}

	/// <summary>A labelled button that hides while pressed and plays its sound (button_click).</summary>
	public static GameObject Click(string name, float x, float y, float z, float w, float h, string label, GameObject parent = null)
	{
		var g = Labelled(name, x, y, z, w, h, label, parent);
		g.AddComponent<button_click>();
		return g;
	}

	/// <summary>A sprite button: SpriteRenderer, w x h collider, click sound.</summary>
	public static GameObject Sprite(string name, float x, float y, float z, float w, float h, GameObject parent)
	{
		var g = SceneKit.Obj(name, x, y, z, parent);
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<BoxCollider>().size = new Vector3(w, h, 1);
		g.AddComponent<AudioSource>().clip = SceneKit.BlankClip("click");
		return g;
	}

	/// <summary>A sliding panel parked off screen at y 40 (SceneKit.Panel).</summary>
	public static GameObject Panel(string name, float z)
	{
		var p = SceneKit.Obj(name, 0, 40, z);
		SceneKit.Panel(p);
		return p;
	}
}
