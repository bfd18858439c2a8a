// The older level map, Menu_Scene, as the scene holds it: MyMenuScript with its 200 level markers
// picc1..picc200 (objects "pic1".."pic200", since ProfilePic reads the level from the name after
// its first three letters), hidden until a chosen friend has reached the level; the friends box
// (bg, the "PicScene" holder for the cubes and ok) that a marker opens; PicMsg's message; the
// older account script parseLogin with its texts; and the older ReferralCode button, whose code
// field and OK/Cancel buttons are drawn by OnGUI.
using UnityEngine;

public partial class Host
{
	[Scene("Menu_Scene")]
	void BuildMenuScene()
	{
		SceneKit.NewCamera("Main Camera", 0, 0, -10, 14);
		var map = SceneKit.Obj("menu").AddComponent<MyMenuScript>();
		var bg = SceneKit.Button("pic_bg", 0, 0, -0.5f, 16, 28);
		var box = SceneKit.Obj("pic_box");
		SceneKit.Obj("PicScene", 0, 0, 0, box);
		var okButton = SceneKit.Button("ok", 0, -6, -3, 3, 1.5f, box);
		okButton.AddComponent<TextMesh>().text = "OK";
		var close = okButton.AddComponent<ok>();
		close.bg = bg;
		close.box = box;
		// Markers in rows of ten, level 1 at the top left.
		for (int n = 1; n <= 200; n++)
		{
			var marker = SceneKit.Button("pic" + n, -6.3f + (n - 1) % 10 * 1.4f, 11 - (n - 1) / 10 * 1.2f, 0, 1, 1);
			var pic = marker.AddComponent<ProfilePic>();
			pic.bg = bg;
			pic.box = box;
			typeof(MyMenuScript).GetField("picc" + n).SetValue(map, marker);
			marker.SetActive(false);
		}
		bg.SetActive(false);
		box.SetActive(false);
		SceneKit.Obj("PicMsg").AddComponent<PicMsg>().msg = SceneKit.Text("pic_msg", 0, 4, -3, "Loading pictures...").gameObject;

		var login = SceneKit.Obj("parseLogin").AddComponent<parseLogin>();
		login.txtIMEI = SceneKit.GuiText("txtIMEI", 0.02f, 0.98f, "");
		login.txtReferralCode = SceneKit.GuiText("txtReferralCode", 0.02f, 0.96f, "");
		login.txtFB = SceneKit.GuiText("txtFB", 0.02f, 0.94f, "");
		var referral = SceneKit.Button("referral_code", 0, -13, 0, 6, 1.5f);
		referral.AddComponent<TextMesh>().text = "Referral code";
		referral.AddComponent<ReferralCode>();
	}
}
