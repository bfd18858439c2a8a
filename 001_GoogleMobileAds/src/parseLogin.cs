using UnityEngine;
using System.Threading.Tasks;
using Parse;

public class parseLogin : MonoBehaviour
{
	public GUIText txtIMEI;
	public GUIText txtReferralCode;
	public GUIText txtFB;
	
	private string strIMEI;
	private string strReferralCode;
	private static string strFB;
	private static string temp;
	
	private bool imeiCountReady = false;
	private int imeiCount;
	
	// Use this for initialization
	void Start ()
	{
		#if UNITY_EDITOR
		#else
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
		PlayerPrefs.SetInt("callfb",1);
		PlayerPrefs.Save();
		print("fb callback : " + FB.UserId);
		strFB = FB.UserId;
		var query = ParseObject.GetQuery("UserDataTable")
			.WhereEqualTo("fb_id", FB.UserId);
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
			                                         FB.AccessToken, System.DateTime.Now);
		}
	}
	
	private static void changeUserToOlder()
	{
		var query = ParseObject.GetQuery("UserDataTable")
			.WhereEqualTo("fb_id", FB.UserId);
		query.FirstAsync().ContinueWith(t => {
			var yourProfile = t.Result;
			string userName = yourProfile.Get<string>("user_name");
			loginParseUser(userName);
		});
	}
	
	// Update is called once per frame
	void Update ()
	{
		txtFB.text = strFB;
		
		if (imeiCountReady == true)
		{
			imeiCountReady = false;
			int count = imeiCount;
			print("count : " + count);
			// IMEI not present means a new user. Create a new object in the table and login
			if (count >= 1)			// IMEI present means existing player so login with previous data
			{
				loginParseUser(strIMEI);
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
	}
}
