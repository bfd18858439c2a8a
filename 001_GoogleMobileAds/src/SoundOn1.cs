/*
 * Toggles sound on mouse release with no delay and no overlays, using the Sound PlayerPrefs key
 * that SoundOn also uses but keeping its own static a.
 */
using UnityEngine;

public class SoundOn1 : MonoBehaviour {
	public Sprite Mute;
	public Sprite UnMute;
	public static int a = 1;
	int count = 0;
	bool mouseup;
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			a = 0;
			AudioListener.volume=1;
			gameObject.GetComponent<SpriteRenderer>().sprite = UnMute;
		}
		else if(PlayerPrefs.GetInt ("Sound") == 1){
			a = 1;
			gameObject.GetComponent<SpriteRenderer>().sprite = Mute;
			AudioListener.volume = 0f;
		}
	}	

	void OnMouseDown() {
		GetComponent<Renderer>().enabled=false;
		// While muted, the listener is raised to 1 so the click plays, and the release that
		// follows unmutes and keeps it at 1.
		if (a == 1) 
		{
			AudioListener.volume = 1;
			GetComponent<AudioSource>().volume = 0.58f;
			GetComponent<AudioSource>().Play ();
			count=0;
		}
	}

	void OnMouseUp()
	{
		GetComponent<Renderer>().enabled=true;
		if (a == 1) {
			gameObject.GetComponent<SpriteRenderer>().sprite = UnMute;
			PlayerPrefs.SetInt("Sound", 0);
			AudioListener.volume = 1;
			
			a=0;
		}
		else if(a==0){
			gameObject.GetComponent<SpriteRenderer>().sprite = Mute;
			PlayerPrefs.SetInt("Sound", 1);
			AudioListener.volume = 0;
			a=1;
		}	
	}
}
