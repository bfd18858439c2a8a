/*
 * Shows a four-page info screen. A press on an object named next or previous moves the shared
 * index i_info.i. Twenty frames after the release, the page and progress sprites switch to the
 * matching pair. An index below 1 or above 4 loads MainScreen, and Escape does so at any time.
 */
using UnityEngine;

public class infobutton : MonoBehaviour {
    public Sprite l1;
    public Sprite l2;
    public Sprite l3;
    public Sprite l4;
    public Sprite p1;
    public Sprite p2;
    public Sprite p3;
    public Sprite p4;
    public GameObject page;
    public GameObject progress;
    /// <summary>
    /// Frames counted after release; OnMouseDown resets it, so every press restarts the delay.
    /// </summary>
    private int count = 0;
    private bool mouseup=false;
    // Use this for initialization
    private void Start() {
        page.GetComponent<SpriteRenderer>().sprite = l1;
        progress.GetComponent<SpriteRenderer>().sprite = p1;
    }
    private void OnMouseDown() {
	    if(transform.name=="next")
		    i_info.i++;
	    if(transform.name=="previous")
		    i_info.i--;
		
        GetComponent<AudioSource>().volume = 0.58f;
        GetComponent<AudioSource>().Play();
        count = 0; 
    }
// Update is called once per frame 
    private void Update() {
        if (mouseup)
            count++;

        // Twenty Update calls after release the page changes; clearing mouseup and count here
        // makes that happen once per click.
        if (count >= 20) {
	        GetComponent<Renderer>().enabled=true;
            if(i_info.i<=0)
			{
				Application.LoadLevel("MainScreen");
			}
			if(i_info.i==1)
			{
				page.GetComponent<SpriteRenderer>().sprite = l1;
                progress.GetComponent<SpriteRenderer>().sprite = p1;
			}
			if(i_info.i==2)
			{
				page.GetComponent<SpriteRenderer>().sprite = l2;
                progress.GetComponent<SpriteRenderer>().sprite = p2;
			}
			if(i_info.i==3)
			{
				page.GetComponent<SpriteRenderer>().sprite = l3;
                progress.GetComponent<SpriteRenderer>().sprite = p3;
			}
			if(i_info.i==4)
			{
				page.GetComponent<SpriteRenderer>().sprite = l4;
                progress.GetComponent<SpriteRenderer>().sprite = p4;
			}
			if(i_info.i>=5)
			{
				Application.LoadLevel("MainScreen");
			}
            mouseup = false;
            count = 0;
        }
        if(Input.GetKeyDown(KeyCode.Escape)){
            Application.LoadLevel("MainScreen");
        }
    }

    private void OnMouseUp() {
        mouseup = true;
    }
}
