// The player's account, Facebook sign-in, referral codes, friends on the level map and the splash's
// Facebook flag, through the host: each launch is a Host started on a phone's own
// folder against one server file in a temp folder, run past the splash onto the main screen; input
// taps named objects where the main camera shows them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Parse;
using UnityEngine;
using Xunit;

/// <summary>
/// Drives whole launches of the app and checks sign-up, referral codes, Facebook linking and friend
/// markers against PlayerPrefs, the UserDataTable backend table and the visible scene objects. Each
/// test calls Launch one or more times, and each call quits the previous host. The server file in
/// dir is shared by every launch within one test, so a later phone sees earlier rows. Tap finds a
/// named active object with Find and projects it through the main camera, so an object must be
/// active before it is tapped. Dispose quits the last host and deletes the temp folder.
/// </summary>
public class AccountTests : IDisposable
{
	/// <summary>
	/// A fresh folder for each test instance, so no server file or device folder carries over from
	/// another test.
	/// </summary>
	readonly string dir = Path.Combine(Path.GetTempPath(), "account-tests-" + Guid.NewGuid().ToString("N"));
	/// <summary>
	/// Launch points FrameDriver.Output here only after Start returns, so anything printed during
	/// Start is not collected.
	/// </summary>
	readonly List<string> printed = new List<string>();
	Host host;

	public void Dispose()
	{
		host?.Quit();
		if (Directory.Exists(dir)) Directory.Delete(dir, true);
	}

	// The app started on phone `device` (its folder) with this device id, signed-in Facebook account and friends.
	void Launch(string device, string deviceId, string fbUser = null, string[] friends = null, bool offline = false, bool toMainScreen = true)
	{
		// Only one app runs at a time; the device folder stays on disk, so relaunching the same
		// device name sees that phone's saved state.
		host?.Quit();
		// Every device folder in a test uses the same server.json, which is how phone b can find
		// phone a's row and referral code.
		host = new Host(new HostOptions { DeviceFolder = Path.Combine(dir, device), ServerFile = Path.Combine(dir, "server.json"),
			DeviceId = deviceId, FacebookUserId = fbUser, FacebookFriends = friends ?? new string[0], Offline = offline });
		host.Start();
		FrameDriver.Output = printed.Add;
		// Tests that must read the splash pass toMainScreen false and then run the same 305 frames
		// themselves.
		if (toMainScreen) host.Frames(305);
	}

	/// <summary>
	/// The first active object with that name wins; with no match it returns null, and Tap and
	/// Shown then throw.
	/// </summary>
	GameObject Find(string name) => FrameDriver.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

	void Tap(string name)
	{
		// Converts the world position to screen pixels, so the tap lands where the main camera
		// draws the object.
		var p = Camera.main.WorldToScreenPoint(Find(name).transform.position);
		host.Tap(p.x, p.y);
	}

	// First launches (no code used yet): the referral prompt opens; its button opens the code panel.
	void OpenCodePanel()
	{
		host.Frames(160);
		Tap("ref_yes");
	}

	void EnterCode(string code)
	{
		// Each character is its own on-screen key, named by that character, so "12345678" taps
		// objects "1" through "8" in order.
		foreach (char c in code) Tap(c.ToString());
		Tap("ref_ok");
	}

	/// <summary>
	/// Blocks on the query and returns the first matching row; the tests look players up by
	/// user_name, which holds the device id.
	/// </summary>
	static ParseObject Row(string key, object value) => ParseObject.GetQuery("UserDataTable").WhereEqualTo(key, value).FirstAsync().Result;

	// A friend who played elsewhere: a backend row with a Facebook id and the level reached.
	void Friend(string fbId, int level)
	{
		// Opens the shared server file without a host, so the row is already there when the next
		// Launch reads it.
		ParseHost.Open(Path.Combine(dir, "server.json"), null);
		var row = new ParseObject("UserDataTable");
		row["user_name"] = "phone-" + fbId;
		row["fb_id"] = fbId;
		row["current_level"] = level;
		row.SaveAsync();
	}

	/// <summary>
	/// Cubes are the children of the active PicScene object.
	/// </summary>
	List<GameObject> Cubes() => FrameDriver.Objects.Where(g => g.transform.parent == Find("PicScene").transform).ToList();

	/// <summary>
	/// Reads the renderer's enabled flag, because Find has already required the object to be
	/// active.
	/// </summary>
	bool Shown(string name) => Find(name).GetComponent<Renderer>().enabled;

