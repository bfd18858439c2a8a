/*
 * Acts on the frame after a mouse release, once button_click.count reaches one. In the MainScreen
 * scene it loads Packs for an object named play or InfoPage for one named info. It also restores
 * Time.timeScale to 1 and clears the shared count.
 */
using UnityEngine;
using System.Collections.Generic;

public class global_levels : MonoBehaviour {
	bool mouseup;
	private static Dictionary<string, int> ca;
	private static Dictionary<string, int> cb;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (mouseup) {
						button_click.count++;
				}	
		if (button_click.count >= 1) {
				GetComponent<Renderer>().enabled = true;
				switch (Application.loadedLevelName) {
						case "MainScreen":
								switch (transform.name) {
										case "play":
												Application.LoadLevel ("Packs");
												break;
										case "info":
												Application.LoadLevel ("InfoPage");
												break;
										default:
												break;
								}
								break;
						default:
							break;
				}
			
				Time.timeScale = 1;
				mouseup = false;
				button_click.count=0;
		}
	}
	void OnMouseUp() {
		mouseup = true;
	}
}
