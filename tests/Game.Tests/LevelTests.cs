// The level scenes (play, coin reward, panels, hints, ads between levels, their analytics events)
// through the host: the host starts, a player is signed in by the main screen (device user +
// UserDataTable row), the level loads, and input goes through Host.Drag/Tap/Pinch/Key at screen
// points computed from world points.
using System.Collections.Generic;
using System.Linq;
using GoogleMobileAds.Api;
using Parse;
using UnityEngine;
using Xunit;

/// <summary>
/// xunit builds a new instance for each test, so each test gets its own Host and printed list. The
/// game's statics outlive instances, which is why Play resets them.
/// </summary>
public class LevelTests
{
	/// <summary>
	/// The device id of a default HostOptions. Play asserts that the signed-in user has this name,
	/// and Row looks up the UserDataTable row by it.
	/// </summary>
	static readonly string Player = new HostOptions().DeviceId;
	readonly Host host = new Host();
	/// <summary>
	/// Filled only after Play redirects FrameDriver.Output to it. NoException scans it for
	/// "Exception".
	/// </summary>
	readonly List<string> printed = new List<string>();

	/// <summary>
	/// Each row is {x1, y1, x2, y2} in world units: a drag from one piece to its partner, replayed
	/// in order by Solve. After all six, the completion markers show. After the first five, a hint
	/// still names an unjoined word.
	/// </summary>
	static readonly float[][] Level1 = { new float[] { -4, -4, 0, 8 }, new float[] { 0, -4, 2, 8 }, new float[] { 3, -4, -1, 5 },
		new float[] { -4, -7, -1, 2 }, new float[] { 0, -7, 4, 3 }, new float[] { 3, -7, 6, 3 } };
	/// <summary>
	/// Ten drags in the same {x1, y1, x2, y2} form that complete level 2 when replayed in order.
	/// </summary>
	static readonly float[][] Level2 = { new float[] { 1, -2, -3, 10 }, new float[] { 4, -1, -4, 12 }, new float[] { 6, -1, -4, 8 },
		new float[] { 1, -5, 3, 6 }, new float[] { 3, -5, 4, 4 }, new float[] { 6, -5, 3, 3 }, new float[] { 3, -8, 6, 9 },
		new float[] { -6, -3, -2, 0 }, new float[] { -7, -9, -2, -3 }, new float[] { -5, -9, -2, -5 } };

	// The host started and left on the main screen (which signs the device up as a player), these
	// prefs, and level n loaded.
	void Play(int n, int coins = 0, int levelCount = 1)
	{
		host.Start();
		// These statics survive from the previous test, so each one is reset to its fresh-launch
		// value before the main screen runs.
		UnityAdTimeHandler.isUnityAdTimerRunning = false;
		onhit.isadd = false;
		NewRay.flag = false;
		button_click.count = global_pause.f = 0;
		// The test runs at 60 frames a second (see the 300 * 60 frames for 300 s below). So 310
		// frames cover the 5 s splash plus a few frames for the main screen to sign the device up.
		host.Frames(310);
		Assert.Equal(Player, ParseUser.CurrentUser.Username);
		// These prefs are set after the main screen has run, so the level reads them when it
		// loads.
		PlayerPrefs.SetInt("coins", coins);
		PlayerPrefs.SetInt("LevelCount", levelCount);
		// Output is redirected only now, so printed holds only what the level writes.
		FrameDriver.Output = printed.Add;
		FrameDriver.LoadLevelNow(n);
		// Two frames let the new level's scripts start before any input.
		host.Frames(2);
	}

	// A drag between world points, then the frames until the join test has run.
	void Drag(float x1, float y1, float x2, float y2, int steps = 10)
	{
		// Both ends are converted through the main camera at z = 0, so the rows give board
		// coordinates even after a pan or zoom.
		Vector3 a = Camera.main.WorldToScreenPoint(new Vector3(x1, y1, 0)), b = Camera.main.WorldToScreenPoint(new Vector3(x2, y2, 0));
		host.Drag(a.x, a.y, b.x, b.y, steps);
		// The board resolves a drop over the next frames; five frames let the snap and join test
		// finish before anything is asserted.
		host.Frames(5);
	}

	void Solve(IEnumerable<float[]> drags)
	{
		foreach (var d in drags) Drag(d[0], d[1], d[2], d[3]);
	}

	// A tap on the named object in view, where the HUD camera shows it.
	void Tap(string name)
	{
		// Panels are parked at y = 40 and shown at y = 0. The |y| < 20 filter skips parked copies,
		// and the HUD camera "Camera" gives their screen point.
		var g = FrameDriver.Objects.First(o => o.name == name && o.activeInHierarchy && System.Math.Abs(o.transform.position.y) < 20);
		var p = GameObject.Find("Camera").GetComponent<Camera>().WorldToScreenPoint(g.transform.position);
		host.Tap(p.x, p.y);
	}

