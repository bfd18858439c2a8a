/*
 * Each object running this script casts rays from its own position with z forced to -1, once per
 * frame. Objects named a, t, h, u or d1 cast to the right, and objects named y, h, n, h1, a2 or e3
 * cast downward. The hit, distance and object transform go into static fields that other code can
 * read. An object with any other name casts nothing.
 */
using UnityEngine;
public class ForJoin131 : MonoBehaviour {
	/// <summary>
	/// Each slot holds the transform of the last object with that name to update, and stays null
	/// until one does.
	/// </summary>
	public static Transform MaR, MtR, MhR, MuR, Md1R, MyD, MhD, MnD, Mh1D, Ma2D, Me3D;
	/// <summary>
	/// The ray origin is rebuilt in every Update, so the Start value only matters before the first
	/// frame.
	/// </summary>
	Vector3 v;
	public static RaycastHit HaR, HtR, HhR, HuR, Hd1R, HyD, HhD, HnD, Hh1D, Ha2D, He3D;
	/// <summary>
	/// Before the first Update these distances are 0, not infinity.
	/// </summary>
	public static float DaR, DtR, DhR, DuR, Dd1R, DyD, DhD, DnD, Dh1D, Da2D, De3D;
	void Start () {
		v=transform.position;
	}	
	void Update () {
		// Both branches give the same origin: a position of (2,3,5) becomes (2,3,-1), and (2,3,-1)
		// is kept as it is.
		if(transform.position.z==-1)
		 v=new Vector3(transform.position.x,transform.position.y,transform.position.z);
		else
	    v=new Vector3(transform.position.x,transform.position.y,-1);
	    if(transform.name=="a"){
			RaycastHit hit;
			// On a miss the stored hit keeps its value from the last frame that hit and the
			// distance becomes infinite, while the transform below is still stored.
			if(Physics.Raycast(v,Vector3.right,out hit)){
				HaR=hit;
				DaR=hit.distance;
				// The drawn line is one unit long whatever the hit distance, and it shows only in
				// the Scene view.
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				DaR=Mathf.Infinity;
			}
			MaR=transform;
		}
		if(transform.name=="t"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit)){
				HtR=hit;
				DtR=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				DtR=Mathf.Infinity;
			}
			MtR=transform;
		}
		if(transform.name=="h"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit)){
				HhR=hit;
				DhR=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				DhR=Mathf.Infinity;
			}
			MhR=transform;
		}
		if(transform.name=="u"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit)){
				HuR=hit;
				DuR=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				DuR=Mathf.Infinity;
			}
			MuR=transform;
		}
		if(transform.name=="d1"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit)){
				Hd1R=hit;
				Dd1R=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				Dd1R=Mathf.Infinity;
			}
			Md1R=transform;
		}
		if(transform.name=="y"){
			RaycastHit hit;
			// From here on the rays point down, so the stored distance is the vertical gap below
			// the object.
			if(Physics.Raycast(v,Vector3.down,out hit)){
				HyD=hit;
				DyD=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				DyD=Mathf.Infinity;
			}
			MyD=transform;
		}
		// The name h also matched the rightward block above, so one object named h fills both the
		// R and D slots.
		if(transform.name=="h"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down,out hit)){
				HhD=hit;
				DhD=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				DhD=Mathf.Infinity;
			}
			MhD=transform;
		}
		if(transform.name=="n"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down,out hit)){
				HnD=hit;
				DnD=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				DnD=Mathf.Infinity;
			}
			MnD=transform;
		}
		if(transform.name=="h1"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down,out hit)){
				Hh1D=hit;
				Dh1D=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				Dh1D=Mathf.Infinity;
			}
			Mh1D=transform;
		}
		if(transform.name=="a2"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down,out hit)){
				Ha2D=hit;
				Da2D=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				Da2D=Mathf.Infinity;
			}
			Ma2D=transform;
		}
		if(transform.name=="e3"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down,out hit)){
				He3D=hit;
				De3D=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				De3D=Mathf.Infinity;
			}
			Me3D=transform;
		}
	}
}
