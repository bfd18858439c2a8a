/*
 * Each frame, one object named "l", "m", "n", "e2", "o", "s", "a2" or "m1" casts an unbounded
 * physics ray rightward (+x) or downward (-y) and publishes the result in static fields that other
 * scripts can read without a reference. The ray starts at the object's x and y with z fixed at -1,
 * so it only finds colliders that reach that plane. Objects named "m" and "n" cast in both
 * directions; objects with any other name cast nothing.
 */
using UnityEngine;

public class ForJoin97 : MonoBehaviour
{
    /// <summary>
    /// Each M field holds the transform of the object that last filled the matching slot; the R
    /// suffix marks a rightward cast and D a downward one. There is one slot per name, so if
    /// several objects share a name, the values left after a frame come from whichever Update ran
    /// last.
    /// </summary>
    public static Transform MlR, MmR, MnR, Me2R, MoD, MmD, MnD, MsD, Mm1D, Ma2D;
    Vector3 v;
    public static RaycastHit HlR, HmR, HnR, He2R, HoD, HmD, HnD, HsD, Hm1D, Ha2D;
    /// <summary>
    /// The distance from the ray origin to the hit point, or Mathf.Infinity when the ray hits
    /// nothing.
    /// </summary>
    public static float DlR, DmR, DnR, De2R, DoD, DmD, DnD, DsD, Dm1D, Da2D;
	void Start () {
        v = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
       // Both branches give v the object's x and y with z set to -1, so a position of (3, 2, 0)
       // yields the origin (3, 2, -1).
       if(transform.position.z == -1)
        {
            v = new Vector3(transform.position.x,transform.position.y,transform.position.z);
        }
       else
        {
            v = new Vector3(transform.position.x,transform.position.y, -1);
        }

        if(transform.name == "l")
        {
            RaycastHit hitlr;
            // On a miss the H fields keep the previous frame's values and the D fields become
            // infinite, so no distance stays stale after a neighbour moves away.
            if (Physics.Raycast(v,Vector3.right,out hitlr))
            {
                HlR = hitlr;
                DlR = hitlr.distance;
                // The direction is a unit vector, so this draws a one-unit line in the Scene view,
                // not a line to the hit point.
                Debug.DrawRay(v,Vector3.right, Color.red);
            }
            else
            {
                DlR = Mathf.Infinity;
            }
            // The transform is recorded on a miss as well, so readers of MlR should check DlR
            // before using HlR.
            MlR = transform;
        }

        // Objects named "m" also fill the downward slots further below, so they write two sets of
        // fields each frame.
        if (transform.name == "m")
        {
            RaycastHit hitmr;
            if (Physics.Raycast(v, Vector3.right, out hitmr))
            {
                HmR = hitmr;
                DmR = hitmr.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DmR = Mathf.Infinity;
            }
            MmR = transform;
        }

        if (transform.name == "n")
        {
            RaycastHit hitnr;
            if (Physics.Raycast(v, Vector3.right, out hitnr))
            {
                HnR = hitnr;
                DnR = hitnr.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DnR = Mathf.Infinity;
            }
            MnR = transform;
        }
        if (transform.name == "e2")
        {
            RaycastHit hite2r;
            if (Physics.Raycast(v, Vector3.right, out hite2r))
            {
                He2R = hite2r;
                De2R = hite2r.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                De2R = Mathf.Infinity;
            }
            Me2R = transform;
        }
        // From here on, the casts go down, filling the D fields.
        if (transform.name == "o")
        {
            RaycastHit hitod;
            if (Physics.Raycast(v, Vector3.down, out hitod))
            {
                HoD = hitod;
                DoD = hitod.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DoD = Mathf.Infinity;
            }
            MoD = transform;
        }

        if (transform.name == "m")
        {
            RaycastHit hitmd;
            if (Physics.Raycast(v, Vector3.down, out hitmd))
            {
                HmD = hitmd;
                DmD = hitmd.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DmD = Mathf.Infinity;
            }
            MmD = transform;
        }

        if (transform.name == "n")
        {
            RaycastHit hitnd;
            if (Physics.Raycast(v, Vector3.down, out hitnd))
            {
                HnD = hitnd;
                DnD = hitnd.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DnD = Mathf.Infinity;
            }
            MnD = transform;
        }

        if (transform.name == "s")
        {
            RaycastHit hitsd;
            if (Physics.Raycast(v, Vector3.down, out hitsd))
            {
                HsD = hitsd;
                DsD = hitsd.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DsD = Mathf.Infinity;
            }
            MsD = transform;
        }
        if (transform.name == "a2")
        {
            RaycastHit hita2d;
            if (Physics.Raycast(v, Vector3.down, out hita2d))
            {
                Ha2D = hita2d;
                Da2D = hita2d.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Da2D = Mathf.Infinity;
            }
            Ma2D = transform;
        }


        // "m1" is a separate slot from "m", and it is written only on a downward cast.
        if (transform.name == "m1")
        {
            RaycastHit hitm1d;
            if (Physics.Raycast(v, Vector3.down, out hitm1d))
            {
                Hm1D = hitm1d;
                Dm1D = hitm1d.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dm1D = Mathf.Infinity;
            }
            Mm1D = transform;
        }
    }

}
