using UnityEngine;

public class glo_cam : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The value 1 is consumed once: zoom resets to 14 and the field goes back to 0.
		if (global_pause.f == 1) {
						GetComponent<Camera>().orthographicSize = 14f;
						global_pause.f = 0;
		}
	
	}
}
