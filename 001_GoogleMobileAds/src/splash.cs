using UnityEngine;

public class splash : MonoBehaviour
{

	public float time ;
    public GUIText txtcur_user;
    public static bool referral;

    private GameObject loader;

	// Use this for initialization

    public static bool fbuseridfound = false;
	void Start ()
	{
        // Keeps the screen awake for the rest of the game.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        print(PlayerPrefs.GetInt("SetLevelFirst"));
        // An unset SetLevelFirst reads 0. MainBack sets it on the main screen, so LevelCount is
        // reset to 1 only on launches before the main screen was first reached.
        if (PlayerPrefs.GetInt("SetLevelFirst") == 0)
        {
            PlayerPrefs.SetInt("LevelCount", 1);
        }

        if (PlayerPrefs.GetInt("Referral") == 0)
        {
            referral = true;
        }

        loader = GameObject.Find("loading_txt");
        loader.renderer.enabled = false;
        time = 0;
       
	}

	// Update is called once per frame

	void Update ()
	{

        if (!string.IsNullOrEmpty(FB.UserId))
        {
            // Once set, this flag is never cleared here.
            fbuseridfound = true;
        }

		time += 1f * Time.deltaTime;
        // The loading hint appears after 1 s, and the main menu loads after 5 s.
        if(time >= 1.0f)
        {
            loader.renderer.enabled = true;
        }

        if(time >= 5.0f)
        {
            Application.LoadLevel("MainScreen");
            time = 0;
        }
        
        
	}
}
