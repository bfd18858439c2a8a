using UnityEngine;

public class PicMsg : MonoBehaviour {

    public GameObject msg;
	// Use this for initialization
	void Start () {
        msg.gameObject.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {
        // Mirrors ProfilePic.img1 every frame, so msg is shown only while that flag is true.
        if (ProfilePic.img1 == true)
        {
            msg.gameObject.SetActive(true);

        }
        if (ProfilePic.img1 == false)
        {
            msg.gameObject.SetActive(false);
        }

    }
}
