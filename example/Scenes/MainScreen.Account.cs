// The main screen's account parts (added at the end of the MainScreen builder): parseLogin1 with its
// three texts (under the top bar); in the coin panel ("Coins") the Facebook button (MyInteractiveConsole), the referral
// button (ReferralCode1, hidden once a code was used), share & earn and the "not_available" notice;
// in the referral-code panel ("ref_code") the EditText keypad ("0".."9", "b") writing "code_char",
// ref_ok and cancel (ReferralCode1) and "referral_not_available"; in the share panel ("ref") the
// "msg" text. Panel children sit in front of their panel (local z -1). Also AddReferralPrompt, which
// the MainScreen and Packs builders call: the first-launch prompt ("first_ref_code"), its button that
// opens the referral-code panel (ref_coin) and what ref_coin finds ("Coins", "ref_code", "coin_msg").
using UnityEngine;

public partial class Host
{
	partial void AddAccountParts()
	{
		var login = SceneKit.Obj("parseLogin").AddComponent<parseLogin1>();
		login.txtIMEI = SceneKit.GuiText("txtIMEI", 0.02f, 0.9f, "");
		login.txtReferralCode = SceneKit.GuiText("txtReferralCode", 0.02f, 0.88f, "");
		login.txtFB = SceneKit.GuiText("txtFB", 0.02f, 0.86f, "");

		GameObject coins = GameObject.Find("Coins"), codePanel = GameObject.Find("ref_code");
		AccountButton("facebook", 0, 4, 6, "Facebook +50", coins).AddComponent<MyInteractiveConsole>();
		AccountButton("referral", 0, 1, 6, "Referral code", coins).AddComponent<ReferralCode1>();
		AccountButton("share", 0, -2, 6, "Share & Earn", coins).AddComponent<share_earn>();
		SceneKit.Text("not_available", 0, -5, -1, "No internet connection", coins);

		SceneKit.Text("referral_not_available", 0, 8.5f, -1, "Referral code not available", codePanel);
		var code = SceneKit.Text("code_char", 0, 7, -1, "", codePanel);
		for (int k = 0; k < 11; k++)
		{
			string key = k < 9 ? (k + 1).ToString() : k == 9 ? "b" : "0";
			AccountButton(key, -3 + k % 3 * 3, 4 - k / 3 * 2.5f, 2, key, codePanel).AddComponent<EditText>().textToEdit = code;
		}
		AccountButton("ref_ok", -2.5f, -7, 4, "OK", codePanel).AddComponent<ReferralCode1>();
		AccountButton("cancel", 2.5f, -7, 4, "Cancel", codePanel).AddComponent<ReferralCode1>();

		SceneKit.Text("msg", 0, 4, -1, "", GameObject.Find("ref"));
	}

	// The first-launch referral prompt and what its scripts find, as MainScreen and Packs hold them
	// (MainBack opens the prompt in either): the coin panel "Coins", the referral-code panel
	// "ref_code" with "coin_msg", and the prompt "first_ref_code" (z -2) with its backdrop
	// "first_ref_back" (a collider across y -3.5..1.5), "first_ref_msg" and "Enter code" "ref_yes"
	// (ref_coin: swaps Coins for ref_code). Returns the backdrop.
	static GameObject AddReferralPrompt()
	{
		MenuKit.Panel("Coins", -4);
		var codePanel = MenuKit.Panel("ref_code", -6.5f);
		var first = MenuKit.Panel("first_ref_code", -2);
		var back = SceneKit.Button("first_ref_back", 0, -1, 0, 14, 5, first);
		SceneKit.Text("first_ref_msg", 0, 0.5f, -1, "Got a friend's referral code?\nEnter it and get 100 coins.", first);
		SceneKit.Text("coin_msg", 0, 10, -1, "", codePanel);
		AccountButton("ref_yes", 0, -2, 5, "Enter code", first).AddComponent<ref_coin>();
		return back;
	}

	// A labelled button (w x 1.5, or 2 x 2 for a key) with a sound, in front of its panel.
	static GameObject AccountButton(string name, float x, float y, float w, string label, GameObject panel) =>
		MenuKit.Labelled(name, x, y, -1, w, w == 2 ? 2 : 1.5f, label, panel);
}
