/*
 * Checks that disp_coin, after one frame on a reset world, writes the saved "coins" pref into its
 * object's TextMesh as three zero-padded digits.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EngineFrameTests
{
	[Theory]
	[InlineData(7, "007")]
	[InlineData(42, "042")]
	[InlineData(150, "150")]
	public void DispCoinShowsSavedCoinsAsThreeDigitsAfterAFrame(int coins, string shown)
	{
		FrameDriver.Reset();
		var g = new GameObject("coin_text");
		var text = g.AddComponent<TextMesh>();
		g.AddComponent<disp_coin>();
		PlayerPrefs.SetInt("coins", coins);
		FrameDriver.Step();
		Assert.Equal(shown, text.text);
	}
}
