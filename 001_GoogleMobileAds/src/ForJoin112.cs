/*
 * Each object carrying this script casts one ray per frame from its own position, with z forced to
 * -1, and publishes the result in static fields chosen by its transform name. Objects named e, a,
 * t, u, d1 or r2 cast along world right, and objects named n, m, n1, h, c1, n2, a2 or s cast along
 * world down. For each name, the caster's transform, the hit and its distance go into a matching
 * trio of M, H and D statics, so other scripts can read them without a reference. Because the
 * fields are static, two objects with the same name overwrite each other, and the one updated last
 * in a frame wins.
 */
using UnityEngine;

public class ForJoin112 : MonoBehaviour {
    /// <summary>
    /// Each M field holds the transform of the object whose ray last wrote the matching H and D
    /// fields. It is set on every frame that object updates, hit or miss, and stays null until
    /// then.
    /// </summary>
    public static Transform MeR;
    public static Transform MaR;
    public static Transform MtR;
    public static Transform MuR;
    public static Transform Md1R;
    public static Transform Mr2R;
    public static Transform MnD;
    public static Transform MmD;
    public static Transform Mn1D;
    public static Transform MhD;
    public static Transform Mc1D;
    public static Transform Mn2D;
    public static Transform Ma2D;
    public static Transform MsD;

    /// <summary>
    /// Ray origin for this frame: the current position with z replaced by -1.
    /// </summary>
    Vector3 v;

    /// <summary>
    /// Each H field keeps the last successful hit for its name and holds a default RaycastHit until
    /// the first hit.
    /// </summary>
    public static RaycastHit HeR;
    public static RaycastHit HaR;
    public static RaycastHit HtR;
    public static RaycastHit HuR;
    public static RaycastHit Hd1R;
    public static RaycastHit Hr2R;

    public static RaycastHit HnD;
    public static RaycastHit HmD;
    public static RaycastHit Hn1D;
    public static RaycastHit HhD;
    public static RaycastHit Hc1D;
    public static RaycastHit Hn2D;
    public static RaycastHit Ha2D;
    public static RaycastHit HsD;

    /// <summary>
    /// Each D field is the distance in world units to that hit, or Mathf.Infinity after a miss.
    /// Before the first Update it is 0, which looks like a hit at zero distance.
    /// </summary>
    public static float DeR;
    public static float DaR;
    public static float DtR;
    public static float DuR;
    public static float Dd1R;
    public static float Dr2R;

    public static float DnD;
    public static float DmD;
    public static float Dn1D;
    public static float DhD;
    public static float Dc1D;
    public static float Dn2D;
    public static float Da2D;
    public static float DsD;
    // Use this for initialization
    void Start () {

        // Update recomputes v before every use, so this value is never read.
        v = transform.position;

    }
	
	// Update is called once per frame
	void Update () {
        // Both branches give the same vector (x, y, -1). For example, position (2, 3, 0.5) yields
        // origin (2, 3, -1), and (2, 3, -1) copies as is. The test is an exact float comparison.
        if (transform.position.z == -1.0f)
        {

            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1.0f);
        }



        //eRight
        if (transform.name == "e")
        {
            // The ray has no length limit and uses the default layers. A collider that already
            // contains the origin is not reported, so the caster's own collider does not block its
            // ray.
            RaycastHit hit;
            // If nothing is hit, HeR keeps the previous frame's value rather than being cleared and
            // DeR becomes infinite. MeR is still set below. The same holds for every letter block.
            if (Physics.Raycast(v, Vector3.right, out hit))
            {

                HeR = hit;
                DeR = hit.distance;

                // This draws a one-unit line in the Scene view only, not a line to the hit point,
                // and has no effect on the result.
                Debug.DrawRay(v, Vector3.right, Color.red);



            }
            else
            {
                // Infinity makes any "closer than" test against DeR fail after a miss.
                DeR = Mathf.Infinity;
            }
            // This assignment sits outside the hit test, so MeR names the caster even when DeR is
            // Infinity.
            MeR = transform;
        }

        //aRight
        if (transform.name == "a")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {

                HaR = hit;
                DaR = hit.distance;

                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DaR = Mathf.Infinity;
            }
            MaR = transform;
        }

        //tRight
        if (transform.name == "t")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {

                HtR = hit;
                DtR = hit.distance;

                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DtR = Mathf.Infinity;
            }
            MtR = transform;
        }

        //uRight
        if (transform.name == "u")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {

                HuR = hit;
                DuR = hit.distance;

                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DuR = Mathf.Infinity;
            }
            MuR = transform;
        }


        
        //d1Right
        if (transform.name == "d1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {

                Hd1R = hit;
                Dd1R = hit.distance;

                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dd1R = Mathf.Infinity;
            }
            Md1R = transform;
        }

        //r2Right
        if (transform.name == "r2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {

                Hr2R = hit;
                Dr2R = hit.distance;

                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dr2R = Mathf.Infinity;
            }
            Mr2R = transform;
        }

        //nDown
        if (transform.name == "n")
        {
            RaycastHit hit;
            // The downward blocks mirror the rightward ones but use Vector3.down, so the distance
            // is the vertical gap to the first collider below.
            if (Physics.Raycast(v, Vector3.down, out hit))
            {

                HnD = hit;
                DnD = hit.distance;

                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DnD = Mathf.Infinity;
            }
            MnD = transform;
        }

        //mDown
        if (transform.name == "m")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {

                HmD = hit;
                DmD = hit.distance;

                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DmD = Mathf.Infinity;
            }
            MmD = transform;
        }

        //n1Down
        if (transform.name == "n1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {

                Hn1D = hit;
                Dn1D = hit.distance;

                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dn1D = Mathf.Infinity;
            }
            Mn1D = transform;
        }

        //hDown
        if (transform.name == "h")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {

                HhD = hit;
                DhD = hit.distance;

                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DhD = Mathf.Infinity;
            }
            MhD = transform;
        }

        //c1Down
        if (transform.name == "c1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {

                Hc1D = hit;
                Dc1D = hit.distance;

                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dc1D = Mathf.Infinity;
            }
            Mc1D = transform;
        }

        //n2Down
        if (transform.name == "n2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {

                Hn2D = hit;
                Dn2D = hit.distance;

                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dn2D = Mathf.Infinity;
            }
            Mn2D = transform;
        }

        //a2Down
        if (transform.name == "a2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {

                Ha2D = hit;
                Da2D = hit.distance;

                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Da2D = Mathf.Infinity;
            }
            Ma2D = transform;
        }

        //sDown
        if (transform.name == "s")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {

                HsD = hit;
                DsD = hit.distance;

                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DsD = Mathf.Infinity;
            }
            // Names are matched exactly and case-sensitively, and all fourteen strings differ, so
            // an object runs at most one block per frame. An object with any other name casts
            // nothing.
            MsD = transform;
        }
    }
}
