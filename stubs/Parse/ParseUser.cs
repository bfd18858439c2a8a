// Stand-in for the Parse SDK's ParseUser, ParseFacebookUtils and ParseCloud (the Parse backend,
// not rebuilt; see ParseHost.cs). Users are rows of the class "_User"; passwords and Facebook
// links are kept by the server beside them. The server's one cloud function is
// "referral_code_function".
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Parse
{
	public class ParseUser : ParseObject
	{
		public ParseUser() : base("_User") { }

		public string Username
		{
			get { return data.TryGetValue("username", out object name) ? (string)name : null; }
			set { this["username"] = value; }
		}

		public string Password { internal get; set; }

		public static ParseUser CurrentUser { get; internal set; }

		public Task SignUpAsync()
		{
			if (string.IsNullOrEmpty(Username) || string.IsNullOrEmpty(Password))
				return Task.FromException(new InvalidOperationException("Cannot sign up without a username and a password."));
			if (Find(Username) != null)
				return Task.FromException(new InvalidOperationException("Username " + Username + " is already taken."));
			Commit();
			ParseHost.Data.Passwords[ObjectId] = Password;
			ParseHost.Save();
			CurrentUser = this;
			ParseHost.SaveSession();
			return Task.CompletedTask;
		}

		public static Task<ParseUser> LogInAsync(string username, string password)
		{
			ParseUser user = Find(username);
			// In this stub, a wrong username or password fails the task with
			// InvalidOperationException, whereas the Parse SDK faults it with a ParseException.
			if (user == null || !ParseHost.Data.Passwords.TryGetValue(user.ObjectId, out string kept) || kept != password)
				return Task.FromException<ParseUser>(new InvalidOperationException("Invalid login parameters."));
			CurrentUser = user;
			ParseHost.SaveSession();
			return Task.FromResult(user);
		}

		public static void LogOut()
		{
			CurrentUser = null;
			ParseHost.SaveSession();
		}

		static ParseUser Find(string username)
		{
			return new ParseQuery<ParseUser>("_User").WhereEqualTo("username", username).Find().FirstOrDefault();
		}
	}

	public static class ParseFacebookUtils
	{
		public static bool IsLinked(ParseUser user)
		{
			return user.ObjectId != null && ParseHost.Data.Links.ContainsKey(user.ObjectId);
		}

		public static Task LinkAsync(ParseUser user, string facebookId, string accessToken, DateTime tokenExpiration)
		{
			if (user.ObjectId == null)
				return Task.FromException(new InvalidOperationException("The user must be signed up before linking."));
			if (ParseHost.Data.Links.Any(l => l.Value.Id == facebookId && l.Key != user.ObjectId))
				return Task.FromException(new InvalidOperationException("This Facebook account is already linked to another user."));
			ParseHost.Data.Links[user.ObjectId] = new FacebookLink { Id = facebookId, AccessToken = accessToken, Expiration = tokenExpiration };
			ParseHost.Save();
			return Task.CompletedTask;
		}
	}

	public static class ParseCloud
	{
		// "referral_code_function": counts one use of a referral code for the player who owns it.
		public static Task<T> CallFunctionAsync<T>(string name, IDictionary<string, object> parameters)
		{
			// In this stub, only this one name is answered, in process and against the host's
			// data, whereas the Parse SDK sends any function name to the server's cloud code.
			if (name != "referral_code_function")
				return Task.FromException<T>(new InvalidOperationException("Invalid function: " + name));
			parameters.TryGetValue("referral_code", out object code);
			ParseObject owner = ParseObject.GetQuery("UserDataTable").WhereEqualTo("referral_code", code).Find().FirstOrDefault();
			if (owner == null)
				return Task.FromResult(ParseObject.Cast<T>("code_not_found"));
			owner.Increment("referral_used");
			owner.SaveAsync();
			return Task.FromResult(ParseObject.Cast<T>("count_updated"));
		}
	}
}

namespace Parse.Internal
{
	// MyTouch15 imports this namespace and uses nothing from it.
	static class NamespaceMarker { }
}
