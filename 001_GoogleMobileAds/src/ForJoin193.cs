/*
 * Each instance casts rays from its own position to find the nearest collider to the right or
 * below, choosing the direction by its GameObject name, and publishes the result in static fields
 * that all instances share. Every name has three fields: the Transform (M…), the last hit (H…) and
 * the hit distance (D…); R means rightward and D means downward. Objects named "o1" and "a1" cast
 * both ways, "e" and "l" only right, and "p", "e1" and "t" only down; any other name does nothing.
 * If two objects share a name, whichever Update runs last in the frame sets the values.
 */
using UnityEngine;

public class ForJoin193 : MonoBehaviour {
	/// <summary>
	/// Set to the casting object every frame, whether or not its ray hits anything.
	/// </summary>
	public static Transform MeR;
	public static Transform MlR;
	public static Transform Mo1R;
	public static Transform Ma1R;
	public static Transform MpD;
	public static Transform Me1D;
	public static Transform MtD;
	public static Transform Ma1D;
	public static Transform Mo1D;
	Vector3 v;
	public static RaycastHit HeR;
	public static RaycastHit HlR;
	public static RaycastHit Ho1R;
	public static RaycastHit Ha1R;
	public static RaycastHit HpD;
	public static RaycastHit He1D;
	public static RaycastHit HtD;
	public static RaycastHit Ha1D;
	public static RaycastHit Ho1D;
	/// <summary>
	/// Set to Mathf.Infinity when the latest cast missed, so readers should test the distance
	/// rather than the hit.
	/// </summary>
	public static float DeR;
	public static float DlR;
	public static float Do1R;
	public static float Da1R;
	public static float DpD;
	public static float De1D;
	public static float DtD;
	public static float Da1D;
	public static float Do1D;
	// Use this for initialization
	void Start () {
		v=new Vector3 (transform.position.x,transform.position.y,transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
		// Both branches give (x, y, -1). For example, an object at (3, 2, 0) casts from (3, 2,
		// -1).
		if (transform.position.z == -1f)
			v = new Vector3 (transform.position.x,transform.position.y,transform.position.z);
		else
			v = new Vector3 (transform.position.x,transform.position.y,-1f);
		// Names are matched exactly and are case-sensitive.
		if (transform.name == "o1") {
			RaycastHit hit;
			// On a miss the hit field keeps its previous value and the distance becomes infinite,
			// so no stale join outlives the frame it was found in.
			if(Physics.Raycast(v,Vector3.right,out hit)){
				Ho1R=hit;
				Do1R=hit.distance;
				// Draws a one-unit line, shown only in the Scene view.
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				Do1R=Mathf.Infinity;
			}
			Mo1R=transform;
		}
		if (transform.name == "e") {
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit)){
				HeR=hit;
				DeR=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				DeR=Mathf.Infinity;
			}
			MeR=transform;
		}
		if (transform.name == "l") {
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit)){
				HlR=hit;
				DlR=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				DlR=Mathf.Infinity;
			}
			MlR=transform;
		}
		if (transform.name == "a1") {
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit)){
				Ha1R=hit;
				Da1R=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				Da1R=Mathf.Infinity;
			}
			Ma1R=transform;
		}
		if (transform.name == "p") {
			RaycastHit hit;
			// From here on, the rays point down instead of right.
			if(Physics.Raycast(v,Vector3.down,out hit)){
				HpD=hit;
				DpD=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				DpD=Mathf.Infinity;
			}
			MpD=transform;
		}
		if (transform.name == "e1") {
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down,out hit)){
				He1D=hit;
				De1D=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				De1D=Mathf.Infinity;
			}
			Me1D=transform;
		}
		if (transform.name == "t") {
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down,out hit)){
				HtD=hit;
				DtD=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				DtD=Mathf.Infinity;
			}
			MtD=transform;
		}
		// "a1" has already cast right this frame, so it fills both its rightward and downward
		// sets.
		if (transform.name == "a1") {
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down,out hit)){
				Ha1D=hit;
				Da1D=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				Da1D=Mathf.Infinity;
			}
			Ma1D=transform;
		}
		if (transform.name == "o1") {
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down,out hit)){
				Ho1D=hit;
				Do1D=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				Do1D=Mathf.Infinity;
			}
			Mo1D=transform;
		}
		}
}
