/*
 * Each frame, this component casts one ray from its object's position and stores the result in
 * static fields chosen by the object's name. Seven names cast to the right and twelve cast
 * downward. Each named slot records the last hit, its distance, and the transform that wrote it,
 * so any script can read them without holding a reference to this component. Within one frame,
 * which slot an object writes depends only on its name, so the set of slots an object fills is
 * fixed for as long as its name stays the same.
 */
using UnityEngine;

public class ForJoin71 : MonoBehaviour {
	/// <summary>
	/// In the transform fields, the suffix R marks a slot fed by a rightward ray and D a slot fed
	/// by a downward ray, matching the Update block for that name. Each holds whichever object with
	/// that name ran Update most recently.
	/// </summary>
	public static Transform MbR;
	public static Transform MmR;
	public static Transform MtR;
	public static Transform Mp2R;
	public static Transform MrR;
	public static Transform Ma4R;
	public static Transform Mi9R;
	public static Transform MxD;
	public static Transform MaD;
	public static Transform MiD;
	public static Transform Mo2D;
	public static Transform Md2D;
	public static Transform Mi6D;
	public static Transform Mt2D;
	public static Transform MnD;
	public static Transform Mn2D;
	public static Transform Ma2D;
	public static Transform MuD;
	public static Transform Mi4D;
	/// <summary>
	/// This is the ray origin. Update rebuilds it before every raycast, so the value set in Start
	/// is never the one a ray uses.
	/// </summary>
	Vector3 v;
	/// <summary>
	/// These keep the last successful hit. When a later raycast misses, the old hit stays in place
	/// rather than being cleared, while the distance becomes infinite, so a tile that moves away no
	/// longer reads as adjacent.
	/// </summary>
	public static RaycastHit HbR;
	public static RaycastHit HmR;
	public static RaycastHit HtR;
	public static RaycastHit Hp2R;
	public static RaycastHit HrR;
	public static RaycastHit Ha4R;
	public static RaycastHit Hi9R;
	public static RaycastHit HxD;
	public static RaycastHit HaD;
	public static RaycastHit HiD;
	public static RaycastHit Ho2D;
	public static RaycastHit Hd2D;
	public static RaycastHit Hi6D;
	public static RaycastHit Ht2D;
	public static RaycastHit HnD;
	public static RaycastHit Hn2D;
	public static RaycastHit Ha2D;
	public static RaycastHit HuD;
	public static RaycastHit Hi4D;
	/// <summary>
	/// The distance fields get hit.distance on a hit and Mathf.Infinity on a miss. They are static
	/// floats, so they read 0 until an object with the matching name has run Update once.
	/// </summary>
	public static float DbR;
	public static float DmR;
	public static float DtR;
	public static float Dp2R;
	public static float DrR;
	public static float Da4R;
	public static float Di9R;
	public static float DxD;
	public static float DaD;
	public static float DiD;
	public static float Do2D;
	public static float Dd2D;
	public static float Di6D;
	public static float Dt2D;
	public static float DnD;
	public static float Dn2D;
	public static float Da2D;
	public static float DuD;
	public static float Di4D;
	// Use this for initialization
	void Start () {
		v = this.transform.position;

	}
	
	// Update is called once per frame
	void Update () {
		// Both branches give z = -1, so every ray starts on that plane whatever the object's
		// depth. For example, a position of (3, 2, 0) gives v = (3, 2, -1), while (3, 2, -1) is
		// used unchanged.
		if(this.transform.position.z == -1)
		{
			v = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z);
		}else{
			v = new Vector3(this.transform.position.x,this.transform.position.y,-1);
		}
		// The name test is exact and case-sensitive. An object whose name matches none of these
		// strings casts no ray and writes no static field. If two active objects share a name, the
		// one whose Update runs last in the frame overwrites the slot.
		if(this.transform.name == "b")
		{
			RaycastHit hit ;
			// With no maximum distance given, the ray has unlimited length and reports the nearest
			// collider it crosses.
			if (Physics.Raycast (v, Vector3.right, out hit)) 
			{
				HbR = hit;
				DbR = hit.distance;
				// The direction is a unit vector, so this debug line is one unit long whatever the
				// hit distance. It shows only in the Scene view.
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				DbR = Mathf.Infinity;
			}
			// The transform is stored on both hit and miss, so it is set even when no collider was
			// ever found.
			MbR = this.transform;
		}
		if(this.transform.name == "m")
		{
			RaycastHit hit ;
			if (Physics.Raycast (v, Vector3.right, out hit)) 
			{
				HmR = hit;
				DmR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				DmR = Mathf.Infinity;
			}
			MmR = this.transform;
		}
		if(this.transform.name == "t")
		{
			RaycastHit hit ;
			if (Physics.Raycast (v, Vector3.right, out hit)) 
			{
				HtR = hit;
				DtR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				DtR = Mathf.Infinity;
			}
			MtR = this.transform;
		}

