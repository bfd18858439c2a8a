/*
 * Close button for the level picture box. A click sets the static ok1 flag. While ok1 stays true,
 * every frame clears ProfilePic.img1, hides bg and box, and destroys each entry in
 * MyMenuScript.picHolderList.
 */
using UnityEngine;

public class ok : MonoBehaviour {
    public GameObject bg;
    public GameObject box;
    public static bool ok1 = false;
	// Use this for initialization
	void Start () {
        ok1 = false;
    }
	
	// Update is called once per frame
	void Update () {
        if (ok1==true)
        {
            ProfilePic.img1 = false;
            bg.gameObject.SetActive(false);
            box.SetActive(false);
            for (int i = 0; i < MyMenuScript.picHolderList.Count; i++)
            {
                Destroy(MyMenuScript.picHolderList[i]);
            }
        
        }

    }
    void OnMouseDown()
    {
        ok1 = true;
    }
}
