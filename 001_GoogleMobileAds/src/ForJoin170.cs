/*
 * Casts one physics ray per frame from each tile that carries this script, and publishes the
 * result in static fields that other code can read. Update builds the ray origin from the tile's x
 * and y with z forced to -1. It then matches the GameObject's name against a fixed list of
 * strings. Names in the first group cast along +x and write the R-suffixed fields. Names in the
 * second group cast along -y and write the D-suffixed fields. For each name it stores the hit
 * (H…), the distance (D…) and the casting transform (M…), so readers can use them without holding
 * a reference to the tile.
 */
using UnityEngine;

/// <summary>
/// Every instance runs the same Update, and the name picks its branch. All the name strings are
/// distinct, so an instance takes at most one branch and casts at most one ray per frame, and a
/// name outside the list casts nothing.
/// </summary>
public class ForJoin170 : MonoBehaviour {
	/// <summary>
	/// Each M field holds the transform that last ran the branch for that name. It is null until
	/// such a tile has updated once.
	/// </summary>
	public static  Transform MrR;
	public static  Transform MbR;
	public static  Transform Ml3R;
	public static  Transform Mr2R;
	public static  Transform Mo3R;
	public static  Transform Ma2R;
	public static  Transform Mt3R;
	public static  Transform Mi3R;
	public static  Transform Mk2D;
	public static  Transform Ma5D;
	public static  Transform Mo8R;
	public static  Transform Ms3R;
	public static  Transform MlD;
	public static  Transform MvD;
	public static  Transform Ml4D;
	public static  Transform Mt1D;
	public static  Transform Mt2D;
	public static  Transform MmD;
	public static  Transform Ma3D;
	public static  Transform Mt4D;
	public static  Transform Mu2D;
	public static  Transform Mr6D;
	public static  Transform Ma4D;
	/// <summary>
	/// Ray origin, rebuilt at the start of every Update before any branch reads it.
	/// </summary>
	Vector3 v;

	/// <summary>
	/// Each H field holds the last hit for its name and is a default RaycastHit until the first
	/// hit. Outside the "r" branch, a miss does not overwrite the field, so the old hit outlives
	/// the contact.
	/// </summary>
	public static RaycastHit HrR;
	public static RaycastHit HbR;
	public static RaycastHit Hl3R;
	public static RaycastHit Hr2R;
	public static RaycastHit Ho3R;
	public static RaycastHit Ha2R;
	public static RaycastHit Ht3R;
	public static RaycastHit Hi3R;
	public static RaycastHit Hk2D;
	public static RaycastHit Ha5D;
	public static RaycastHit Ho8R;
	public static RaycastHit Hs3R;
	public static RaycastHit HlD;
	public static RaycastHit HvD;
	public static RaycastHit Hl4D;
	public static RaycastHit Ht1D;
	public static RaycastHit Ht2D;
	public static RaycastHit HmD;
	public static RaycastHit Ha3D;
	public static RaycastHit Ht4D;
	public static RaycastHit Hu2D;
	public static RaycastHit Hr6D;
	public static RaycastHit Ha4D;

	/// <summary>
	/// Distance from the z = -1 origin to the hit point in world units; it stays 0 until the tile
	/// first casts, and becomes infinite on a miss.
	/// </summary>
	public static float DrR;
	/// <summary>
	/// Distances for the other names follow the same rule as DrR. Because every branch writes
	/// infinity on a miss, comparing the distance to a threshold is the reliable test for contact,
	/// not whether the H field looks filled.
	/// </summary>
	public static float DbR;
	public static float Dl3R;
	public static float Dr2R;
	public static float Do3R;
	public static float Da2R;
	public static float Dt3R;
	public static float Di3R;
	public static float Dk2D;
	public static float Da5D;
	public static float Do8R;
	public static float Ds3R;
	public static float DlD;
	public static float DvD;
	public static float Dl4D;
	public static float Dt1D;
	public static float Dt2D;
	public static float DmD;
	public static float Da3D;
	public static float Dt4D;
	public static float Du2D;
	public static float Dr6D;
	public static float Da4D;
	// Use this for initialization
	void Start () {
	
		// Update overwrites v before any ray uses it, so this value is not what the casts read.
		v = transform.position;
	}
	
	// Update is called once per frame

