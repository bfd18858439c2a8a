/*
 * Each object carrying this script casts one ray every frame if its name matches one of ten fixed
 * names, and publishes the result in static fields tied to that name. Seven names cast rightward
 * into the R fields and three cast downward into the D fields. Other scripts can read the latest
 * Transform, hit and distance without holding a reference to the caster. Because the fields are
 * static, two objects with the same name overwrite each other's results.
 */
using UnityEngine;

public class ForJoin83 : MonoBehaviour {

	/// <summary>
	/// Transform whose branch last ran for this name; null until such an object has run Update.
	/// </summary>
	public static Transform MuR;
	public static Transform MtR;
	public static Transform MoR;
	public static Transform Mo1R;
	public static Transform MaR;
	public static Transform Mh2R;
	public static Transform Mb1R;
	public static Transform MeD;
	public static Transform Me2D;
	public static Transform MwD;
	/// <summary>
	/// Ray origin. Start seeds it, but Update rebuilds it before every cast.
	/// </summary>
	Vector3 v;
	/// <summary>
	/// Stays at its default value until that name's first successful cast.
	/// </summary>
	public static RaycastHit HuR;
	public static RaycastHit HtR;
	public static RaycastHit HoR;
	public static RaycastHit Ho1R;
	public static RaycastHit HaR;
	public static RaycastHit Hh2R;
	public static RaycastHit Hb1R;
	public static RaycastHit HeD;
	public static RaycastHit He2D;
	public static RaycastHit HwD;
	/// <summary>
	/// Hit distance in world units, or Mathf.Infinity on a miss, so any check against a finite
	/// range fails after a miss.
	/// </summary>
	public static float DuR;
	public static float DtR;
	public static float DoR;
	public static float Do1R;
	public static float DaR;
	public static float Dh2R;
	public static float Db1R;
	public static float DeD;
	public static float De2D;
	public static float DwD;

	void Start () {
		v = this.transform.position;
	}

	void Update () {
		// Both branches produce the same point, the object's x and y with z set to -1, so (3, 2,
		// 5) casts from (3, 2, -1).
		if (transform.position.z == -1) 
		{
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		} 
		else 
		{
			v = new Vector3 (transform.position.x, transform.position.y, -1);
		}
		// Names must match exactly and case-sensitively. An object with any other name casts no
		// ray and writes no field.
		if (transform.name == "u") 
		{
			RaycastHit hit;
			// On a miss, the Hit field keeps the previous frame's value and the distance becomes
			// infinite. The Transform field is refreshed every frame.
			if (Physics.Raycast (v, Vector3.right,out hit)) 
			{
				HuR = hit;
				DuR = hit.distance;
				// The drawn line is one unit long and appears only in the Scene view. The cast
				// itself has no length limit.
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				DuR = Mathf.Infinity;
			}
			MuR = this.transform;
		}
		if (transform.name == "t") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right,out hit)) 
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
		if (transform.name == "o") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right,out hit)) 
			{
				HoR = hit;
				DoR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				DoR = Mathf.Infinity;
			}
			MoR = this.transform;
		}
		if (transform.name == "o1") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right,out hit)) 
			{
				Ho1R = hit;
				Do1R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				Do1R = Mathf.Infinity;
			}
			Mo1R = this.transform;
		}
		if (transform.name == "a") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right,out hit)) 
			{
				HaR = hit;
				DaR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				DaR = Mathf.Infinity;
			}
			MaR = this.transform;
		}
		if (transform.name == "h2") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right,out hit)) 
			{
				Hh2R = hit;
				Dh2R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				Dh2R = Mathf.Infinity;
			}
			Mh2R = this.transform;
		}
		if (transform.name == "b1") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right,out hit)) 
			{
				Hb1R = hit;
				Db1R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				Db1R = Mathf.Infinity;
			}
			Mb1R = this.transform;
		}
		if (transform.name == "e") 
		{
			RaycastHit hit;
			// -Vector3.up points down in world space, so e, e2 and w measure the gap to whatever
			// lies below them.
			if (Physics.Raycast (v, -Vector3.up,out hit)) 
			{
				HeD = hit;
				DeD = hit.distance;
				Debug.DrawRay (v, -Vector3.up, Color.red);
			}
			else
			{
				DeD = Mathf.Infinity;
			}
			MeD = this.transform;
		}
		if (transform.name == "e2") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, -Vector3.up,out hit)) 
			{
				He2D = hit;
				De2D = hit.distance;
				Debug.DrawRay (v, -Vector3.up, Color.red);
			}
			else
			{
				De2D = Mathf.Infinity;
			}
			Me2D = this.transform;
		}
		// This is the last name checked, and only one branch can match a given name.
		if (transform.name == "w") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, -Vector3.up,out hit)) 
			{
				HwD = hit;
				DwD = hit.distance;
				Debug.DrawRay (v, -Vector3.up, Color.red);
			}
			else
			{
				DwD = Mathf.Infinity;
			}
			MwD = this.transform;
		}
	}
}
