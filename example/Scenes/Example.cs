// Soomla's store example scene (not in the build list; played with --scene Example): the main camera
// and "Example", which opens the store window at its start.
using Soomla.Store.Example;
using UnityEngine;

public partial class Host
{
	[Scene("Example")]
	void BuildExample()
	{
		SceneKit.NewCamera("Main Camera", 0, 0, -10, 5);
		SceneKit.Obj("Example").AddComponent<Example>();
	}
}