	/// <summary>
	/// GameObject.Find sees active objects only, so an inactive name throws a
	/// NullReferenceException here instead of failing an assert.
	/// </summary>
	static Vector3 At(string name) => GameObject.Find(name).transform.position;
	static bool Shown(string name) => GameObject.Find(name).GetComponent<Renderer>().enabled;
	/// <summary>
	/// The Parse query is waited on with .Result, so the row is read synchronously.
	/// </summary>
	static ParseObject Row() => ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", Player).FirstAsync().Result;
	static int Clones() => FrameDriver.Objects.Count(o => o.name == "coin(Clone)");
	void NoException() => Assert.DoesNotContain(printed, l => l.Contains("Exception"));

	[Fact]
	public void Level1PiecesSnapAndJoiningEveryWordCompletesTheLevel()
	{
		Play(1, coins: 30);
		// The drop at (1.3, -0.6) snaps to whole units: x 1.3 becomes 1, y -0.6 becomes -1, and z
		// is kept at -1.
		Drag(3, -4, 1.3f, -0.6f);
		Assert.Equal(new Vector3(1, -1, -1), At("P_r"));
		// Moving P_r back to (3, -4) lets the third row of Level1 find it where it started.
		Drag(1, -1, 3, -4);
		Solve(Level1);
		Assert.True(Shown("sha_end") && Shown("bda_end") && Shown("Blob Light Projector") && Shown("RunFillV"));
		Assert.Equal(12, Camera.main.orthographicSize);
		Assert.Contains("Flurry event: Level 1", FlurryManager.Log);
		// The row is assumed to hold the 30 coins set by Play and level 1 as current.
		Assert.Equal(30, Row().Get<int>("total_coin_count"));
		Assert.Equal(1, Row().Get<int>("current_level"));
		// The completion panel is still parked at y = 40. It is at y = 0 once 181 more frames,
		// about 3 s, have run.
		Assert.Equal(40, At("LevelComplete").y);
		host.Frames(181);
		Assert.Equal(0, At("LevelComplete").y);
		Tap("next");
		Assert.Equal("Level 2", Application.loadedLevelName);
		NoException();
	}

	[Fact]
	public void Level2TouchDragsJoinEveryWordAndComplete()
	{
		Play(2, levelCount: 2);
		Solve(Level2);
		Assert.True(Shown("ko_end"));
		Assert.Contains("Flurry event: Level 2", FlurryManager.Log);
		host.Frames(181);
		Assert.Equal(0, At("LevelComplete").y);
		NoException();
	}

