using UnityEngine;
using System;
using System.Threading.Tasks;
using Parse;

public class parseLogin1 : MonoBehaviour
{
	public GUIText txtIMEI;
	public GUIText txtReferralCode;
	public GUIText txtFB;
	
	static private int increase_coin = 50;
	
	private string strIMEI;
	private string strReferralCode;
	private static string strFB;
	
	int referralUsedCount = 0;
	int perReferralValue = 100;
	
	private static string fbUserId;
	
	int coinsToAdd;
	bool allowToIncrementPref2 = false;
	private static bool allowToEditOldData = false;
	private static bool allowToEditOldData_1 = false;
	
	private bool imeiCountReady = false;
	private int imeiCount;
	
	private static string updatedRefCode;
	private static string updatedRefCode_1;
	private static int updatedRefUsed;
	private static int updatedRefUsed_1;
	
	// Use this for initialization
	void Start ()
	{
		#if UNITY_EDITOR
		#else
		referralUsedCount = PlayerPrefs.GetInt("referralUsedCount");
		if (PlayerPrefs.GetString("myReferralCode") == string.Empty)
		{
			int rndRef = UnityEngine.Random.Range(10000000,99999999);
			print("myReferralCode = " + rndRef);
			PlayerPrefs.SetString("myReferralCode", string.Empty + rndRef);
			PlayerPrefs.Save();
		}
		
		strReferralCode = PlayerPrefs.GetString("myReferralCode");
		print("str myReferralCode = " + strReferralCode);
		
		txtReferralCode.text = "myReferralCode = " + strReferralCode;
		
		if (ParseUser.CurrentUser == null)
		{
			if (PlayerPrefs.GetString("user_name") == string.Empty)
			{
				// User info is not present in pref
				// get IMEI and check whether this imei is present in the table
				
				AndroidJavaObject phoneManager = new AndroidJavaObject("android.telephony.TelephonyManager");
				strIMEI = phoneManager.Call<string>("getDeviceId");
				
				
				txtIMEI.text = "IMEI ==> " + strIMEI;
				
				var query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", strIMEI);
				query.CountAsync().ContinueWith(t => {
					imeiCount = t.Result;
					imeiCountReady = true;
				});
				
			}
			else
			{
				txtIMEI.text = "pref not null : " + PlayerPrefs.GetString("user_name");
			}
		}
		else
		{
			txtIMEI.text = "user not null : " + ParseUser.CurrentUser.Username;
		}
		
		if (ParseUser.CurrentUser != null)
		{
			var query1 = ParseObject.GetQuery("UserDataTable")
				.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			query1.FirstAsync().ContinueWith(t => {
				var yourProfile = t.Result;
				print("referral_used b ====> " + referralUsedCount);
				int referral_used = yourProfile.Get<int>("referral_used");
				print("referral_used a ====> " + referral_used);
				if (referral_used > referralUsedCount)
				{
					int referralCountToIncrement = referral_used - referralUsedCount;
					coinsToAdd = referralCountToIncrement * perReferralValue;
					referralUsedCount = referral_used;
					
					allowToIncrementPref2 = true;
				}
			});
		}

		#endif // Editor
	}
	
	private void createParseUser(string pStrIMEI)
	{
		var signUpUser = new ParseUser()
		{
			Username = pStrIMEI,
			Password = pStrIMEI
		};
		
		signUpUser.SignUpAsync();
	}
	
	private void createParseObject(string pStrIMEI)
	{
		ParseObject userData = new ParseObject("UserDataTable");
		userData["user_name"] = pStrIMEI;
		userData["fb_id"] = "fb_001";
		userData["referral_code"] = strReferralCode;
		userData["referral_used"] = 0;
		userData["current_level"] = PlayerPrefs.GetInt("current_level");
		userData["total_coin_count"] = PlayerPrefs.GetInt("coins");
		userData["total_hint_used_count"] = PlayerPrefs.GetInt("total_hint_used_count");
		
		userData.SaveAsync();
	}
	
	private static void loginParseUser(string pUserName)
	{
		ParseUser.LogInAsync(pUserName, pUserName);
		PlayerPrefs.SetString("user_name", pUserName);
		PlayerPrefs.Save();
	}
	
