/*
 * Picture button that opens a level. Start takes the level number from the object's name and hides
 * the box unless the "callfb" pref is 1. A click raises the static img1 flag that PicMsg and ok
 * read.
 */
using UnityEngine;

public class ProfilePic : MonoBehaviour {
    public GameObject bg;
    public GameObject box;
    public int levNumber;
    // Use this for initialization
    public static bool img1 = false;
	void Start () {
        string st=transform.name;
        // Drops the first three characters of the name, so a name like "abc12" gives level 12.
        string levelName = st.Remove(0, 3);
        levNumber = System.Convert.ToInt16(levelName);
        img1 = false;
        if (PlayerPrefs.GetInt("callfb") != 1)
        {
            box.SetActive(false);
        }
        if (PlayerPrefs.GetInt("callfb") == 1)
        {
            gameObject.SetActive(true);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown()
    {
        img1 = true;
        for (int i = 0; i < MyMenuScript.picHolderList.Count; i++)
        {
            Destroy(MyMenuScript.picHolderList[i]);
        }
        ok.ok1 = false;
        bg.gameObject.SetActive(true);
        box.SetActive(true);
        StartCoroutine(MyMenuScript.Lev(levNumber));
    }
}
