// The splash scene (build index 0) as the scene holds it: the main camera, the "loading_txt" hint the
// splash script hides and shows, the splash script with its txtcur_user text set as in the Inspector,
// and the ad-cooldown timer, which keeps itself across scenes (DontDestroyOnLoad) from here.
using UnityEngine;

public partial class Host
{
	[Scene("splash")]
	void BuildSplash()
	{
		SceneKit.NewCamera("Main Camera", 0, 0, -10, 5);
		SceneKit.Text("loading_txt", 0, -3, 0, "Loading...");
		var user = SceneKit.GuiText("txtcur_user", 0.5f, 0.9f, "");
		SceneKit.Obj("splash").AddComponent<splash>().txtcur_user = user;
		SceneKit.Obj("UnityAdTimeHandler").AddComponent<UnityAdTimeHandler>();
	}
}
