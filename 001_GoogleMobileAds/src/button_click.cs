using UnityEngine;

public class button_click : MonoBehaviour {
	public static int count = 0;
	public int c;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		c = count;
	}
	/// <summary>
	/// Pressing hides the button, plays its sound and zeroes the shared count. Release handlers
	/// then raise the count to trigger their action.
	/// </summary>
	void OnMouseDown() {
		GetComponent<Renderer>().enabled=false;
		GetComponent<AudioSource>().volume = 1f;
		GetComponent<AudioSource>().Play ();
		count = 0;
	}
}
