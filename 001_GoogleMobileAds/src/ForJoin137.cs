/*
 * Each frame, this behaviour casts a ray from its object and publishes the result in static fields
 * that any code can read. The object's name picks the direction: "e", "x2", "u", "p2", "n2", "u1"
 * and "e1" cast to the right, and "e", "x1", "r", "i", "t" and "l" cast downward, so "e" fills
 * both sets. For each name, the hit info, the hit distance and the casting Transform go into one
 * H, one D and one M field. The fields are static and shared by every instance, so if two objects
 * have the same name, whichever updates last in the frame sets the values.
 */
using UnityEngine;

public class ForJoin137 : MonoBehaviour {

    /// <summary>
    /// M fields hold the Transform that last ran the cast for that slot. They are set every frame
    /// whether or not the ray hit.
    /// </summary>
    public static Transform MeR;
    public static Transform Me1R;
    public static Transform Mx2R;
    public static Transform MuR;
    public static Transform Mp2R;
    public static Transform Mn2R;
    public static Transform Mu1R;
    public static Transform MeD;
    public static Transform Mx1D;
    public static Transform MrD;
    public static Transform MiD;
    public static Transform MtD;
    public static Transform MlD;
    /// <summary>
    /// Ray origin. Update rebuilds it every frame before any cast, so the value set in Start is
    /// replaced before it is used.
    /// </summary>
    private Vector3 v;
    /// <summary>
    /// H fields keep the last successful hit. A miss does not clear them, so when the matching D is
    /// infinite, the H value is out of date.
    /// </summary>
    public static RaycastHit HeR;
    public static RaycastHit He1R;
    public static RaycastHit Hx2R;
    public static RaycastHit HuR;
    public static RaycastHit Hp2R;
    public static RaycastHit Hn2R;
    public static RaycastHit Hu1R;
    public static RaycastHit HeD;
    public static RaycastHit Hx1D;
    public static RaycastHit HrD;
    public static RaycastHit HiD;
    public static RaycastHit HtD;
    public static RaycastHit HlD;
    /// <summary>
    /// Distances become infinite when a later raycast misses; zero means the tile has not cast yet.
    /// </summary>
    public static float DeR;
    public static float De1R;
    public static float Dx2R;
    public static float DuR;
    public static float Dp2R;
    public static float Dn2R;
    public static float Du1R;
    public static float DeD;
    public static float Dx1D;
    public static float DrD;
    public static float DiD;
    public static float DtD;
    public static float DlD;
    void Start()
    {
        v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
    }

	void Update ()
    {
        // Both branches give the same origin: the object's x and y with z set to -1. For example,
        // a position of (3, 2, 0) casts from (3, 2, -1).
        if (transform.position.z == -1f)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1f);
        }
		// Names must match exactly, including case. An object with any other name casts nothing
		// and leaves every static unchanged.
		if (transform.name == "e")
        {
            RaycastHit hitInfo;
            // No maximum distance or layer mask is passed, so the ray length is unlimited and the
            // default raycast layers are used. Only 3D colliders can be hit.
            if (Physics.Raycast(v, Vector3.right, out hitInfo))
            {
                HeR = hitInfo;
                DeR = hitInfo.distance;
                // Draws a debug line of length one in the Scene view, only on a hit, whatever the
                // real hit distance is.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                // Infinity marks a miss, so code comparing distances will treat this slot as
                // farther than any real hit.
                DeR = Mathf.Infinity;
            }
            // Runs after the cast whether it hit or missed, so the M field always names the
            // current caster.
            MeR = transform;
        }
        if (transform.name == "x2")
        {
            RaycastHit hitInfo;
            if (Physics.Raycast(v, Vector3.right, out hitInfo))
            {
                Hx2R = hitInfo;
                Dx2R = hitInfo.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dx2R = Mathf.Infinity;
            }
            Mx2R = transform;
        }
        if (transform.name == "u")
        {
            RaycastHit hitInfo;
            if (Physics.Raycast(v, Vector3.right, out hitInfo))
            {
                HuR = hitInfo;
                DuR = hitInfo.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DuR = Mathf.Infinity;
            }
            MuR = transform;
        }
        if (transform.name == "p2")
        {
            RaycastHit hitInfo;
            if (Physics.Raycast(v, Vector3.right, out hitInfo))
            {
                Hp2R = hitInfo;
                Dp2R = hitInfo.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dp2R = Mathf.Infinity;
            }
            Mp2R = transform;
        }
        if (transform.name == "n2")
        {
            RaycastHit hitInfo;
            if (Physics.Raycast(v, Vector3.right, out hitInfo))
            {
                Hn2R = hitInfo;
                Dn2R = hitInfo.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dn2R = Mathf.Infinity;
            }
            Mn2R = transform;
        }
        if (transform.name == "u1")
        {
            RaycastHit hitInfo;
            if (Physics.Raycast(v, Vector3.right, out hitInfo))
            {
                Hu1R = hitInfo;
                Du1R = hitInfo.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Du1R = Mathf.Infinity;
            }
            Mu1R = transform;
        }
        if (transform.name == "e1")
        {
            RaycastHit hitInfo;
            if (Physics.Raycast(v, Vector3.right, out hitInfo))
            {
                He1R = hitInfo;
                De1R = hitInfo.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                De1R = Mathf.Infinity;
            }
            Me1R = transform;
        }
        // A second block for "e" that casts downward. Its results go to the D-suffixed fields and
        // leave the rightward results alone.
        if (transform.name == "e")
        {
            RaycastHit hitInfo;
            // Vector3.down is world-space negative y. The object's rotation is ignored, just as it
            // is for the rightward casts.
            if (Physics.Raycast(v, Vector3.down, out hitInfo))
            {
                HeD = hitInfo;
                DeD = hitInfo.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DeD = Mathf.Infinity;
            }
            MeD = transform;
        }
        // "x1" casts only downward, while "x2" casts only rightward.
        if (transform.name == "x1")
        {
            RaycastHit hitInfo;
            if (Physics.Raycast(v, Vector3.down, out hitInfo))
            {
                Hx1D = hitInfo;
                Dx1D = hitInfo.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dx1D = Mathf.Infinity;
            }
            Mx1D = transform;
        }
        if (transform.name == "r")
        {
            RaycastHit hitInfo;
            if (Physics.Raycast(v, Vector3.down, out hitInfo))
            {
                HrD = hitInfo;
                DrD = hitInfo.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DrD = Mathf.Infinity;
            }
            MrD = transform;
        }
        if (transform.name == "i")
        {
            RaycastHit hitInfo;
            if (Physics.Raycast(v, Vector3.down, out hitInfo))
            {
                HiD = hitInfo;
                DiD = hitInfo.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DiD = Mathf.Infinity;
            }
            MiD = transform;
        }
        if (transform.name == "t")
        {
            RaycastHit hitInfo;
            if (Physics.Raycast(v, Vector3.down, out hitInfo))
            {
                HtD = hitInfo;
                DtD = hitInfo.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DtD = Mathf.Infinity;
            }
            MtD = transform;
        }
        // Last downward cast. Because blocks for different names cannot both run on one object, at
        // most two casts happen per object per frame, and two only for "e".
        if (transform.name == "l")
        {
            RaycastHit hitInfo;
            if (Physics.Raycast(v, Vector3.down, out hitInfo))
            {
                HlD = hitInfo;
                DlD = hitInfo.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                // As in the other blocks, HlD keeps its previous value on a miss.
                DlD = Mathf.Infinity;
            }
            MlD = transform;
        }
	}
}