	public static void LoginCallback(FBResult result)
	{
		if (!FB.IsLoggedIn)
		{
			PlayerPrefs.SetInt("callfb",0);
			PlayerPrefs.Save();
			return;
		}
		fbUserId = FB.UserId;
		MyInteractiveConsole.CallAppRequestAsFriendSelector();
		splash.fbuseridfound = true;
		PlayerPrefs.SetInt("callfb",1);
		PlayerPrefs.Save();
		int thisPlayerCoinBalance = PlayerPrefs.GetInt("coins");
		thisPlayerCoinBalance += increase_coin;
		PlayerPrefs.SetInt("coins", thisPlayerCoinBalance);
		PlayerPrefs.Save();
		print("fb callback : " + FB.UserId);
		strFB = FB.UserId;
		
		// An older account is another player's row with this Facebook id, not the signed-in one's.
		var query = ParseObject.GetQuery("UserDataTable")
			.WhereEqualTo("fb_id", FB.UserId).Where(r => r.Get<string>("user_name") != ParseUser.CurrentUser.Username);
		query.CountAsync().ContinueWith(t => {
			int count = t.Result;
			print("count : " + count);
			if (count >= 1)
			{
				ParseUser.LogOut();
				changeUserToOlder();
			}
			else
			{
				updateCurrentUserFbId();
			}
		});
	}
	
	private static void updateCurrentUserFbId()
	{
		var query = ParseObject.GetQuery("UserDataTable")
			.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
		query.FirstAsync().ContinueWith(t => {
			var yourProfile = t.Result;
			yourProfile["fb_id"] = FB.UserId;
			yourProfile.SaveAsync();
		});
		
		if (!ParseFacebookUtils.IsLinked(ParseUser.CurrentUser))
		{
			print("link fb user : " + ParseUser.CurrentUser.Username);
			Task link = ParseFacebookUtils.LinkAsync(ParseUser.CurrentUser, FB.UserId, 
			                                         FB.AccessToken, DateTime.Now);
		}
	}
	
	private static void changeUserToOlder()
	{
		var query = ParseObject.GetQuery("UserDataTable")
			.WhereEqualTo("fb_id", FB.UserId);
		query.FirstAsync().ContinueWith(t => {
			var yourProfile = t.Result;
			string userName = yourProfile.Get<string>("user_name");
			updatedRefCode = yourProfile.Get<string>("referral_code");
			updatedRefUsed = yourProfile.Get<int>("referral_used");
			allowToEditOldData = true;
			loginParseUser(userName);
		});
	}
	
	private static void changeUserToOlder_1(string pUserName)
	{
		var query = ParseObject.GetQuery("UserDataTable")
			.WhereEqualTo("user_name", pUserName);
		query.FirstAsync().ContinueWith(t => {
			var yourProfile = t.Result;
			string userName = yourProfile.Get<string>("user_name");
			updatedRefCode_1 = yourProfile.Get<string>("referral_code");
			updatedRefUsed_1 = yourProfile.Get<int>("referral_used");
			allowToEditOldData_1 = true;
			loginParseUser(userName);
		});
	}
	
	// Update is called once per frame
	void Update ()
	{
		txtFB.text = fbUserId;
		
		if (imeiCountReady == true)
		{
			imeiCountReady = false;
			int count = imeiCount;
			print("count : " + count);
			// IMEI not present means a new user. Create a new object in the table and login
			if (count >= 1)			// IMEI present means existing player so login with previous data
			{
				changeUserToOlder_1(strIMEI);
				PlayerPrefs.SetString("user_name", strIMEI);
				PlayerPrefs.Save();
			}
			else
			{
				createParseUser(strIMEI);
				createParseObject(strIMEI);
				PlayerPrefs.SetString("user_name", strIMEI);
				PlayerPrefs.Save();
			}
		}
		
		if (allowToIncrementPref2 == true)
		{
			incrementPlayerPref2();
		}
		
		if (allowToEditOldData == true)
		{
			allowToEditOldData = false;
			PlayerPrefs.SetString("myReferralCode", string.Empty + updatedRefCode);
			PlayerPrefs.SetInt("referralUsedCount", updatedRefUsed);
			PlayerPrefs.Save();
		}
		
		if (allowToEditOldData_1 == true)
		{
			allowToEditOldData_1 = false;
			PlayerPrefs.SetString("myReferralCode", string.Empty + updatedRefCode_1);
			PlayerPrefs.SetInt("referralUsedCount", updatedRefUsed_1);
			PlayerPrefs.Save();
		}
	}
	
	private void incrementPlayerPref2()
	{
		allowToIncrementPref2 = false;
		PlayerPrefs.SetInt("referralUsedCount", referralUsedCount);
		int thisPlayerCoinBalance = PlayerPrefs.GetInt("coins");
		thisPlayerCoinBalance += coinsToAdd;
		PlayerPrefs.SetInt("coins", thisPlayerCoinBalance);
		PlayerPrefs.Save();
	}
}
