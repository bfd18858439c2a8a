// The level select (Packs) as the scene holds it. Camera "Main Camera" (0,0,-10), size 14, with
// MainBack (its back key returns to MainScreen here). Top bar (z -2, in front of the list): coin icon
// "rajmudra" (-5.5,12.5) with "disp_coin", sound button "SoundOn1" (5.5,12.5). The list "moving_empty"
// (scrolllevels, a Rigidbody it moves by velocity; level_select puts it at y 116..-105 by "Latest"):
// level buttons "1".."200" bottom-up, 4 a row, 5 apart (level n at local x -5.25 + 3.5*((n-1)%4),
// y -128 + 5*((n-1)/4)), each with level_select, button_click and its label "Nd"; the pack badges
// "pack_open2".."pack_open7" on levels 31, 61, ... 181. The purchase panel "Unlock" (pack on its
// backdrop "panel" and on "yes" (-3,-2), "no" (3,-2), "ok" (0,-2); texts "Main_msg", "2ndMain",
// "yes1", "no1", "ok1"), parked at y 40. Last, the main screen's first-launch referral prompt
// "first_ref_code" with "Coins", "ref_code" and "coin_msg" (AddReferralPrompt, MainScreen.Account.cs),
// which MainBack opens here too; its backdrop has no global_pause (it would look up level panels).
using UnityEngine;

public partial class Host
{
	[Scene("Packs")]
	void BuildPacks()
	{
		SceneKit.NewCamera("Main Camera", 0, 0, -10, 14).gameObject.AddComponent<MainBack>();

		SceneKit.Button("rajmudra", -5.5f, 12.5f, -2, 2, 2);
		SceneKit.Text("disp_coin", -3.6f, 12.5f, -2, "000").gameObject.AddComponent<disp_coin>();
		var sound = MenuKit.Sprite("SoundOn1", 5.5f, 12.5f, -2, 2, 2, null).AddComponent<SoundOn1>();
		sound.Mute = SceneKit.BlankSprite("sound_mute");
		sound.UnMute = SceneKit.BlankSprite("sound_unmute");

		var list = SceneKit.Obj("moving_empty", 0, 116, 0);
		list.AddComponent<Rigidbody>();
		list.AddComponent<scrolllevels>();
		for (int n = 1; n <= 200; n++)
		{
			float x = -5.25f + 3.5f * ((n - 1) % 4), y = -128 + 5 * ((n - 1) / 4);
			var b = MenuKit.Click(n.ToString(), x, y, 0, 3, 3, null, list);
			b.AddComponent<level_select>();
			SceneKit.Text(n + "d", 0, 0, -0.1f, "", b);
			if (n % 30 == 1 && n > 1)
				SceneKit.Text("pack_open" + (n / 30 + 1), x, y + 1.2f, -0.2f, "open", list).GetComponent<Renderer>().enabled = false;
		}

		var unlock = MenuKit.Panel("Unlock", -3);
		SceneKit.Button("panel", 0, 0, 0, 16, 28, unlock).AddComponent<pack>();
		SceneKit.Text("Main_msg", 0, 3, -1, "Unlock this pack for 150 coins?", unlock);
		SceneKit.Text("2ndMain", 0, 3, -1, "Not enough coins: a pack costs 150.", unlock);
		foreach (var (name, x) in new[] { ("yes", -3f), ("no", 3f), ("ok", 0f) })
		{
			MenuKit.Click(name, x, -2, -1, 3.5f, 2, null, unlock).AddComponent<pack>();
			SceneKit.Text(name + "1", x, -2, -1.1f, name == "ok" ? "Ok" : name == "yes" ? "Yes" : "No", unlock);
		}
		foreach (var name in new[] { "2ndMain", "ok", "ok1" }) GameObject.Find(name).GetComponent<Renderer>().enabled = false;
		GameObject.Find("ok").GetComponent<Collider>().enabled = false;

		// The main screen's referral prompt, which MainBack opens here too (no global_pause).
		AddReferralPrompt();
	}
}
