/*
 * Each object carrying this script casts rays from its own position and publishes the results in
 * shared static fields, which other code can read. The object's name decides the direction: "c",
 * "e1", "e2", "h" and "e4" cast right, "r1", "i1", "a" and "u1" cast down, and "u" casts both
 * ways. Each name writes only its own hit, distance and Transform fields. If two objects share a
 * name, the one whose Update runs later in the frame leaves its values.
 */
using UnityEngine;

public class ForJoin56 : MonoBehaviour {

	/// <summary>
	/// The ray origin, rebuilt at the top of every Update, so the value set in Start is never the
	/// one a ray uses.
	/// </summary>
	Vector3 v=new Vector3(0,0,0);
	public static Transform MuR;
	public static Transform McR;
	public static Transform Me1R;
	public static Transform MhR;
	public static Transform Me2R;
	public static Transform Me4R;

	public static Transform MuD;
	public static Transform Mr1D;
	public static Transform Mi1D;
	public static Transform Mu1D;
	public static Transform MaD;
	
	public static RaycastHit HuR=new RaycastHit();
	public static RaycastHit HcR=new RaycastHit();
	public static RaycastHit He1R=new RaycastHit();
	public static RaycastHit HhR=new RaycastHit();
	public static RaycastHit He2R=new RaycastHit();
	public static RaycastHit He4R=new RaycastHit();

	public static RaycastHit HuD=new RaycastHit();
	public static RaycastHit Hr1D=new RaycastHit();
	public static RaycastHit Hi1D=new RaycastHit();
	public static RaycastHit Hu1D=new RaycastHit();
	public static RaycastHit HaD=new RaycastHit();
	
	/// <summary>
	/// Each distance is the hit length along its ray, or Mathf.Infinity on a miss. Each stays 0
	/// until its object's first Update runs, so a reader that runs earlier sees 0.
	/// </summary>
	public static float DuR,DcR,De1R,DhR,De2R,De4R,DuD,DaD,Dr1D,Di1D,Du1D;
	
	void Start () {
		v=transform.position;
	}
	
	void Update () {

		// Both branches give the same result: the origin keeps x and y and always has z = -1. For
		// example, a tile at (3, 2, 0) casts from (3, 2, -1).
		if (transform.position.z ==-1) { v=new Vector3(transform.position.x,transform.position.y,transform.position.z); }
		else {v=new Vector3(transform.position.x,transform.position.y,-1f);}

		
		// RIGHT
		if (transform.name=="u" ) {
			RaycastHit hit;
			// On a miss the hit static keeps its last value and the distance becomes infinite, so a
			// tile moving away no longer reads as adjacent.
			if (Physics.Raycast(v,Vector3.right,out hit)) {
				HuR=hit;
				DuR=hit.distance;
				// DrawRay shows a line of unit length in the Scene view, not one as long as the
				// hit distance.
				Debug.DrawRay(v,Vector3.right,Color.red);} else {DuR=Mathf.Infinity;}
			// The Transform is stored every frame, even on a miss.
			MuR=transform;}
		
		if (transform.name=="c") {
			RaycastHit hit;
			if (Physics.Raycast(v,Vector3.right,out hit)) {
				HcR=hit;
				DcR=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);	} else { DcR=Mathf.Infinity; }
			McR=transform;}
		
		if (transform.name=="e1") {
			RaycastHit hit;
			if (Physics.Raycast(v,Vector3.right,out hit)) {
				He1R=hit;
				De1R=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);	} else { De1R=Mathf.Infinity; }
			Me1R=transform;}
		
		if (transform.name=="e2") {
			RaycastHit hit;
			if (Physics.Raycast(v,Vector3.right,out hit)) {
				He2R=hit;
				De2R=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);	} else { De2R=Mathf.Infinity; }
			Me2R=transform;}
		
		if (transform.name=="h") {
			RaycastHit hit;
			if (Physics.Raycast(v,Vector3.right,out hit)) {
				HhR=hit;
				DhR=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);		} else { DhR=Mathf.Infinity; }
			MhR=transform;}
		if (transform.name=="e4") {
			RaycastHit hit;
			if (Physics.Raycast(v,Vector3.right,out hit)) {
				He4R=hit;
				De4R=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);		} else { De4R=Mathf.Infinity; }
			Me4R=transform;}
		// DOWN
		if (transform.name=="u") {
			RaycastHit hit;
			if (Physics.Raycast(v,Vector3.down,out hit)) {
				HuD=hit;
				DuD=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);	} else { DuD=Mathf.Infinity; }
			MuD=transform;}
		
		if (transform.name=="r1") {
			RaycastHit hit;
			if (Physics.Raycast(v,Vector3.down,out hit)) {
				Hr1D=hit;
				Dr1D=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);	} else { Dr1D=Mathf.Infinity; }
			Mr1D=transform;}
		
		if (transform.name=="i1") {
			RaycastHit hit;
			if (Physics.Raycast(v,Vector3.down,out hit)) {
				Hi1D=hit;
				Di1D=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);	} else { Di1D=Mathf.Infinity; }
			Mi1D=transform;}
		
		if (transform.name=="a") {
			RaycastHit hit;
			if (Physics.Raycast(v,Vector3.down,out hit)) {
				HaD=hit;
				DaD=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);	} else { DaD=Mathf.Infinity; }
			MaD=transform;}
		
		if (transform.name=="u1") {
			RaycastHit hit;
			if (Physics.Raycast(v,Vector3.down,out hit)) {
				Hu1D=hit;
				Du1D=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);	} else { Du1D=Mathf.Infinity; }
			Mu1D=transform;}
	}
}
