// The help pages (InfoPage) as the scene holds it: camera "Main Camera" (0,0,-10), size 14; the page
// "page" (0,1.5) and the progress dots "progress" (0,-9.5) (SpriteRenderers; infobutton gives them
// the sprites "info_page1".."4" and "info_progress1".."4"); the arrows "previous" (-5,-12.5) and
// "next" (5,-12.5) with infobutton (sprites assigned as in the Inspector); "i_info" (page index).
using UnityEngine;

public partial class Host
{
	[Scene("InfoPage")]
	void BuildInfoPage()
	{
		SceneKit.NewCamera("Main Camera", 0, 0, -10, 14);
		SceneKit.Obj("i_info").AddComponent<i_info>();
		var page = SceneKit.Obj("page", 0, 1.5f, 1);
		page.AddComponent<SpriteRenderer>();
		var progress = SceneKit.Obj("progress", 0, -9.5f, 0);
		progress.AddComponent<SpriteRenderer>();
		foreach (var (name, x) in new[] { ("previous", -5f), ("next", 5f) })
		{
			var b = MenuKit.Sprite(name, x, -12.5f, 0, 3, 2, null).AddComponent<infobutton>();
			b.GetComponent<SpriteRenderer>().sprite = SceneKit.BlankSprite("arrow_" + name);
			b.page = page;
			b.progress = progress;
			b.l1 = SceneKit.BlankSprite("info_page1"); b.l2 = SceneKit.BlankSprite("info_page2");
			b.l3 = SceneKit.BlankSprite("info_page3"); b.l4 = SceneKit.BlankSprite("info_page4");
			b.p1 = SceneKit.BlankSprite("info_progress1"); b.p2 = SceneKit.BlankSprite("info_progress2");
			b.p3 = SceneKit.BlankSprite("info_progress3"); b.p4 = SceneKit.BlankSprite("info_progress4");
		}
	}
}