		if(this.transform.name == "p2")
		{
			RaycastHit hit ;
			if (Physics.Raycast (v, Vector3.right, out hit)) 
			{
				Hp2R = hit;
				Dp2R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				Dp2R = Mathf.Infinity;
			}
			Mp2R = this.transform;
		}
		if(this.transform.name == "r")
		{
			RaycastHit hit ;
			if (Physics.Raycast (v, Vector3.right, out hit)) 
			{
				HrR = hit;
				DrR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				DrR = Mathf.Infinity;
			}
			MrR = this.transform;
		}

		if(this.transform.name == "a4")
		{
			RaycastHit hit ;
			if (Physics.Raycast (v, Vector3.right, out hit)) 
			{
				Ha4R = hit;
				Da4R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				Da4R = Mathf.Infinity;
			}
			Ma4R = this.transform;
		}
		if(this.transform.name == "i9")
		{
			RaycastHit hit ;
			if (Physics.Raycast (v, Vector3.right, out hit)) 
			{
				Hi9R = hit;
				Di9R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				Di9R = Mathf.Infinity;
			}
			Mi9R = this.transform;
		}
		// The down-ray names start here. Note that "t" casts right while "t2" casts down, so each
		// gets its own slot.
		if(this.transform.name == "x")
		{
			RaycastHit hit ;
			if (Physics.Raycast (v, Vector3.down, out hit)) 
			{
				HxD = hit;
				DxD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				DxD = Mathf.Infinity;
			}
			MxD = this.transform;
		}
		if(this.transform.name == "a")
		{
			RaycastHit hit ;
			if (Physics.Raycast (v, Vector3.down, out hit)) 
			{
				HaD = hit;
				DaD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				DaD = Mathf.Infinity;
			}
			MaD = this.transform;
		}
		if(this.transform.name == "i")
		{
			RaycastHit hit ;
			if (Physics.Raycast (v, Vector3.down, out hit)) 
			{
				HiD = hit;
				DiD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				DiD = Mathf.Infinity;
			}
			MiD = this.transform;
		}
		if(this.transform.name == "o2")
		{
			RaycastHit hit ;
			if (Physics.Raycast (v, Vector3.down, out hit)) 
			{
				Ho2D = hit;
				Do2D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				Do2D = Mathf.Infinity;
			}
			Mo2D = this.transform;
		}
		if(this.transform.name == "d2")
		{
			RaycastHit hit ;
			if (Physics.Raycast (v, Vector3.down, out hit)) 
			{
				Hd2D = hit;
				Dd2D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				Dd2D = Mathf.Infinity;
			}
			Md2D = this.transform;
		}
		if(this.transform.name == "i6")
		{
			RaycastHit hit ;
			if (Physics.Raycast (v, Vector3.down, out hit)) 
			{
				Hi6D = hit;
				Di6D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				Di6D = Mathf.Infinity;
			}
			Mi6D = this.transform;
		}
		// This block comes before "t2" even though its fields are declared last. The order has no
		// effect, because each block writes only its own fields and a name can match at most one
		// string.
		if(this.transform.name == "i4")
		{
			RaycastHit hit ;
			if (Physics.Raycast (v, Vector3.down, out hit)) 
			{
				Hi4D = hit;
				Di4D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				Di4D = Mathf.Infinity;
			}
			Mi4D = this.transform;
		}
		if(this.transform.name == "t2")
		{
			RaycastHit hit ;
			if (Physics.Raycast (v, Vector3.down, out hit)) 
			{
				Ht2D = hit;
				Dt2D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				Dt2D = Mathf.Infinity;
			}
			Mt2D = this.transform;
		}
		if(this.transform.name == "n")
		{
			RaycastHit hit ;
			if (Physics.Raycast (v, Vector3.down, out hit)) 
			{
				HnD = hit;
				DnD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				DnD = Mathf.Infinity;
			}
			MnD = this.transform;
		}
		if(this.transform.name == "n2")
		{
			RaycastHit hit ;
			if (Physics.Raycast (v, Vector3.down, out hit)) 
			{
				Hn2D = hit;
				Dn2D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				Dn2D = Mathf.Infinity;
			}
			Mn2D = this.transform;
		}
		if(this.transform.name == "a2")
		{
			RaycastHit hit ;
			if (Physics.Raycast (v, Vector3.down, out hit)) 
			{
				Ha2D = hit;
				Da2D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				Da2D = Mathf.Infinity;
			}
			Ma2D = this.transform;
		}
		// The blocks are separate ifs rather than an else chain, so every name comparison runs on
		// each frame even after one has matched.
		if(this.transform.name == "u")
		{
			RaycastHit hit ;
			if (Physics.Raycast (v, Vector3.down, out hit)) 
			{
				HuD = hit;
				DuD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				DuD = Mathf.Infinity;
			}
			MuD = this.transform;
		}
	}
}
