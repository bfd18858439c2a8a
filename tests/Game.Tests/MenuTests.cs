// The menus (splash, main screen, sound, rate prompt, level list, help pages, Sample's analytics
// buttons, screen fitting, store example), each run from the host's start with taps at the screen
// point of the named object, and the rules they rest on.
using System.Collections.Generic;
using Soomla.Store.Example;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds its own Host through ToMainScreen or directly. TapOn converts through the main
/// camera, unlike LevelTests' HUD-camera taps.
/// </summary>
public class MenuTests
{
	// Started, script statics set as a fresh launch has them, prefs set before the main screen loads
	// (splash has run its Start), then run until the splash hands over (5 s).
	static Host ToMainScreen(HostOptions options = null, bool referral = false, params (string key, int value)[] prefs)
	{
		var host = new Host(options);
		// Start runs the splash scene's Start, so the statics and prefs set next override what the
		// splash set.
		host.Start();
		splash.referral = referral;
		level_select.go = false;
		button_click.count = 0;
		foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
		// 300 frames are the 5 s splash at 60 frames a second; the extra five let the main screen
		// start.
		host.Frames(305);
		return host;
	}

	/// <summary>
	/// Active objects only: a hidden object gives null, which CoinPanel... and other tests assert
	/// directly.
	/// </summary>
	static GameObject Find(string name) => GameObject.Find(name);

	static void TapOn(Host host, string name)
	{
		var p = Camera.main.WorldToScreenPoint(Find(name).transform.position);
		host.Tap(p.x, p.y);
	}

	static bool Shown(string name) => Find(name).GetComponent<Renderer>().enabled;

	[Fact]
	public void SplashShowsLoadingAfterOneSecondAndMainScreenAfterFive()
	{
		var host = new Host();
		host.Start();
		// A fresh launch starts with the referral flag set, and ToMainScreen overrides it.
		Assert.True(splash.referral);
		Assert.False(Shown("loading_txt"));
		// The loading text is off at first and shown after 65 frames, about 1 s.
		host.Frames(65);
		Assert.True(Shown("loading_txt"));
		Assert.Equal(1, PlayerPrefs.GetInt("LevelCount"));
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		host.Frames(240);
		Assert.Equal("MainScreen", Application.loadedLevelName);
	}

	[Fact]
	public void CoinPanelOpensAndClosesAndTheBackKeyQuitsWhenNoPanelIsOpen()
	{
		var host = ToMainScreen(prefs: ("coins", 42));
		Assert.Equal("042", Find("disp_coin").GetComponent<TextMesh>().text);
		TapOn(host, "rajmudra");
		Assert.Equal(0, Find("Coins").transform.position.y);
		// While the coin panel is open, play is inactive, so Find returns null.
		Assert.Null(Find("play"));
		TapOn(host, "coin_back");
		Assert.Equal(40, Find("Coins").transform.position.y);
		Assert.NotNull(Find("play"));
		TapOn(host, "rajmudra");
		// With the panel open, the first Escape only closes it. The second, with no panel open,
		// stops the host.
		host.Key(KeyCode.Escape);
		Assert.Equal(40, Find("Coins").transform.position.y);
		Assert.True(host.Running);
		host.Key(KeyCode.Escape);
		Assert.False(host.Running);
	}

	[Fact]
	public void FirstLaunchReferralPromptOpensAfter150FramesWithTheCoinIconOff()
	{
		var host = ToMainScreen(referral: true);
		Assert.Equal(1, PlayerPrefs.GetInt("SetLevelFirst"));
		Assert.False(Find("rajmudra").GetComponent<Collider>().enabled);
		// 140 frames after the handover the prompt is still parked at 40. By 155 it is at 0 and
		// the referral flag is cleared.
		host.Frames(140);
		Assert.Equal(40, Find("first_ref_code").transform.position.y);
		host.Frames(15);
		Assert.Equal(0, Find("first_ref_code").transform.position.y);
		Assert.False(splash.referral);
	}

