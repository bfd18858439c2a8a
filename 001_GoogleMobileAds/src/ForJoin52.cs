/*
 * Casts a physics ray from each named object every frame and stores the result in static fields
 * that any script can read. Objects named u1, m, c, t, l1 or w cast toward +x. Objects named u1,
 * b1, n1, l, s1 or l2 cast toward -y, so u1 casts both ways. Each name and direction has its own
 * three slots: the transform, the last hit and the hit distance. Objects with other names cast no
 * ray. Because the slots are static, two objects with the same name overwrite each other, and the
 * one updated last in the frame wins.
 */
using UnityEngine;

public class ForJoin52 : MonoBehaviour {

public static Transform Mu1R;
public static Transform MmR;
public static Transform McR;
public static Transform Ml1R;
public static Transform MwR;
public static Transform MtR;
public static Transform Mu1D;
public static Transform Mb1D;
public static Transform MlD;
public static Transform Ms1D;
public static Transform Ml2D;
public static Transform Mn1D;
/// <summary>
/// Ray origin: the object's position with z pinned to -1, rebuilt in every Update.
/// </summary>
private Vector3 v;
public static RaycastHit Hu1R;
public static RaycastHit HmR;
public static RaycastHit HcR;
public static RaycastHit Hl1R;
public static RaycastHit HwR;
public static RaycastHit HtR;
public static RaycastHit Hu1D;
public static RaycastHit Hb1D;
public static RaycastHit HlD;
public static RaycastHit Hs1D;
public static RaycastHit Hl2D;
public static RaycastHit Hn1D;
public static float Du1R;
public static float DmR;
public static float DcR;
public static float Dl1R;
public static float DwR;
public static float DtR;
public static float Du1D;
public static float Db1D;
public static float DlD;
public static float Ds1D;
public static float Dl2D;
public static float Dn1D;

	
	// Use this for initialization
	void Start () {
		// This is only a starting value; Update replaces it before any ray is cast.
		v = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Both branches give the same vector when z is already -1. For example, a position of (3,
		// 2, 0) gives the origin (3, 2, -1), so every ray starts in the z = -1 plane.
		if(transform.position.z == -1f){
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		}else{
			v = new Vector3 (transform.position.x, transform.position.y, -1f);
		}
		// Name checks are exact and case-sensitive, so a clone named "u1(Clone)" matches none of
		// them.
		if(transform.name == "u1"){
			RaycastHit hit;
			// On a miss the hit slot keeps the last frame's value and the distance becomes
			// infinite; the transform slot is refreshed each frame.
			if (Physics.Raycast(v, Vector3.right, out hit)){
				Hu1R = hit;
				Du1R = hit.distance;
				// The debug line is always 1 unit long, not the hit distance, and is drawn only on
				// a hit.
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				// An infinite distance means a miss is never smaller than a real hit distance in
				// any comparison.
				Du1R = Mathf.Infinity;
			}
			Mu1R = transform;
		}
		if(transform.name== "m"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)){
				HmR = hit;
				DmR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DmR = Mathf.Infinity;
			}
			MmR = transform;
		}
		if(transform.name == "c"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)){
				HcR = hit;
				DcR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DcR = Mathf.Infinity;
			}
			McR = transform;
		}
		if(transform.name == "t"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)){
				HtR = hit;
				DtR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DtR = Mathf.Infinity;
			}
			MtR = transform;
		}
		if(transform.name == "l1"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)){
				Hl1R = hit;
				Dl1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Dl1R = Mathf.Infinity;
			}
			Ml1R = transform;
		}
		if(transform.name== "w"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)){
				HwR = hit;
				DwR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DwR = Mathf.Infinity;
			}
			MwR = transform;
		}
		// This is the second block for u1: its downward cast runs after its rightward one in the
		// same frame, from the same origin.
		if(transform.name == "u1"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)){
				Hu1D = hit;
				Du1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Du1D = Mathf.Infinity;
			}
			Mu1D = transform;
		}
		if(transform.name == "b1"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)){
				Hb1D = hit;
				Db1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Db1D = Mathf.Infinity;
			}
			Mb1D = transform;
		}
		if(transform.name == "n1"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)){
				Hn1D = hit;
				Dn1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Dn1D = Mathf.Infinity;
			}
			Mn1D = transform;
		}
		// "l" casts down into HlD and DlD, which are separate from "l1", which casts right.
		if(transform.name== "l"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)){
				HlD = hit;
				DlD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DlD = Mathf.Infinity;
			}
			MlD = transform;
		}
		if(transform.name == "s1"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)){
				Hs1D = hit;
				Ds1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Ds1D = Mathf.Infinity;
			}
			Ms1D = transform;
		}
		if(transform.name == "l2"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)){
				Hl2D = hit;
				Dl2D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Dl2D = Mathf.Infinity;
			}
			// Until an object with a given name has run Update, its slots keep their defaults: a
			// null transform and a zero distance.
			Ml2D = transform;
		}
}
}
