/*
 * Every frame, each object with this component casts one ray from its own position, with z forced
 * to -1. It publishes the result in static fields chosen by the object's name: six names cast
 * right along +x, nine cast down along -y, and "i3" casts both ways. For each direction, the M
 * field takes the caster's transform, the H field the last hit and the D field the hit distance.
 * Readers elsewhere see whichever same-named object ran Update last.
 */
using UnityEngine;

public class ForJoin78 : MonoBehaviour {
	/// <summary>
	/// These are static, so all instances share them, and each stays null until an object with the
	/// matching name runs Update.
	/// </summary>
	public static Transform MlR,Mi3R,Ma3R,Mi5R,Mo3R,Ma5R,MeD,MiD,Me1D,Mt2D,MsD,Mi3D,MmD,Mh2D,Mi2D;
	Vector3 v;
	public static RaycastHit HlR,Hi3R,Ha3R,Hi5R,Ho3R,Ha5R,HeD,HiD,He1D,Ht2D,HsD,Hi3D,HmD,Hh2D,Hi2D;
	/// <summary>
	/// Each distance defaults to 0 until the matching object's first Update, which looks like a hit
	/// at zero range.
	/// </summary>
	public static float DlR,Di3R,Da3R,Di5R,Do3R,Da5R,DeD,DiD,De1D,Dt2D,DsD,Di3D,DmD,Dh2D,Di2D;
	// Use this for initialization
	void Start ()
	{
		// Update overwrites this at its start before reading it, so this value is never used for a
		// ray.
		v = transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Both branches give the same origin: (3, 2, 0) becomes (3, 2, -1), and (3, 2, -1) stays
		// as it is.
		if (transform.position.z == -1) {
			v = new Vector3(transform.position.x,transform.position.y, transform.position.z);//防止因自身标识在一条直线上,从而阻挡视线.
		} else{
			v = new Vector3(transform.position.x,transform.position.y, -1);//防止因自身标识在一条直线上,从而阻挡视线.
		}
		//横向y
		if (transform.name == "l") {//向图形右侧打射线
			RaycastHit hit;
			// On a miss the H field keeps the previous frame's hit and the D field becomes
			// infinite.
			if(Physics.Raycast(v, Vector3.right, out hit))
			{
				HlR=hit;
				DlR = hit.distance;
				// The direction is a unit vector, so the debug line is one unit long rather than
				// the full ray, and it is drawn only on a hit.
				Debug.DrawRay(v, Vector3.right,Color.red);//射线绘制出来
			}
			else
			{
				DlR = Mathf.Infinity;
			}
			// This is set on hits and misses alike.
			MlR = transform;
		}
		// The name "i3" also matches the downward check further on, so one object fills both Hi3R
		// and Hi3D each frame.
		if (transform.name == "i3") {//向右侧打射线
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit))
			{
				Hi3R=hit;
				Di3R = hit.distance;
				Debug.DrawRay(v, Vector3.right,Color.red);//射线绘制出来
			}
			else
			{
				Di3R = Mathf.Infinity;
			}
			Mi3R = transform;
		}
		if (transform.name == "a3") {//向右侧打射线
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit))
			{
				Ha3R=hit;
				Da3R = hit.distance;
				Debug.DrawRay(v, Vector3.right,Color.red);//射线绘制出来
			}
			else
			{
				Da3R = Mathf.Infinity;
			}
			Ma3R = transform;
		}
		if (transform.name == "i5") {//向右侧打射线
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit))
			{
				Hi5R=hit;
				Di5R = hit.distance;
				Debug.DrawRay(v, Vector3.right,Color.red);//射线绘制出来
			}
			else
			{
				Di5R = Mathf.Infinity;
			}
			Mi5R = transform;
		}
		if (transform.name == "o3") {//向右侧打射线
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit))
			{
				Ho3R=hit;
				Do3R = hit.distance;
				Debug.DrawRay(v, Vector3.right,Color.red);//射线绘制出来
			}
			else
			{
				Do3R = Mathf.Infinity;
			}
			Mo3R = transform;
		}
		if (transform.name == "a5") {//向右侧打射线
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit))
			{
				Ha5R=hit;
				Da5R = hit.distance;
				Debug.DrawRay(v, Vector3.right,Color.red);//射线绘制出来
			}
			else
			{
				Da5R = Mathf.Infinity;
			}
			Ma5R = transform;
		}
		//纵向x
		if (transform.name == "e") {//向下打射线
			RaycastHit hit;
			// With no length argument, Raycast has unlimited range.
			if(Physics.Raycast(v, Vector3.down, out hit))
			{
				HeD=hit;
				DeD = hit.distance;
				Debug.DrawRay(v, Vector3.down,Color.red);//射线绘制出来
			}
			else
			{
				DeD = Mathf.Infinity;
			}
			MeD = transform;
		}
		if (transform.name == "i") {//向下打射线
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit))
			{
				HiD=hit;
				DiD = hit.distance;
				Debug.DrawRay(v, Vector3.down,Color.red);//射线绘制出来
			}
			else
			{
				DiD = Mathf.Infinity;
			}
			MiD = transform;
		}
		if (transform.name == "e1") {//向下打射线
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit))
			{
				He1D=hit;
				De1D = hit.distance;
				Debug.DrawRay(v, Vector3.down,Color.red);//射线绘制出来
			}
			else
			{
				De1D = Mathf.Infinity;
			}
			Me1D = transform;
		}
		if (transform.name == "t2") {//向下打射线
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit))
			{
				Ht2D=hit;
				Dt2D = hit.distance;
				Debug.DrawRay(v, Vector3.down,Color.red);//射线绘制出来
			}
			else
			{
				Dt2D = Mathf.Infinity;
			}
			Mt2D = transform;
		}
		if (transform.name == "s") {//向下打射线
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit))
			{
				HsD=hit;
				DsD = hit.distance;
				Debug.DrawRay(v, Vector3.down,Color.red);//射线绘制出来
			}
			else
			{
				DsD = Mathf.Infinity;
			}
			MsD = transform;
		}
		if (transform.name == "i3") {//向下打射线
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit))
			{
				Hi3D=hit;
				Di3D = hit.distance;
				Debug.DrawRay(v, Vector3.down,Color.red);//射线绘制出来
			}
			else
			{
				Di3D = Mathf.Infinity;
			}
			Mi3D = transform;
		}
		if (transform.name == "m") {//向下打射线
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit))
			{
				HmD=hit;
				DmD = hit.distance;
				Debug.DrawRay(v, Vector3.down,Color.red);//射线绘制出来
			}
			else
			{
				DmD = Mathf.Infinity;
			}
			MmD = transform;
		}
		if (transform.name == "h2") {//向下打射线
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit))
			{
				Hh2D=hit;
				Dh2D = hit.distance;
				Debug.DrawRay(v, Vector3.down,Color.red);//射线绘制出来
			}
			else
			{
				Dh2D = Mathf.Infinity;
			}
			Mh2D = transform;
		}
		if (transform.name == "i2") {//向下打射线
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit))
			{
				Hi2D=hit;
				Di2D = hit.distance;
				Debug.DrawRay(v, Vector3.down,Color.red);//射线绘制出来
			}
			else
			{
				Di2D = Mathf.Infinity;
			}
			Mi2D = transform;
		}
	}

}
