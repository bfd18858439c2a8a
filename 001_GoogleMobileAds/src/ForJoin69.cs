/*
 * Each object carrying this component, if its name is one of a fixed set, casts a physics ray
 * every frame from its position moved onto z = -1, either rightwards or downwards. It publishes
 * the hit, the distance and its own transform in static fields that any other code can read. An
 * object named "y" casts both a right ray and a down ray. The fields are static and shared by
 * every instance, so if two objects have the same name, whichever updates last in a frame
 * overwrites the other's values.
 */
using UnityEngine;

public class ForJoin69 : MonoBehaviour {

	/// <summary>
	/// The M fields are set every frame to the named object's transform, on a hit or a miss, and
	/// stay null until that object's Update has run.
	/// </summary>
	public static Transform MyR;
	public static Transform MmR;
	public static Transform Ms2R;
	public static Transform Mc1D;
	public static Transform Md2D;
	public static Transform MeD;
	public static Transform MyD;
	public static Transform Mo2D;
	public static Transform Mt2D;

	/// <summary>
	/// Ray origin for this frame: the object's x and y with z forced to -1.
	/// </summary>
	Vector3 v;

	/// <summary>
	/// The H fields are written only on a hit. After a miss they keep the last hit, while the D
	/// fields become infinite, so a stale hit does not look like a neighbour.
	/// </summary>
	public static RaycastHit HyR;
	public static RaycastHit HmR;
	public static RaycastHit Hs2R;
	public static RaycastHit Hc1D;
	public static RaycastHit Hd2D;
	public static RaycastHit HeD;
	public static RaycastHit HyD;
	public static RaycastHit Ho2D;
	public static RaycastHit Ht2D;

	/// <summary>
	/// Distance from the origin to the first collider along the ray, or Infinity on a miss; it
	/// reads 0 until the named object's first Update.
	/// </summary>
	public static float DyR;
	public static float DmR;
	public static float Ds2R;
	public static float Dc1D;
	public static float Dd2D;
	public static float DeD;
	public static float DyD;
	public static float Do2D;
	public static float Dt2D;


	// Use this for initialization
	void Start () {
		v = this.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        // by the way the gravity system is built, we have to do a check that positions are the same plane
        if (this.transform.position.z == -1)
            v = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
        else
            v = new Vector3(this.transform.position.x, this.transform.position.y, -1);

        // Names must match exactly; any other name makes Update do nothing beyond computing v.
        if (this.transform.name == "y") { // yimen
            RaycastHit hit;
            // No length limit or layer mask is given, so any collider to the right counts. For
            // example, an origin at (2,3,-1) and a collider face at x = 3.5 give a distance of
            // 1.5.
            if (Physics.Raycast(v, Vector3.right, out hit)) {
                HyR = hit;
                DyR = hit.distance;
                // The debug line is always one unit long, whatever the hit distance.
                Debug.DrawRay(v, Vector3.right, Color.red);
            } else {
                DyR = Mathf.Infinity;
            }
            // The transform is stored even when nothing was hit, so readers should check the
            // distance before using the hit.
            ForJoin69.MyR = this.transform;
        }

        if (this.transform.name == "m") { // maamoul
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit)) {
                HmR = hit;
                DmR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            } else {
                DmR = Mathf.Infinity;
            }
            ForJoin69.MmR = this.transform;
        }

        if (this.transform.name == "s2") { // soforet
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit)) {
                Hs2R = hit;
                Ds2R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            } else {
                Ds2R = Mathf.Infinity;
            }
            ForJoin69.Ms2R = this.transform;
        }

        // A second check on "y" means the same object also fills the downward fields.
        if (this.transform.name == "y") { // yimen
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit)) {
                HyD = hit;
                DyD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            } else {
                DyD = Mathf.Infinity;
            }
            ForJoin69.MyD = this.transform;
        }

        // The down rays below follow the same pattern as the right rays, each with its own set of
        // fields.
        if (this.transform.name == "e") { // emoji
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit)) {
                HeD = hit;
                DeD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            } else {
                DeD = Mathf.Infinity;
            }
            ForJoin69.MeD = this.transform;
        }

        if (this.transform.name == "o2") {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit)) {
                Ho2D = hit;
                Do2D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            } else {
                Do2D = Mathf.Infinity;
            }
            ForJoin69.Mo2D = this.transform;
        }

        if (this.transform.name == "t2") { // trash
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit)) {
                Ht2D = hit;
                Dt2D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            } else {
                Dt2D = Mathf.Infinity;
            }
            ForJoin69.Mt2D = this.transform;
        }

        if (this.transform.name == "c1") { // cookie1
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit)) {
                Hc1D = hit;
                Dc1D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            } else {
                Dc1D = Mathf.Infinity;
            }
            ForJoin69.Mc1D = this.transform;
        }

        if (this.transform.name == "d2") { // drink
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit)) {
                Hd2D = hit;
                Dd2D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            } else {
                Dd2D = Mathf.Infinity;
            }
            // The "d2" down ray is the last one cast in each Update.
            ForJoin69.Md2D = this.transform;
        }

    }

}
