/*
 * Each object carrying this component casts one ray per frame from its own position, but only if
 * its name matches one of the listed strings, and stores the result in static fields that every
 * instance and any other script share. Eight names cast along Vector3.right and five cast along
 * Vector3.down. Each name owns one group of three fields: the M field holds its transform, the H
 * field its last hit, and the D field the distance to that hit. Because the fields are static,
 * only one object per name can report. If two objects share a name, whichever updates later in a
 * frame overwrites the other.
 */
using UnityEngine;

public class ForJoin144 : MonoBehaviour {
	public static Transform MjR;
	public static Transform MaR;
	public static Transform Mh1R;
	public static Transform Mf1R;
	public static Transform Mr1R;
	public static Transform Me2R;
	public static Transform Ma1R;
	public static Transform MvR;
	
	public static Transform MyD;
	public static Transform Mo1D;
	public static Transform Mt1D;
	public static Transform Mo2D;
	public static Transform Mi2D;
	

	// v is for what Raycast uses:
	private Vector3 v;

	public static RaycastHit HjR;
	public static RaycastHit HaR;
	public static RaycastHit Hh1R;
	public static RaycastHit Hf1R;
	public static RaycastHit Hr1R;
	public static RaycastHit He2R;
	public static RaycastHit Ha1R;
	public static RaycastHit HvR;
	
	public static RaycastHit HyD;
	public static RaycastHit Ho1D;
	public static RaycastHit Ht1D;
	public static RaycastHit Ho2D;
	public static RaycastHit Hi2D;


	public static float DjR;
	public static float DaR;
	public static float Dh1R;
	public static float Df1R;
	public static float Dr1R;
	public static float De2R;
	public static float Da1R;
	public static float DvR;

	public static float DyD;
	public static float Do1D;
	public static float Dt1D;
	public static float Do2D;
	public static float Di2D;

	// Use this for initialization
	void Start () {
		v = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Both branches give a z of -1, so every ray starts in the plane z = -1 whatever depth the
		// object sits at. Only x and y follow the object.
		if (transform.position.z == -1) {
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);	
		} else {
			v = new Vector3 (transform.position.x, transform.position.y, -1);
		}


		// Names are compared exactly and are case-sensitive. An object whose name is not listed
		// still rebuilds v but sets no shared field.
		if (transform.name == "j") {
			RaycastHit HjN;                              
			// The hit field keeps its last value when the ray misses and the distance becomes
			// infinite, so a reader sees no stale neighbour after a tile moves away from the line.
			if (Physics.Raycast (v, Vector3.right, out HjN)) {
				HjR = HjN;
				// No maximum distance or layer mask is passed, so the hit is the nearest collider
				// anywhere to the right. For example, a ray from x = 2 that meets a collider face
				// at x = 3.5 gives 1.5.
				DjR = HjN.distance;
				// The direction has length 1, so the debug line is one unit long whatever the hit
				// distance. It shows only in the Scene view.
				Debug.DrawRay (v, Vector3.right, Color.red);  
			} else {
				DjR = Mathf.Infinity;
			}
			// The transform is published on every frame, hit or miss. Until this object's first
			// Update runs, MjR stays null.
			MjR = transform;
		}

		if (transform.name == "a") {
			RaycastHit HaN;
			if (Physics.Raycast (v, Vector3.right, out HaN)) {
				HaR = HaN;
				DaR = HaN.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DaR = Mathf.Infinity;
			}
			MaR = transform;
		}

		if (transform.name == "h1") {
			RaycastHit Hh1N;
			if (Physics.Raycast (v, Vector3.right, out Hh1N)) {
				Hh1R = Hh1N;
				Dh1R = Hh1N.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dh1R = Mathf.Infinity;
			}
			Mh1R = transform;
		}

		if (transform.name == "f1") {
			RaycastHit Hf1N;
			if (Physics.Raycast (v, Vector3.right, out Hf1N)) {
				Hf1R = Hf1N;
				Df1R = Hf1N.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Df1R = Mathf.Infinity;
			}
			Mf1R = transform;
		}

		if (transform.name == "r1") {
			RaycastHit Hr1N;
			if (Physics.Raycast (v, Vector3.right, out Hr1N)) {
				Hr1R = Hr1N;
				Dr1R = Hr1N.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dr1R = Mathf.Infinity;
			}
			Mr1R = transform;
		}

		if (transform.name == "e2") {
			RaycastHit He2N;
			if (Physics.Raycast (v, Vector3.right, out He2N)) {
				He2R = He2N;
				De2R = He2N.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				De2R = Mathf.Infinity;
			}
			Me2R = transform;
		}

		if (transform.name == "a1") {
			RaycastHit Ha1N;
			if (Physics.Raycast (v, Vector3.right, out Ha1N)) {
				Ha1R = Ha1N;
				Da1R = Ha1N.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Da1R = Mathf.Infinity;
			}
			Ma1R = transform;
		}

		if (transform.name == "v") {
			RaycastHit HvN;
			if (Physics.Raycast (v, Vector3.right, out HvN)) {
                HvR = HvN;
                DvR = HvN.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
                DvR = Mathf.Infinity;
			}
			MvR = transform;
		}
		

		// The downward group works like the rightward one. It uses Vector3.down, and its fields
		// end in D.
		if (transform.name == "y") {
			RaycastHit HyN;                              
			if (Physics.Raycast (v, Vector3.down, out HyN)) {
				HyD = HyN;
				DyD = HyN.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);  
			} else {
				DyD = Mathf.Infinity;
			}
			MyD = transform;
		}

		if (transform.name == "o1") {
			RaycastHit Ho1N;                              
			if (Physics.Raycast (v, Vector3.down, out Ho1N)) {
				Ho1D = Ho1N;
				Do1D = Ho1N.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);  
			} else {
				Do1D = Mathf.Infinity;
			}
			Mo1D = transform;
		}
		
		if (transform.name == "t1") {
			RaycastHit Ht1N;                              
			if (Physics.Raycast (v, Vector3.down, out Ht1N)) {
				Ht1D = Ht1N;
				Dt1D = Ht1N.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);  
			} else {
				Dt1D = Mathf.Infinity;
			}
			Mt1D = transform;
		}
		
		if (transform.name == "o2") {
			RaycastHit Ho2N;                              
			if (Physics.Raycast (v, Vector3.down, out Ho2N)) {
				Ho2D = Ho2N;
				Do2D = Ho2N.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);  
			} else {
				Do2D = Mathf.Infinity;
			}
			Mo2D = transform;
		}
		
		if (transform.name == "i2") {
			RaycastHit Hi2N;                              
			if (Physics.Raycast (v, Vector3.down, out Hi2N)) {
				Hi2D = Hi2N;
				// After a miss, Hi2D still holds the previous hit, and only Di2D changes. Readers
				// need the distance to tell a current hit from an old one.
				Di2D = Hi2N.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);  
			} else {
				Di2D = Mathf.Infinity;
			}
			Mi2D = transform;
		}


		
	}
}