	[Fact]
	public void FirstClearFliesFiveCoinsToTheBarrierThenPaysFiveAndOpensTheNextLevel()
	{
		Play(1, coins: 3);
		Solve(Level1);
		// After 140 frames the five reward coins are still flying as clones, and the pref keeps
		// its old value of 3.
		host.Frames(140);
		Assert.Equal(5, Clones());
		Assert.Equal(3, PlayerPrefs.GetInt("coins"));
		host.Frames(100);
		Assert.Equal(0, Clones());
		// Once the clones are gone, the pref is 3 + 5 = 8, LevelCount moves from 1 to 2, and the
		// HUD shows "008".
		Assert.Equal(8, PlayerPrefs.GetInt("coins"));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelCount"));
		Assert.Equal("008", GameObject.Find("coin_count").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void AReplayGivesNoCoins()
	{
		// A LevelCount of 2 marks level 1 as already cleared, so solving it again is a replay.
		Play(1, coins: 10, levelCount: 2);
		Solve(Level1);
		host.Frames(140);
		Assert.Equal(0, Clones());
		host.Frames(100);
		Assert.Equal(10, PlayerPrefs.GetInt("coins"));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelCount"));
	}

	[Fact]
	public void BackIconAndBackKeyPauseAndResumeAndThePanelButtonsWork()
	{
		Play(1);
		// A pinch before the drag moves the board "GameObject" away from zero. Pausing is expected
		// to recentre it and set the zoom to 14.
		host.Pinch(true);
		Drag(0, 0, 2, 2);
		Assert.NotEqual(Vector3.zero, At("GameObject"));
		host.Key(KeyCode.Escape);
		Assert.Equal(0, At("Pause").y);
		Assert.Equal(Vector3.zero, At("GameObject"));
		Assert.Equal(14, Camera.main.orthographicSize);
		host.Key(KeyCode.Escape);
		Assert.Equal(40, At("Pause").y);
		Drag(3, -4, 1, -1);
		Tap("previous");
		Assert.Equal(0, At("Pause").y);
		Assert.False(Shown("bulb"));
		Tap("play");
		Assert.Equal(40, At("Pause").y);
		Assert.True(Shown("bulb"));
		Assert.Equal(1, Time.timeScale);
		Tap("hrajmudra");
		Assert.Equal(0, At("Coins").y);
		Tap("coin_back");
		Assert.Equal(40, At("Coins").y);
		Tap("previous");
		Tap("replay");
		// Replay puts P_r back at its start of (3, -4, -1), undoing the earlier drag.
		Assert.Equal(new Vector3(3, -4, -1), At("P_r"));
		Tap("previous");
		Tap("levels");
		Assert.Equal("Packs", Application.loadedLevelName);
	}

	[Fact]
	public void AHintCosts25AndShowsAWordNotYetJoined()
	{
		Play(1, coins: 30);
		// Five of the six drags leave one word unjoined, which the hint must name.
		Solve(Level1.Take(5));
		Tap("bulb");
		Assert.Equal(0, At("Hint").y);
		Tap("yes");
		// A hint costs 25, so 30 - 25 = 5.
		Assert.Equal(5, PlayerPrefs.GetInt("coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("total_hint_used_count"));
		Assert.Equal(40, At("Hint").y);
		Assert.True(Shown("hint_show"));
		Assert.Equal("Eyes", GameObject.Find("hint_show").GetComponent<TextMesh>().text);
		Tap("hint_close");
		Assert.False(Shown("hint_show"));
	}

	[Fact]
	public void AHintWithTooFewCoinsTakesNoneAndSaysSo()
	{
		// 24 is one below the price of 25. Tapping yes must leave the coins alone and show the
		// message with ok instead of the hint.
		Play(1, coins: 24);
		Tap("bulb");
		Tap("yes");
		Assert.Equal(24, PlayerPrefs.GetInt("coins"));
		Assert.True(Shown("2ndMain") && Shown("ok"));
		Assert.False(Shown("hint_show") || Shown("yes"));
		Tap("ok");
		Assert.Equal(40, At("Hint").y);
	}

	[Fact]
	public void ACompletedLevelShowsOneInterstitialThenNoneFor300Seconds()
	{
		Play(1);
		Solve(Level1);
		host.Frames(181);
		Assert.Equal(1, InterstitialAd.ShowCount);
		Tap("replay");
		Solve(Level1);
		host.Frames(181);
		Assert.Equal(1, InterstitialAd.ShowCount);
		// 300 s at 60 frames a second. Only after this does a third clear show a second
		// interstitial.
		host.Frames(300 * 60);
		Tap("replay");
		Solve(Level1);
		host.Frames(181);
		Assert.Equal(2, InterstitialAd.ShowCount);
	}

	[Fact]
	public void AJoinNeedsEveryEdgeOfItsWord()
	{
		Play(1);
		// After the first drag the word is not complete: ton stays true and g stays under P_gu.
		// The second drag moves g and e under P_ton.
		Drag(-4, -4, 0, 8);
		Assert.True(MyTouch1.ton);
		Assert.Equal("P_gu", GameObject.Find("g").transform.parent.name);
		Drag(0, -4, 2, 8);
		Assert.False(MyTouch1.ton);
		Assert.Equal("P_ton", GameObject.Find("g").transform.parent.name);
		Assert.Equal("P_ton", GameObject.Find("e").transform.parent.name);
	}

	[Fact]
	public void ATileWhoseRayPassedItsPartnerAndNowHitsNothingDoesNotJoin()
	{
		Play(1);
		// The first moves set up the board. Two pinches give zoom 8, where a pan of -6 in x is
		// clamped to -5.
		Drag(2.55f, -4, 7.85f, -4);
		Drag(-3, 5, 2, -4);
		host.Pinch(true);
		host.Pinch(true);
		Drag(3, 0, -3, 0);
		Assert.Equal(new Vector3(-5, 0, 0), At("GameObject"));
		// One quick move: "a" passes just left of "r", then ends past the right border.
		Vector3 e2 = Camera.main.WorldToScreenPoint(new Vector3(-3.49f, -4, 0));
		host.Drag(e2.x, e2.y, Screen.width - 0.01f, e2.y, 2);
		host.Frames(6);
		// Tile a ends at (6, -4, -1) with the ear flag set, and r stays under its own parent P_r,
		// so no join happened.
		Assert.Equal(new Vector3(6, -4, -1), At("a"));
		Assert.True(MyTouch1.ear);
		Assert.Equal("P_r", GameObject.Find("r").transform.parent.name);
	}

	[Fact]
	public void ZoomStaysWithin8And15AndTheBoardPanIsClampedByZoom()
	{
		Play(1);
		host.Pinch(true);
		host.Pinch(true);
		Assert.Equal(8, Camera.main.orthographicSize);
		// At size 8 the drag of (12, 12) is clamped to (5, 7). Zooming out to 15 puts the board
		// back at zero.
		Drag(0, 0, 12, 12);
		Assert.Equal(new Vector3(5, 7, 0), At("GameObject"));
		host.Pinch(false);
		host.Pinch(false);
		Assert.Equal(15, Camera.main.orthographicSize);
		Assert.Equal(Vector3.zero, At("GameObject"));
	}

	[Fact]
	public void APieceDroppedStraightOntoAnotherGoesBackWithoutThrowing()
	{
		Play(2);
		// A single-step drag drops Q_or straight onto another piece. It must return to its start
		// of (4, -1, -1).
		Drag(4, -1, 1, 4, steps: 1);
		Assert.Equal(new Vector3(4, -1, -1), At("Q_or"));
		NoException();
	}
}
