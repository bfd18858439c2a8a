// Stand-in for Soomla's store example window (the store and billing are not rebuilt): OpenWindow
// opens the window and says so; it has no purchase API, so nothing is ever bought.
// Host-facing: ExampleWindow.IsOpen, ExampleWindow.OpenCount, ExampleWindow.Reset().
using UnityEngine;

namespace Soomla.Store.Example
{
	public static class ExampleWindow
	{
		public static bool IsOpen { get; private set; }
		public static int OpenCount { get; private set; }

		public static void OpenWindow()
		{
			IsOpen = true;
			OpenCount++;
			Debug.Log("Store window opened (stand-in: nothing can be bought)");
		}

		public static void Reset()
		{
			IsOpen = false;
			OpenCount = 0;
		}
	}
}