	void Update () {

			// Both branches give a vector equal to the position with z set to -1. For example, a
			// tile at (2, 3, 0.5) casts from (2, 3, -1), and one already at z = -1 casts from its
			// own position. All rays therefore travel in the z = -1 plane.
			if (transform.position.z == -1f) {
			
				v = new Vector3(transform.position.x, transform.position.y,transform.position.z);
				
			} else {
			
				v = new Vector3(transform.position.x, transform.position.y,-1);
				
				}

				//////////////////right//////////////////
		if (transform.name == "r") {
			RaycastHit hit;
			// The ray has no length limit, so it reports the first collider anywhere to the right,
			// not only an adjacent tile; readers must compare the distance against their own gap.
			// The shared hit is cleared and the distance set to infinity each frame, so on a miss a
			// tile that moved away no longer looks touching its old neighbour.
			HrR = new RaycastHit ();
			DrR = Mathf.Infinity;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HrR = hit;
				// Example: a ray from x = 0 that meets a collider face at x = 1.5 gives a distance
				// of 1.5.
				DrR = hit.distance;

				// The direction has length 1, so the debug line is always one unit long whatever
				// the hit distance. It shows only in the editor views and has no effect on the
				// cast.
				Debug.DrawRay (v, Vector3.right, Color.red);
				
			}

			// This runs on a hit or a miss, so the M field is set as soon as a tile with this name
			// updates. If several objects share the name, each overwrites the same static fields,
			// and the one whose Update runs last in the frame wins.
			MrR = transform;
		}
		///////right end//////////
		/////////////////back//////////
		if (transform.name == "b") {
			// From here on, branches do not reset their hit before casting, so they differ from
			// "r" only in that a miss keeps the previous hit.
			RaycastHit hit;
			
		
			
			// The name comparison is exact and case-sensitive, so "B" or a copy named "b (1)"
			// skips this branch and leaves these fields untouched.
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HbR = hit;
				DbR = hit.distance;
				
				Debug.DrawRay (v, Vector3.right, Color.red);
				
			} else {
				DbR = Mathf.Infinity;
			}
			
			MbR = transform;
		}
		
		//////////back end/////////
		/////////////////left3//////////
		if (transform.name == "l3") {
			RaycastHit hit;
			
			
			
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hl3R = hit;
				Dl3R = hit.distance;
				
				
				Debug.DrawRay (v, Vector3.right, Color.red);
				
			} else {
				Dl3R = Mathf.Infinity;
			}
			
			Ml3R = transform;
		}
		
		///////left3 end/////////

	
		
		/////////////////right2//////////
		if (transform.name == "r2") {
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hr2R = hit;
				Dr2R = hit.distance;
				
				
				Debug.DrawRay (v, Vector3.right, Color.red);
				
			} else {
				Dr2R = Mathf.Infinity;
			}
			
			Mr2R = transform;
		}

		///////right2 end///////////

		
		/////////////////out3//////////
		if (transform.name == "o3") {
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Ho3R = hit;
				Do3R = hit.distance;
				
				
				Debug.DrawRay (v, Vector3.right, Color.red);
				
			} else {
				Do3R = Mathf.Infinity;
			}
			
			Mo3R = transform;
		}
	//////out3 end/////
		/////////////////a2//////////
		if (transform.name == "a2") {
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Ha2R = hit;
				Da2R = hit.distance;
				
				
				Debug.DrawRay (v, Vector3.right, Color.red);
				
			} else {
				Da2R = Mathf.Infinity;
			}
			
			Ma2R = transform;
		}
		
		///////a2 end/////////
		/////////////////t3//////////
		if (transform.name == "t3") {
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Ht3R = hit;
				Dt3R = hit.distance;
				
				
				Debug.DrawRay (v, Vector3.right, Color.red);
				
			} else {
				Dt3R = Mathf.Infinity;
			}
			
			Mt3R = transform;
		}
		
		///////t3 end/////////
		/////////////////i3//////////
		if (transform.name == "i3") {
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hi3R = hit;
				Di3R = hit.distance;
				
				
				Debug.DrawRay (v, Vector3.right, Color.red);
				
			} else {
				Di3R = Mathf.Infinity;
			}
			
			Mi3R = transform;
		}
		
		///////i3 end/////////
		/////////////////o8//////////
		if (transform.name == "o8") {
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Ho8R = hit;
				Do8R = hit.distance;
				
				
				Debug.DrawRay (v, Vector3.right, Color.red);
				
			} else {
				Do8R = Mathf.Infinity;
			}
			
			Mo8R = transform;
		}
		
		///////o8 end/////////
		/////////////////s3//////////
		if (transform.name == "s3") {
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hs3R = hit;
				Ds3R = hit.distance;
				
				
				Debug.DrawRay (v, Vector3.right, Color.red);
				
			} else {
				Ds3R = Mathf.Infinity;
			}
			
			Ms3R = transform;
		}
		
		///////s3 end/////////

