// Stand-in for the Facebook Unity SDK (sign-in, not rebuilt): FB, FBResult and the callback
// delegates, with the account and friends the host gives through Facebook.FacebookHost.
// FB.Login signs in with that account (IsLoggedIn, UserId, AccessToken set) or, with no account
// given, the user cancels (IsLoggedIn stays false). FB.AppRequest is the friend selector: the
// friends chosen are the friends the host gave, listed in the result's Text as
// {"request":"<n>","to":["<id>",...]}.
using System.Collections.Generic;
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
			IsLoggedIn = true;
			UserId = Facebook.FacebookHost.userId;
			AccessToken = Facebook.FacebookHost.accessToken;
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
	// cancels) and the friends FB.AppRequest's selector picks. Reset: no account, no friends,
	// signed out.
	public static class FacebookHost
	{
		internal static string userId, accessToken;
		internal static List<string> friends = new List<string>();

		public static void Configure(string userId, string accessToken, IEnumerable<string> friendIds)
		{
			FacebookHost.userId = userId;
			FacebookHost.accessToken = accessToken;
			friends = friendIds == null ? new List<string>() : friendIds.ToList();
		}

		public static void Reset()
		{
			Configure(null, null, null);
			FB.SignOut();
		}
	}
}

namespace Facebook.MiniJSON
{
	// MyTouch146 and MyTouch181 import this namespace and use nothing from it.
	static class NamespaceMarker { }
}