	[Fact]
	public void SoundButtonsFlipSoundAndVolume()
	{
		var host = ToMainScreen();
		TapOn(host, "SoundOn");
		// The pref reads 0 right after the tap. It reads 1, with the volume muted and the sprite
		// swapped, only after 20 frames.
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		host.Frames(20);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("sound_mute", Find("SoundOn").GetComponent<SpriteRenderer>().sprite.name);
		TapOn(host, "play");
		// SoundOn1 is the sound button in Packs, reached through play. It flips the pref and
		// volume back.
		TapOn(host, "SoundOn1");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("sound_unmute", Find("SoundOn1").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void RateOkOpensTheStoreLinkOnlineAndShowsTheNoticeOffline()
	{
		var host = ToMainScreen();
		TapOn(host, "ok_click");
		Assert.Single(Application.OpenedUrls, u => u.Contains("play.google.com"));
		Assert.Contains("Flurry event: Rate Us Click", FlurryManager.Log);
		Assert.Equal(1, PlayerPrefs.GetInt("Rate"));
		Assert.Null(Find("rate_msg"));

		// The second host runs offline. The same tap opens no link, leaves Rate at 0 and shows a
		// notice that is hidden again after 100 frames.
		host = ToMainScreen(new HostOptions { Offline = true });
		TapOn(host, "ok_click");
		Assert.True(Shown("no_internet"));
		Assert.Empty(Application.OpenedUrls);
		Assert.Equal(0, PlayerPrefs.GetInt("Rate"));
		host.Frames(100);
		Assert.False(Shown("no_internet"));
		TapOn(host, "cancel_click");
		Assert.Null(Find("rate_msg"));
	}

	[Fact]
	public void PlayOpensPacksWhereOnlyLevelsUpToLevelCountOpen()
	{
		var host = ToMainScreen(prefs: ("LevelCount", 3));
		TapOn(host, "play");
		Assert.Equal("Packs", Application.loadedLevelName);
		// LevelCount 3: level 3's marker shows, level 4's does not, and tapping 4 stays in Packs.
		Assert.True(Shown("3d"));
		Assert.False(Shown("4d"));
		TapOn(host, "4");
		Assert.Equal("Packs", Application.loadedLevelName);
		host.Key(KeyCode.Escape);
		Assert.Equal("MainScreen", Application.loadedLevelName);
		TapOn(host, "play");
		TapOn(host, "3");
		Assert.Equal("Level 3", Application.loadedLevelName);
	}

	[Fact]
	public void FirstLaunchReferralPromptOpensInPacksTooAndTheBackKeyStillLeaves()
	{
		var printed = new List<string>();
		// FrameDriver.Output is static, so the previous writer is saved and restored in finally
		// even if an assert fails.
		var output = FrameDriver.Output;
		FrameDriver.Output = printed.Add;
		try
		{
			var host = ToMainScreen(referral: true);
			TapOn(host, "play");
			Assert.Equal("Packs", Application.loadedLevelName);
			host.Frames(150);
			Assert.Equal(0, Find("first_ref_code").transform.position.y);
			Assert.DoesNotContain(printed, l => l.Contains("Exception"));
			host.Key(KeyCode.Escape);
			Assert.Equal("MainScreen", Application.loadedLevelName);
		}
		finally { FrameDriver.Output = output; }
	}

	[Fact]
	public void LockedPackOpensUnlockAndYesWith150CoinsBuysIt()
	{
		// With 150 coins the unlock buys the pack: coins fall to 0, UnlockPack becomes 32 and
		// level 31 loads.
		var host = ToMainScreen(prefs: new[] { ("LevelCount", 31), ("Latest", 31), ("coins", 150) });
		TapOn(host, "play");
		Assert.False(Shown("pack_open2"));
		TapOn(host, "31");
		Assert.Equal("Packs", Application.loadedLevelName);
		Assert.Equal(0, Find("Unlock").transform.position.y);
		TapOn(host, "yes");
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));
		Assert.Equal(32, PlayerPrefs.GetInt("UnlockPack"));
		Assert.Equal("Level 31", Application.loadedLevelName);
	}

	[Fact]
	public void UnlockWith149CoinsTakesNoneAndOkRestoresAndCloses()
	{
		// 149 is one coin short. Yes takes nothing, swaps in the message with ok and turns off
		// yes's collider until ok restores them.
		var host = ToMainScreen(prefs: new[] { ("LevelCount", 61), ("Latest", 61), ("coins", 149) });
		TapOn(host, "play");
		TapOn(host, "61");
		TapOn(host, "yes");
		Assert.Equal(149, PlayerPrefs.GetInt("coins"));
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockPack"));
		Assert.True(Shown("2ndMain") && Shown("ok") && !Shown("Main_msg") && !Find("yes").GetComponent<Collider>().enabled);
		TapOn(host, "ok");
		Assert.Equal(40, Find("Unlock").transform.position.y);
		Assert.True(Shown("Main_msg") && !Shown("ok") && Find("yes").GetComponent<Collider>().enabled);
		Assert.Equal("Packs", Application.loadedLevelName);
	}

	[Fact]
	public void BoughtPackShowsItsBadgeAndItsFirstLevelOpensDirectly()
	{
		// UnlockPack 32 marks the pack starting at level 31 as bought, so its badge shows and
		// level 31 opens without the Unlock panel.
		var host = ToMainScreen(prefs: new[] { ("LevelCount", 31), ("Latest", 31), ("UnlockPack", 32) });
		TapOn(host, "play");
		Assert.True(Shown("pack_open2"));
		Assert.False(Shown("pack_open3"));
		TapOn(host, "31");
		Assert.Equal("Level 31", Application.loadedLevelName);
	}

