// The older pack list (Pack_Scene, reached by Myplay) as the scene holds it: camera "Main Camera"
// (0,0,-10), size 14; the pack buttons "Pack1".."Pack7" (x 0, y 9 down to -9, 3 apart), each with
// MyPackClick (-> Menu_Scene).
using UnityEngine;

public partial class Host
{
	[Scene("Pack_Scene")]
	void BuildPackScene()
	{
		SceneKit.NewCamera("Main Camera", 0, 0, -10, 14);
		for (int k = 1; k <= 7; k++)
			MenuKit.Labelled("Pack" + k, 0, 12 - 3 * k, 0, 8, 2.5f, "Pack " + k).AddComponent<MyPackClick>();
	}
}
