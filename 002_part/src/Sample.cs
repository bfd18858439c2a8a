/*
 * Draws four full-width buttons every GUI pass, at rows 0, 2, 3 and 5 of a ten-row split of the
 * screen height. Each click writes a console line and reports to FlurryManager: a bare event, two
 * variants of one event that carry type and level strings, or an error.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Sample : MonoBehaviour
{
	public virtual void OnGUI ()
	{
		if (GUI.Button (new Rect (0, 0, Screen.width, Screen.height / 10), "Event 1")) {
			Debug.Log ("event 1");	
			FlurryManager.logEvent ("Event 1");
		}
		// Each top edge is a multiple of a tenth of the integer Screen.height, with the row height
		// truncated by integer division.
		if (GUI.Button (new Rect (0, Screen.height * 2 / 10, Screen.width, Screen.height / 10), "Event 2 - A")) {
			Debug.Log ("event 2 - A");	
			
			FlurryManager.logEvent ("Event 2", new Hash {
				{
					"type",
					"A"
				},	
				{
					"level",
					"3"
				}
			});
		}
		if (GUI.Button (new Rect (0, Screen.height * 3 / 10, Screen.width, Screen.height / 10), "Event 2 - B")) {
			Debug.Log ("event 2 - B");	
			
			FlurryManager.logEvent ("Event 2", new Hash {
				{
					"type",
					"B"
				},	
				{
					"level",
					"1"
				}
			});
		}		
		
		if (GUI.Button (new Rect (0, Screen.height * 5 / 10, Screen.width, Screen.height / 10), "Error")) {
			Debug.Log ("sample error");	
			FlurryManager.onError ("error", "sample error", "Sample Exception");
		}		
	}
}
