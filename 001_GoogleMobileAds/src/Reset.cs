/*
 * Reloads the current scene once the shared button_click.count reaches one, which a mouse release
 * on this object causes on the next frame.
 */
using UnityEngine;

public class Reset : MonoBehaviour {

	bool mouseup;
	void Start () {
		
	}
	
	void Update () {
		if (mouseup) 
						button_click.count++;
				if (button_click.count >= 1) 
						{
								GetComponent<Renderer>().enabled=true;
								Application.LoadLevel (Application.loadedLevel);
								mouseup = false;
								button_click.count = 0;
		}
						
				
			
}
	void OnMouseUp() {
		mouseup = true;
	}
}
