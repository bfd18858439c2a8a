// Stand-in for the Facebook Unity SDK (sign-in, not rebuilt): FB, FBResult and the callback
// delegates, with the account and friends the host gives through Facebook.FacebookHost.
// FB.Login signs in with that account (IsLoggedIn, UserId, AccessToken set) or, with no account
// given, the user cancels (IsLoggedIn stays false). FB.AppRequest is the friend selector: the
// friends chosen are the friends the host gave, listed in the result's Text as
// {"request":"<n>","to":["<id>",...]}. A sign-in is cached on the device, as the SDK keeps its
// session: FB starts signed in as that account on the next launch (FacebookHost.Open).
using System.Collections.Generic;
using System.IO;
using System.Linq;

public delegate void InitDelegate();

public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	internal FBResult(string text, string error)
	{
		Text = text;
		Error = error;
	}

	public string Text { get; private set; }
	public string Error { get; private set; }
}

public static class FB
{
	static int requests;

	public static string UserId { get; private set; } = "";
	public static string AccessToken { get; private set; } = "";
	public static bool IsLoggedIn { get; private set; }

	public static void Init(InitDelegate onInitComplete)
	{
		if (onInitComplete != null) onInitComplete();
	}

	public static void Login(string scope, FacebookDelegate callback)
	{
		FBResult result;
		if (Facebook.FacebookHost.userId == null)
			result = new FBResult("{\"cancelled\":true}", null);
		else
		{
			SignIn(Facebook.FacebookHost.userId, Facebook.FacebookHost.accessToken);
			Facebook.FacebookHost.SaveSession();
			result = new FBResult("{\"is_logged_in\":true,\"user_id\":\"" + UserId + "\",\"access_token\":\"" + AccessToken + "\"}", null);
		}
		if (callback != null) callback(result);
	}

	public static void AppRequest(string message, string title, FacebookDelegate callback)
	{
		FBResult result = !IsLoggedIn ? new FBResult(null, "Not logged in.")
			: new FBResult("{\"request\":\"" + ++requests + "\",\"to\":[" + string.Join(",", Facebook.FacebookHost.friends.Select(f => "\"" + f + "\"")) + "]}", null);
		if (callback != null) callback(result);
	}

	internal static void SignIn(string userId, string accessToken)
	{
		IsLoggedIn = true;
		UserId = userId;
		AccessToken = accessToken;
	}

	internal static void SignOut()
	{
		IsLoggedIn = false;
		UserId = "";
		AccessToken = "";
	}
}

namespace Facebook
{
	// Host side (not part of the SDK): the account FB.Login signs in with (null userId: the user
	// cancels) and the friends FB.AppRequest's selector picks. Open(deviceFolder): the device's
	// cached session, deviceFolder/fb_session.txt (user id and access token, one a line), written
	// by a sign-in and read back here, so FB starts signed in; null = memory only. Reset: no
	// account, no friends, signed out, memory only.
	public static class FacebookHost
	{
		internal static string userId, accessToken;
		static string sessionFile;
		internal static List<string> friends = new List<string>();

		public static void Configure(string userId, string accessToken, IEnumerable<string> friendIds)
		{
			FacebookHost.userId = userId;
			FacebookHost.accessToken = accessToken;
			friends = friendIds == null ? new List<string>() : friendIds.ToList();
		}

		public static void Open(string deviceFolder)
		{
			sessionFile = deviceFolder == null ? null : Path.Combine(deviceFolder, "fb_session.txt");
			if (sessionFile == null || !File.Exists(sessionFile)) return;
			string[] session = File.ReadAllLines(sessionFile);
			FB.SignIn(session[0], session[1]);
		}

		public static void Reset()
		{
			Configure(null, null, null);
			sessionFile = null;
			FB.SignOut();
		}

		internal static void SaveSession()
		{
			if (sessionFile == null) return;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(sessionFile)));
			File.WriteAllLines(sessionFile, new[] { FB.UserId, FB.AccessToken });
		}
	}
}

namespace Facebook.MiniJSON
{
	// MyTouch146 and MyTouch181 import this namespace and use nothing from it.
	static class NamespaceMarker { }
}