	[Fact]
	public void FirstLaunchSignsUpThePlayerAndTheNextStaysSignedIn()
	{
		Launch("a", "111");
		string code = PlayerPrefs.GetString("myReferralCode");
		var row = Row("user_name", "111");
		Assert.Equal(8, code.Length);
		Assert.Equal(code, row.Get<string>("referral_code"));
		Assert.Equal(0, row.Get<int>("referral_used"));
		Assert.Equal("111", ParseUser.CurrentUser.Username);

		// A relaunch of the same folder must reuse the signed-in user: same label, same code and
		// still one row.
		Launch("a", "111");
		Assert.Equal("user not null : 111", Find("txtIMEI").GetComponent<GUIText>().text);
		Assert.Equal(code, PlayerPrefs.GetString("myReferralCode"));
		Assert.Equal(1, ParseObject.GetQuery("UserDataTable").CountAsync().Result);
	}

	[Fact]
	public void AFriendsCodeGives100CoinsAndHidesTheButtonAndCredits100ToTheOwnerNextLaunch()
	{
		Launch("a", "111");
		string code = PlayerPrefs.GetString("myReferralCode");
		Launch("b", "222");
		OpenCodePanel();
		EnterCode(code);
		Assert.Equal(100, PlayerPrefs.GetInt("coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("Referral"));
		Assert.False(Shown("referral"));
		Assert.Equal(0, Find("Coins").transform.position.y);

		// Relaunching the owner's phone credits the use: one use gives 100 coins.
		Launch("a", "111");
		Assert.Equal(100, PlayerPrefs.GetInt("coins"));
		OpenCodePanel();
		Tap("cancel");
		Tap("share");
		Assert.Equal(0, Find("ref").transform.position.y);
		string msg = Find("msg").GetComponent<TextMesh>().text;
		Assert.Contains("Referral Code - " + code, msg);
		Assert.Contains("Referral code used - 1\nCoins earned through referral code - 100", msg);
	}

	[Fact]
	public void ANewDeviceWithAKnownDeviceIdLogsInAsThatPlayerAndTakesBackItsCode()
	{
		Launch("a", "111");
		string code = PlayerPrefs.GetString("myReferralCode");
		// Folder a2 has no saved prefs, yet device id 111 matches the existing row, so no second
		// row is made and the old code comes back.
		Launch("a2", "111");
		Assert.Equal(code, PlayerPrefs.GetString("myReferralCode"));
		Assert.Equal("111", ParseUser.CurrentUser.Username);
		Assert.Equal(1, ParseObject.GetQuery("UserDataTable").CountAsync().Result);
	}

	[Fact]
	public void OwnCodeAndUnknownCodeShowNotAvailableAndGiveNoCoins()
	{
		Launch("a", "111");
		string own = PlayerPrefs.GetString("myReferralCode");
		OpenCodePanel();
		EnterCode(own);
		Assert.True(Shown("referral_not_available"));
		// After 100 frames the message has hidden itself again.
		host.Frames(100);
		Assert.False(Shown("referral_not_available"));
		// Eight taps on the object named "b", one per character of the previous entry, come before
		// the second code.
		for (int i = 0; i < 8; i++) Tap("b");
		// The ternary picks a code that differs from the player's own; with only this player's row
		// in the table, no one owns it.
		EnterCode(own == "10000001" ? "10000002" : "10000001");
		Assert.True(Shown("referral_not_available"));
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));
		Assert.Equal(0, Row("user_name", "111").Get<int>("referral_used"));
	}

	[Fact]
	public void OfflineTheReferralButtonShowsNotAvailable()
	{
		Launch("a", "111", offline: true);
		OpenCodePanel();
		Tap("cancel");
		Tap("referral");
		Assert.True(Shown("not_available"));
		Assert.Equal(40, Find("ref_code").transform.position.y);
	}

	[Fact]
	public void FacebookSignInGives50CoinsAndLinksTheAccount()
	{
		Launch("a", "111", "fb1");
		OpenCodePanel();
		Tap("cancel");
		Tap("facebook");
		// Signing in records callfb 1 and adds 50 coins.
		Assert.Equal(50, PlayerPrefs.GetInt("coins"));
		Assert.Equal(1, PlayerPrefs.GetInt("callfb"));
		Assert.Equal("fb1", Row("user_name", "111").Get<string>("fb_id"));
		Assert.True(ParseFacebookUtils.IsLinked(ParseUser.CurrentUser));
	}

