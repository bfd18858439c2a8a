/*
 * Every frame, each object carrying this component casts an unbounded physics ray from its
 * position, with depth forced to -1, and writes the result into static fields picked by the
 * object's name. Eight names (x, o1, c, m3, i, n, h1, s) cast along +x, and ten (b2, c1, e1, k,
 * l2, m2, r4, o, a, l) cast along -y. For each name, the M field gets the object's transform, the
 * H field the last hit and the D field the hit distance, or infinity on a miss. An object whose
 * name matches none of these writes nothing.
 */
using UnityEngine;

public class ForJoin197 : MonoBehaviour {

	/// <summary>
	/// These are static, so there is one slot per name for the whole scene. If two objects share a
	/// name, whichever updates later in the frame overwrites the other's transform, hit and
	/// distance.
	/// </summary>
	public static Transform MxR;
	public static Transform Mo1R;
	public static Transform McR;
	public static Transform Mm3R;
	public static Transform MiR;
	public static Transform MnR;
	public static Transform Mh1R;
	public static Transform MsR;
	public static Transform MlD;
	public static Transform Mb2D;
	public static Transform MoD;
	public static Transform MaD;
	public static Transform Mc1D;
	public static Transform Me1D;
	public static Transform MkD;
	public static Transform Ml2D;
	public static Transform Mm2D;
	public static Transform Mr4D;
	/// <summary>
	/// Ray origin for this instance, rebuilt at the start of every Update before any cast reads it.
	/// </summary>
	Vector3 v;

	public static RaycastHit HxR;
	public static RaycastHit Ho1R;
	public static RaycastHit HcR;
	public static RaycastHit Hm3R;
	public static RaycastHit HiR;
	public static RaycastHit HnR;
	public static RaycastHit Hh1R;
	public static RaycastHit HsR;
	public static RaycastHit HlD;
	public static RaycastHit Hb2D;
	public static RaycastHit HoD;
	public static RaycastHit HaD;
	public static RaycastHit Hc1D;
	public static RaycastHit He1D;
	public static RaycastHit HkD;
	public static RaycastHit Hl2D;
	public static RaycastHit Hm2D;
	public static RaycastHit Hr4D;

	/// <summary>
	/// Infinity means the latest cast for that name missed. Before the matching object's first
	/// Update the value is 0, which looks like a hit at zero distance.
	/// </summary>
	public static float DxR;
	public static float Do1R;
	public static float DcR;
	public static float Dm3R;
	public static float DiR;
	public static float DnR;
	public static float Dh1R;
	public static float DsR;
	public static float DlD;
	public static float Db2D;
	public static float DoD;
	public static float DaD;
	public static float Dc1D;
	public static float De1D;
	public static float DkD;
	public static float Dl2D;
	public static float Dm2D;
	public static float Dr4D;


	// Use this for initialization
	void Start () {
		v = transform.position;
	}

	// Update is called once per frame
	void Update () {

		// Both branches give the position with z set to -1. For example, an object at (3, 2, 0)
		// casts from (3, 2, -1), so rays always run in the z = -1 plane.
		if (transform.position.z == -1)
		{
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		}
		else
		{
			v = new Vector3 (transform.position.x, transform.position.y, -1);
		}

		// Names are compared exactly and case-sensitively. An object that Instantiate renamed with
		// the "(Clone)" suffix matches no block.
		if (transform.name == "x") 
		{
			RaycastHit hit;
			// No maximum distance is given, so the ray is unbounded and uses the default layer
			// mask. With the origin at x = 3 and a collider whose near face is at x = 5.5, DxR
			// becomes 2.5.
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				// When the ray hits nothing, the H field is not written and keeps the value from
				// the last frame that did hit; the D field becomes infinite.
				HxR = hit;
				DxR = hit.distance;

				// Draws a unit-length segment in the Scene view only, whatever the hit distance,
				// and only on frames that hit.
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DxR = Mathf.Infinity;
			}

			// This is set on hit and miss alike, so the M field always names the object the latest
			// distance belongs to.
			MxR = transform;
		}



		if (transform.name == "o1") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Ho1R = hit;
				Do1R = hit.distance;

				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Do1R = Mathf.Infinity;
			}

			Mo1R = transform;
		}


	
		if (transform.name == "c") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HcR = hit;
				DcR = hit.distance;

				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DcR = Mathf.Infinity;
			}

			McR = transform;
		}


		if (transform.name == "m3") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hm3R = hit;
				Dm3R = hit.distance;

				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dm3R = Mathf.Infinity;
			}

			Mm3R = transform;
		}


		if (transform.name == "i") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HiR = hit;
				DiR = hit.distance;

				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DiR = Mathf.Infinity;
			}

			MiR = transform;
		}


		if (transform.name == "n") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HnR = hit;
				DnR = hit.distance;

				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DnR = Mathf.Infinity;
			}

			MnR = transform;
		}


		if (transform.name == "h1") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hh1R = hit;
				Dh1R = hit.distance;

				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dh1R = Mathf.Infinity;
			}

			Mh1R = transform;
		}


		if (transform.name == "s") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HsR = hit;
				DsR = hit.distance;

				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DsR = Mathf.Infinity;
			}

			MsR = transform;
		}


		// From here on the blocks cast along -y. Their fields end in D rather than R, and the
		// distance is measured downward from the origin.
		if (transform.name == "b2") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hb2D = hit;
				Db2D = hit.distance;

				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Db2D = Mathf.Infinity;
			}

			Mb2D = transform;
		}


		if (transform.name == "c1") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hc1D = hit;
				Dc1D = hit.distance;

				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dc1D = Mathf.Infinity;
			}

			Mc1D = transform;
		}


		if (transform.name == "e1") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				He1D = hit;
				De1D = hit.distance;

				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				De1D = Mathf.Infinity;
			}

			Me1D = transform;
		}


		if (transform.name == "k") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HkD = hit;
				DkD = hit.distance;

				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DkD = Mathf.Infinity;
			}

			MkD = transform;
		}


		if (transform.name == "l2") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hl2D = hit;
				Dl2D = hit.distance;

				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dl2D = Mathf.Infinity;
			}

			Ml2D = transform;
		}


		if (transform.name == "m2") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hm2D = hit;
				Dm2D = hit.distance;

				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dm2D = Mathf.Infinity;
			}

			Mm2D = transform;
		}


		if (transform.name == "r4") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hr4D = hit;
				Dr4D = hit.distance;

				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dr4D = Mathf.Infinity;
			}

			Mr4D = transform;
		}


		if (transform.name == "o") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HoD = hit;
				DoD = hit.distance;

				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DoD = Mathf.Infinity;
			}

			MoD = transform;
		}


		if (transform.name == "a") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HaD = hit;
				DaD = hit.distance;

				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DaD = Mathf.Infinity;
			}

			MaD = transform;
		}


		if (transform.name == "l") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HlD = hit;
				DlD = hit.distance;

				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DlD = Mathf.Infinity;
			}

			// Readers see this frame's values only if their Update runs after this script's.
			MlD = transform;
		}


	}
}
