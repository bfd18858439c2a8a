/*
 * Drives a sound toggle whose state a (0 on, 1 muted) comes from the Sound PlayerPrefs key and
 * sets AudioListener.volume. A press hides this sprite and shows the on or off overlay. Twenty
 * frames after release, Update flips a, swaps the sprite, saves the value and hides both overlays.
 */
using UnityEngine;

public class SoundOn : MonoBehaviour {
	public Sprite Mute;
	public Sprite UnMute;
	public static int a = 1;
	int count = 0;
	bool mouseup;
	public Transform on,off;
	// Use this for initialization
	void Start () {
		// A missing key reads as 0, so sound starts on; values other than 0 and 1 change nothing.
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			a = 0;
			AudioListener.volume=1;
			gameObject.GetComponent<SpriteRenderer>().sprite = UnMute;
			on.GetComponent<Renderer>().enabled=false;
			off.GetComponent<Renderer>().enabled = false;
		}
		else if(PlayerPrefs.GetInt ("Sound") == 1){
			a = 1;
			gameObject.GetComponent<SpriteRenderer>().sprite = Mute;
			AudioListener.volume = 0f;
			on.GetComponent<Renderer>().enabled=false;
			off.GetComponent<Renderer>().enabled = false;
		}
	}

	// Update is called once per frame
	void Update () {
		if (mouseup) 
				count++;
		if (count >= 20) {
				GetComponent<Renderer>().enabled=true;
				if(a==1) {
			gameObject.GetComponent<SpriteRenderer>().sprite = UnMute;
					PlayerPrefs.SetInt("Sound", 0);
					AudioListener.volume = 1;
				
				a=0;
					on.GetComponent<Renderer>().enabled=false;
					off.GetComponent<Renderer>().enabled = false;
						}
				else if(a==0){
					gameObject.GetComponent<SpriteRenderer>().sprite = Mute;
					PlayerPrefs.SetInt("Sound", 1);
					AudioListener.volume = 0;
					a=1;
					on.GetComponent<Renderer>().enabled=false;
					off.GetComponent<Renderer>().enabled = false;
				}	
				mouseup = false;
				count = 0;
						
		}
	}
	void OnMouseDown() {
		GetComponent<Renderer>().enabled=false;
		if(a==0) {
			on.GetComponent<Renderer>().enabled=true;
			off.GetComponent<Renderer>().enabled=false;
		}
		if (a == 1) 
		{
			// While muted, the listener is raised to 1 so the click can be heard, and the toggle
			// that follows keeps it at 1 as sound turns on.
			AudioListener.volume = 1;
			off.GetComponent<Renderer>().enabled=true;
			on.GetComponent<Renderer>().enabled=false;
			GetComponent<AudioSource>().volume = 0.58f;
			GetComponent<AudioSource>().Play ();
			count=0;
		}
	}
	
	void OnMouseUp()
	{
		mouseup = true;
	}
}