//////////left/////////////////////
		if (transform.name == "l") {
			RaycastHit hit;
			
			// A miss leaves the previous downward hit in place and sets the distance to infinity.
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HlD = hit;
				DlD = hit.distance;
				
				
				Debug.DrawRay (v, Vector3.down, Color.red);
				
			} else {
				DlD = Mathf.Infinity;
			}
			
			MlD = transform;
		}
		
		///////left end/////////
		/////////////////v//////////
		if (transform.name == "v") {
			// The branch name equals the field name v, but the test reads transform.name, so the
			// field plays no part in choosing the branch.
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HvD = hit;
				DvD = hit.distance;
				
				
				Debug.DrawRay (v, Vector3.down, Color.red);
				
			} else {
				DvD = Mathf.Infinity;
			}
			
			MvD = transform;
		}

		///////v end/////////

		/////////////////l4//////////
		if (transform.name == "l4") {
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hl4D = hit;
				Dl4D = hit.distance;
				
				
				Debug.DrawRay (v, Vector3.down, Color.red);
				
			} else {
				Dl4D = Mathf.Infinity;
			}
			
			Ml4D = transform;
		}
		
///////l4 end/////////
/////////////////t1//////////
		if (transform.name == "t1") {
			RaycastHit hit;
			
			// The downward ray is also unbounded, so it reports the nearest collider anywhere
			// below, however far. A reader wanting the tile directly underneath must check the
			// distance.
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Ht1D = hit;
				Dt1D = hit.distance;
				
				
				Debug.DrawRay (v, Vector3.down, Color.red);
				
			} else {
				Dt1D = Mathf.Infinity;
			}
			
			Mt1D = transform;
		}
		
		///////t1 end/////////
/////////////////t2//////////
		if (transform.name == "t2") {
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Ht2D = hit;
				Dt2D = hit.distance;
				
				
				Debug.DrawRay (v, Vector3.down, Color.red);
				
			} else {
				Dt2D = Mathf.Infinity;
			}
			
			Mt2D = transform;
		}
		
		///////t2 end/////////
/////////////////m//////////
		if (transform.name == "m") {
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HmD = hit;
				DmD = hit.distance;
				
				
				Debug.DrawRay (v, Vector3.down, Color.red);
				
			} else {
				DmD = Mathf.Infinity;
			}
			
			MmD = transform;
		}
		
		///////m end/////////
/////////////////a3//////////
		if (transform.name == "a3") {
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Ha3D = hit;
				Da3D = hit.distance;
				
				
				Debug.DrawRay (v, Vector3.down, Color.red);
				
			} else {
				Da3D = Mathf.Infinity;
			}
			
			Ma3D = transform;
		}
		
		///////a3 end/////////
/////////////////t4//////////
		if (transform.name == "t4") {
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Ht4D = hit;
				Dt4D = hit.distance;
				
				
				Debug.DrawRay (v, Vector3.down, Color.red);
				
			} else {
				Dt4D = Mathf.Infinity;
			}
			
			Mt4D = transform;
		}
		
		///////t4 end/////////
/////////////////u2//////////
		if (transform.name == "u2") {
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hu2D = hit;
				Du2D = hit.distance;
				
				
				Debug.DrawRay (v, Vector3.down, Color.red);
				
			} else {
				Du2D = Mathf.Infinity;
			}
			
			Mu2D = transform;
		}
		
		///////u2 end/////////
		/////////////////r6//////////
		if (transform.name == "r6") {
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hr6D = hit;
				Dr6D = hit.distance;
				
				
				Debug.DrawRay (v, Vector3.down, Color.red);
				
			} else {
				Dr6D = Mathf.Infinity;
			}
			
			Mr6D = transform;
		}
		
		///////r6 end/////////
		/////////////////a4//////////
		if (transform.name == "a4") {
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Ha4D = hit;
				Da4D = hit.distance;
				
				
				Debug.DrawRay (v, Vector3.down, Color.red);
				
			} else {
				Da4D = Mathf.Infinity;
			}
			
			Ma4D = transform;
		}
		
		///////a4 end/////////
/////////////////k2//////////
		if (transform.name == "k2") {
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hk2D = hit;
				Dk2D = hit.distance;
				
				
				Debug.DrawRay (v, Vector3.down, Color.red);
				
			} else {
				Dk2D = Mathf.Infinity;
			}
			
			Mk2D = transform;
		}
		
///////k2 end/////////
/////////////////a5//////////
		if (transform.name == "a5") {
			// This is the last branch. Update returns nothing, and all results leave only through
			// the static fields.
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Ha5D = hit;
				Da5D = hit.distance;
				
				
				Debug.DrawRay (v, Vector3.down, Color.red);
				
			} else {
				Da5D = Mathf.Infinity;
			}
			
			Ma5D = transform;
		}
		
		///////a5 end/////////
}
}