	[Fact]
	public void SigningInToFacebookAgainKeepsAReferralUseMadeMeanwhileForTheNextLaunch()
	{
		Launch("a", "111", "fb1");
		OpenCodePanel();
		Tap("cancel");
		Tap("facebook");
		// A friend's phone uses the code while this one is on the main screen.
		ParseCloud.CallFunctionAsync<string>("referral_code_function",
			new Dictionary<string, object> { { "referral_code", PlayerPrefs.GetString("myReferralCode") } });
		// Signing in again must not lose the use made meanwhile; the next launch's 200 coins
		// include its credit.
		Tap("facebook");
		Assert.Equal("111", ParseUser.CurrentUser.Username);
		Launch("a", "111", "fb1");
		Assert.Equal(200, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void AFacebookUserSignedInOnThePhoneSetsTheSplashFlagNextLaunch()
	{
		Launch("a", "111", "fb1");
		OpenCodePanel();
		Tap("cancel");
		Tap("facebook");
		// The flag is static, so it is reset to prove that the next splash sets it.
		splash.fbuseridfound = false;
		// No Facebook user is passed, so the flag has to come from the sign-in stored by the
		// earlier launch.
		Launch("a", "111", toMainScreen: false);
		Assert.True(splash.fbuseridfound);
		host.Frames(305);
		Assert.Equal(50, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void ACancelledFacebookSignInStoresCallfb0AndAddsNoCoins()
	{
		Launch("a", "111");
		// Preset to 1 so that a sign-in with no Facebook user resetting it to 0 shows up.
		PlayerPrefs.SetInt("callfb", 1);
		OpenCodePanel();
		Tap("cancel");
		Tap("facebook");
		Assert.Equal(0, PlayerPrefs.GetInt("callfb"));
		Assert.Equal(0, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void FacebookSignInOnANewPhoneSwitchesToTheOlderAccountWithThatId()
	{
		Launch("a", "111", "fb1");
		string code = PlayerPrefs.GetString("myReferralCode");
		OpenCodePanel();
		Tap("cancel");
		Tap("facebook");
		// Phone c with device id 333 signs into fb1, which account 111 linked earlier.
		Launch("c", "333", "fb1");
		OpenCodePanel();
		Tap("cancel");
		Tap("facebook");
		// One more frame lets the switch to the older account finish before the checks.
		host.Frames(1);
		Assert.Equal("111", ParseUser.CurrentUser.Username);
		Assert.Equal(code, PlayerPrefs.GetString("myReferralCode"));
		Assert.Equal("111", PlayerPrefs.GetString("user_name"));
	}

	[Fact]
	public void AChosenFriendsLevelShowsAMarkerWithAPictureAndItsCubesUntilOk()
	{
		Friend("f1", 3);
		Friend("f2", 3);
		// The friend-level dictionary is static, so entries left by other tests could add markers.
		MyInteractiveConsole.dictionary.Clear();
		Launch("a", "111", "me", new[] { "f1", "f2" });
		OpenCodePanel();
		Tap("cancel");
		Tap("facebook");
		Tap("coin_back");
		Tap("Myplay");
		Tap("Pack1");
		host.Frames(3);
		Assert.Equal("Menu_Scene", Application.loadedLevelName);
		Assert.NotNull(Find("pic3").GetComponent<Renderer>().material.mainTexture);
		Tap("pic3");
		var cubes = Cubes();
		// Friends f1 and f2 both reached level 3, so marker pic3 gets two cubes.
		Assert.Equal(2, cubes.Count);
		Assert.All(cubes, c => Assert.NotNull(c.GetComponent<Renderer>().material.mainTexture));
		Tap("ok");
		// Destroyed Unity objects compare equal to null, so this checks that ok destroyed every
		// cube.
		Assert.All(cubes, c => Assert.True(c == null));
		Assert.Null(Find("pic_box"));
	}

	[Fact]
	public void FriendsOnOtherLevelsGetNoMarkerAndNoCube()
	{
		Launch("a", "111", toMainScreen: false);
		MyInteractiveConsole.dictionary.Clear();
		// Filled directly: f1 on level 3 and f2 on level 5 must give markers pic3 and pic5 only.
		MyInteractiveConsole.dictionary["f1"] = 3;
		MyInteractiveConsole.dictionary["f2"] = 5;
		PlayerPrefs.SetInt("callfb", 1);
		// Loads the map directly, without taps through the main screen.
		FrameDriver.LoadLevelNow("Menu_Scene");
		host.Frames(4);
		var markers = FrameDriver.Objects.Where(g => g.activeInHierarchy && g.GetComponent<ProfilePic>() != null).Select(g => g.name);
		Assert.Equal(new[] { "pic3", "pic5" }, markers);
		Tap("pic5");
		// Only f2 is on level 5, so there is a single cube.
		Assert.Single(Cubes());
	}

	[Fact]
	public void TheOlderReferralFieldOnTheMapCountsAUseForTheCodesOwner()
	{
		Launch("a", "111");
		string code = PlayerPrefs.GetString("myReferralCode");
		Launch("b", "222");
		Tap("Myplay");
		Tap("Pack1");
		Assert.Equal("user not null : 222", Find("txtIMEI").GetComponent<GUIText>().text);
		Tap("referral_code");
		// Taps the middle of the screen, types the code, then taps 30 pixels from the left and 72
		// from the top.
		host.Tap(Screen.width / 2, Screen.height / 2);
		host.Type(code);
		host.Tap(30, Screen.height - 72);
		// Phone b's entry raises owner 111's referral_used from 0 to 1.
		Assert.Equal(1, Row("user_name", "111").Get<int>("referral_used"));
	}
}
