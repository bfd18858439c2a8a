/*
 * Lets objects with thirteen fixed names report, every frame, what lies to their right or below
 * them, by writing into static fields shared by every instance. Update puts a ray origin at the
 * object's x and y on the z = -1 plane. It casts right for n, s, s1, o1, a2, e1, u, o2 and e2, or
 * down for a, o, h and t. It then stores the hit, its distance and the object's transform in that
 * name's fields. Objects with any other name write nothing. Each name has one set of slots, so
 * objects sharing a name overwrite each other.
 */
using UnityEngine;

public class ForJoin55 : MonoBehaviour {

	/// <summary>
	/// Fields ending in R are filled by rightward casts and those ending in D by downward casts.
	/// Each holds the last object with that name to run Update, and stays null until one does.
	/// </summary>
	public static  Transform MnR;
	public static  Transform MsR;
	public static  Transform Ms1R;
	public static  Transform Mo1R;
	public static  Transform Ma2R;
	public static  Transform Me1R;
	public static  Transform MuR;
	public static  Transform Mo2R;
	public static  Transform Me2R;
	
	public static  Transform MaD;
	public static  Transform MoD;
	public static  Transform MhD;
	public static  Transform MtD;
	
	/// <summary>
	/// Ray origin, rebuilt at the start of every Update before any cast uses it.
	/// </summary>
	Vector3 v ;
	
	/// <summary>
	/// On a miss only the distance is reset, so these keep the last hit that was found.
	/// </summary>
	public static  RaycastHit HnR;
	public static  RaycastHit HsR;
	public static RaycastHit Hs1R;
	public static RaycastHit Ho1R;
	public static RaycastHit Ha2R;
	public static RaycastHit He1R;
	public static RaycastHit HuR;
	public static RaycastHit Ho2R;
	public static RaycastHit He2R;
	
	public static RaycastHit HaD;
	public static RaycastHit HoD;
	public static RaycastHit HhD;
	public static RaycastHit HtD;

	/// <summary>
	/// Distances become infinite when a ray hits nothing, so a tile moved into empty space no
	/// longer reports its old distance.
	/// </summary>
	public static float DnR;
	public static float DsR;
	public static float Ds1R;
	public static float Do1R;
	public static float Da2R;
	public static float De1R;
	public static float DuR;
	public static float Do2R;
	public static float De2R;
	public static float DaD;
	public static float DoD;
	public static float DhD;
	public static float DtD;
	
	// Use this for initialization
	void Start () {
		v = new Vector3(transform.position.x,transform.position.y,transform.position.z);
	}
		// Update is called once per frame
		void Update () {
		// Both branches give the same origin with z set to -1. A tile at (2, 3, 0) casts from (2,
		// 3, -1), so every cast starts in one plane whatever the tile's depth.
		if(transform.position.z ==-1f)
		{
			v = new Vector3(transform.position.x,transform.position.y,transform.position.z);
		}
		else
		{
			v = new Vector3(transform.position.x,transform.position.y,-1.0f);
		}
		if(transform.name == "n"){
			RaycastHit hit;
			// No maximum distance is passed, so the ray runs without limit along +x, and the
			// stored distance is measured from the z = -1 origin rather than from the transform.
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				HnR = hit;
				DnR = hit.distance;
				// The direction has length one, so only a one-unit red segment is drawn, whatever
				// the hit distance.
				Debug.DrawRay(v, Vector3.right, Color.red);
				
			} else {
				DnR = Mathf.Infinity;
			}
			
			
			// Set whether or not the ray hit, so readers of this field always find the transform
			// for this name once it has updated.
			MnR = this.transform;
			
		}
		if(transform.name == "s"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				HsR = hit;
				DsR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
				
			} else {
				DsR = Mathf.Infinity;
			}
			
			
			MsR = this.transform;
			
		}
		if(transform.name == "s1"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				Hs1R = hit;
				Ds1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
				
			} else {
				Ds1R = Mathf.Infinity;
			}
			Ms1R =this.transform;
		}
		if(transform.name == "o1"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				Ho1R = hit;
				Do1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
				
			} else {
				Do1R = Mathf.Infinity;
			}
			
			
			Mo1R = this.transform;
			
		}
		if(transform.name == "a2"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				Ha2R = hit;
				Da2R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
				
			} else {
				Da2R = Mathf.Infinity;
			}
			
			
			Ma2R = this.transform;
			
		}
		if(transform.name == "e1"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				He1R = hit;
				De1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
				
			} else {
				De1R = Mathf.Infinity;
			}
			
			
			Me1R = this.transform;
			
		}
		if(transform.name == "u"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				HuR = hit;
				DuR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
				
			} else {
				DuR = Mathf.Infinity;
			}
			
			
			MuR = this.transform;
			
		}
		if(transform.name == "o2"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				Ho2R = hit;
				Do2R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
				
			} else {
				Do2R = Mathf.Infinity;
			}
			
			
			Mo2R = this.transform;
			
		}
		if(transform.name == "e2"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				He2R = hit;
				De2R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
				
			} else {
				De2R = Mathf.Infinity;
			}
			
			
			Me2R = this.transform;
			
		}



		// These names cast along -y instead of +x; otherwise each block stores its results the
		// same way as the rightward ones.
		if(transform.name == "a"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)) {
				HaD = hit;
				DaD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
				
			} else {
				DaD = Mathf.Infinity;
			}
			
			
			MaD = this.transform;
			
		}
		if(transform.name == "o"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)) {
				HoD = hit;
				DoD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
				
			} else {
				DoD = Mathf.Infinity;
			}
			
			
			MoD =this. transform;
			
		}
		if(transform.name == "h"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)) {
				HhD = hit;
				DhD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
				
			} else {
				DhD = Mathf.Infinity;
			}
			
			
			MhD = this.transform;
			
		}
		if(transform.name == "t"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)) {
				HtD = hit;
				DtD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
				
			} else {
				DtD = Mathf.Infinity;
			}
			
			
			MtD = transform;
			
		}
	}
}