	[Fact]
	public void LevelListStartsAtTheBandOfLatestAndScrollsNoFurtherThanItsBound()
	{
		// Latest 50 places the list at y = 62. A 600-pixel drag lifts it, and after 90 frames it
		// rests at 117 with zero velocity.
		var host = ToMainScreen(prefs: ("Latest", 50));
		TapOn(host, "play");
		var list = Find("moving_empty").transform;
		Assert.Equal(62, list.position.y);
		host.Drag(360, 300, 360, 900);
		Assert.True(list.position.y > 62);
		host.Frames(90);
		Assert.Equal(117, list.position.y);
		Assert.Equal(0, list.GetComponent<Rigidbody>().velocity.y);
	}

	[Fact]
	public void OlderPathMyplayOpensPackSceneAndAPackOpensMenuScene()
	{
		var host = ToMainScreen();
		TapOn(host, "Myplay");
		Assert.Equal("Pack_Scene", Application.loadedLevelName);
		TapOn(host, "Pack3");
		Assert.Equal("Menu_Scene", Application.loadedLevelName);
	}

	[Fact]
	public void HelpPagesStepOneToFourAndLeavePastEitherEndOrByBackKey()
	{
		var host = ToMainScreen();
		// Joins the page and progress sprite names, so one assert checks that both moved together.
		string Page() => Find("page").GetComponent<SpriteRenderer>().sprite.name + " " + Find("progress").GetComponent<SpriteRenderer>().sprite.name;
		TapOn(host, "info");
		Assert.Equal("info_page1 info_progress1", Page());
		// Three taps on next go from page 1 to page 4. The 20 frames let the sprites change before
		// they are read.
		for (int k = 0; k < 3; k++) TapOn(host, "next");
		host.Frames(20);
		Assert.Equal("info_page4 info_progress4", Page());
		TapOn(host, "previous");
		host.Frames(20);
		Assert.Equal("info_page3 info_progress3", Page());
		// From page 3, two taps on next pass page 4 and leave for MainScreen. Previous on page 1
		// and Escape also leave.
		TapOn(host, "next");
		TapOn(host, "next");
		host.Frames(20);
		Assert.Equal("MainScreen", Application.loadedLevelName);

		TapOn(host, "info");
		TapOn(host, "previous");
		host.Frames(20);
		Assert.Equal("MainScreen", Application.loadedLevelName);
		TapOn(host, "info");
		host.Key(KeyCode.Escape);
		Assert.Equal("MainScreen", Application.loadedLevelName);
	}

	[Fact]
	public void ScreenFittingMovesSideObjectsToTheScreenAndScalesOnWideScreens()
	{
		// The x of SoundOn on an 800x1280 screen is the reference. On the default screen it must
		// be 0.9 of that, with play at scale 1.
		ToMainScreen(new HostOptions { Width = 800, Height = 1280 });
		float designX = Find("SoundOn").transform.position.x;
		ToMainScreen();
		Assert.Equal(designX * 0.9f, Find("SoundOn").transform.position.x, 3);
		Assert.Equal(1, Find("play").transform.localScale.x);

		ToMainScreen(new HostOptions { Width = 1280, Height = 720 });
		// On 1280x720 the test expects an aspect of 720/1280 = 0.5625 and play scaled to about
		// 0.7514.
		Assert.Equal(720f / 1280, Camera.main.aspect, 3);
		Assert.Equal(0.7514f, Find("play").transform.localScale.x, 3);
	}

	[Fact]
	public void StoreExampleOpensTheStandInWindow()
	{
		new Host(new HostOptions { Scene = "Example" }).Start();
		Assert.True(ExampleWindow.IsOpen);
	}

	[Fact]
	public void SampleButtonsLogTheirEvents()
	{
		var host = new Host(new HostOptions { Scene = "Sample" });
		host.Start();
		// Taps the middles of rows 0, 2, 3 and 5 of ten equal bands from the top. On a
		// 1280-pixel-high screen, row 0 is at y = 1280 - 0.5 * 128 = 1216.
		foreach (var row in new[] { 0, 2, 3, 5 }) host.Tap(Screen.width / 2, Screen.height - (row + 0.5f) * Screen.height / 10);
		// The log must hold exactly these four lines, in tap order.
		Assert.Equal(new[] { "Flurry event: Event 1", "Flurry event: Event 2 (level=3, type=A)", "Flurry event: Event 2 (level=1, type=B)",
			"Flurry error: error, sample error, Sample Exception" }, FlurryManager.Log);
	}
}
