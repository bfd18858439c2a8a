// Flurry's sample scene (not in the build list; played with --scene Sample): the main camera and
// "Sample", whose GUI buttons log Flurry events.
using UnityEngine;

public partial class Host
{
	[Scene("Sample")]
	void BuildSample()
	{
		SceneKit.NewCamera("Main Camera", 0, 0, -10, 5);
		SceneKit.Obj("Sample").AddComponent<Sample>();
	}
}
