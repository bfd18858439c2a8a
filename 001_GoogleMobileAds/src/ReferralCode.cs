/*
 * Each click toggles an OnGUI referral field. OK sends a nonempty code that differs from the
 * player's own to the Parse cloud function. A "count_updated" reply increments referral_used on
 * the UserDataTable row whose user name is temp_user2.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Parse;

public class ReferralCode : MonoBehaviour
{
	bool b;
	string strReferralCode;
	public string stringToEdit = string.Empty;
	
	// Use this for initialization
	void Start ()
	{
		strReferralCode = PlayerPrefs.GetString("myReferralCode");
	}
	
	void OnMouseDown()
	{
		b = !b;
	}
	
	void OnGUI()
	{
		if (b)
		{
			GUIStyle nameStyle = new GUIStyle(GUI.skin.textField);
			nameStyle.fontSize = 25;
			
			float centerX = Screen.width;
			float centerY = Screen.height;
			
			// Halving the screen size and subtracting half of 400×40 centers the field, so
			// 1280×720 places it at (440, 340). Input stops at 20 characters.
			stringToEdit = GUI.TextField (new Rect (centerX/2 - 200, centerY/2 - 20, 400, 40), stringToEdit, 20, nameStyle);
			print("strReferralCode != stringToEdit  =  " + (strReferralCode != stringToEdit));
			// Both buttons close the field, but only OK with an acceptable code contacts the
			// server.
			if (GUI.Button (new Rect (10, 60, 40, 25), "OK") && 
			    strReferralCode != stringToEdit && stringToEdit != string.Empty)
			{
				b = false;
				incrementReferralCodeUsedCount(stringToEdit);
			}
			
			if (GUI.Button (new Rect (60, 60, 60, 25), "Cancel"))
			{
				b = false;
			}
		}
	}
	
	private void incrementReferralCodeUsedCount(string pReferralCodeToBeChecked)
	{
		IDictionary<string, object> slothParameters = new Dictionary<string, object>();
		slothParameters.Add("referral_code", pReferralCodeToBeChecked);

		ParseCloud.CallFunctionAsync<string>("referral_code_function", slothParameters).ContinueWith(t => {
			print(">>>>>>  " + t.Result);
			if (t.Result == "count_updated")
			{
				var query = ParseObject.GetQuery("UserDataTable")
					.WhereEqualTo("user_name", "temp_user2");
				// The row lookup runs only after the cloud call succeeds, inside that call's
				// continuation.
				query.FirstAsync().ContinueWith(t2 => {
					var yourProfile = t2.Result;
					yourProfile.Increment("referral_used");
					yourProfile.SaveAsync();
				});
			}
		});
	}
}
