using UnityEngine;
using System.Collections.Generic;
using Parse;

// The main screen's Facebook button: signs in through FB (parseLogin1.LoginCallback handles the
// result) and, once signed in, collects the level each chosen friend has reached.
public class MyInteractiveConsole : MonoBehaviour
{
	// Friend's Facebook id -> current_level from that friend's UserDataTable row (MyMenuScript).
	public static Dictionary<string, int> dictionary = new Dictionary<string, int>();

	void OnMouseDown ()
	{
		FB.Init(OnInitComplete);
	}

	private void OnInitComplete ()
	{
		FB.Login("email,publish_actions", parseLogin1.LoginCallback);
	}

	public static void CallAppRequestAsFriendSelector ()
	{
		FB.AppRequest("Come and play with me!", "Select friends", AppRequestCallback);
	}

	// result.Text lists the chosen friends as "to":["id1","id2",...]
	private static void AppRequestCallback (FBResult result)
	{
		if (result.Error != null)
			return;
		int start = result.Text.IndexOf("\"to\":[");
		if (start < 0)
			return;
		start += 6;
		string list = result.Text.Substring(start, result.Text.IndexOf(']', start) - start);
		foreach (string item in list.Split(','))
		{
			string friendId = item.Trim().Trim('"');
			if (friendId == string.Empty)
				continue;
			var query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("fb_id", friendId);
			query.FirstAsync().ContinueWith(t => {
				if (!t.IsFaulted)		// a friend who never played has no row
					dictionary[friendId] = t.Result.Get<int>("current_level");
			});
		}
	}
}
