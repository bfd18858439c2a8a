/*
 * Each object carrying this component casts one or two rays every frame from its own x and y, with
 * z forced to -1, and writes the results into static fields chosen by the object's name. The names
 * "o", "i", "g", "s", "a", "o2", "d1" and "c2" cast toward +x into the fields ending in R, while
 * "c", "p", "a", "o1", "o2" and "r" cast toward -y into the fields ending in D. Other scripts read
 * these statics to get, per name, the Transform, the last hit and the current distance. Because
 * the fields are shared, two objects with the same name overwrite each other, and the last one
 * updated in a frame wins.
 */
using UnityEngine;

public class ForJoin28 : MonoBehaviour {

    /// <summary>
    /// Each M field holds the Transform of the object that last updated that slot, whether or not
    /// its ray hit; it stays null until an object with that name has run Update.
    /// </summary>
    public static Transform MoR;
    public static Transform MiR;
    public static Transform MgR;
    public static Transform MsR;
    public static Transform MaR;
    public static Transform Mo2R;
    public static Transform Md1R;
    public static Transform Mc2R;
    public static Transform McD;
    public static Transform MpD;
    public static Transform MaD;
    public static Transform Mo1D;
    public static Transform Mo2D;
    public static Transform MrD;

    /// <summary>
    /// Ray origin, rebuilt at the start of every Update before any cast uses it.
    /// </summary>
    Vector3 v;
  
    /// <summary>
    /// Hit results persist between frames: when a ray misses, the previous hit stays as it was, not
    /// cleared, while the distance becomes infinite.
    /// </summary>
    public static RaycastHit HoR; 
    public static RaycastHit HiR;
    public static RaycastHit HgR;
    public static RaycastHit HsR;
    public static RaycastHit HaR;
    public static RaycastHit Ho2R;
    public static RaycastHit Hd1R;
    public static RaycastHit Hc2R;
    public static RaycastHit HcD;
    public static RaycastHit HpD;
    public static RaycastHit HaD;
    public static RaycastHit Ho1D;
    public static RaycastHit Ho2D;
    public static RaycastHit HrD;

    /// <summary>
    /// Distance from the origin to the hit point, or Mathf.Infinity after a miss; until the first
    /// Update runs, each field keeps the default 0.
    /// </summary>
    public static float DoR;
    public static float DiR;
    public static float DgR;
    public static float DsR;
    public static float DaR;
    public static float Do2R;
    public static float Dd1R;
    public static float Dc2R;
    public static float DcD;
    public static float DpD;
    public static float DaD;
    public static float Do1D;
    public static float Do2D;
    public static float DrD;

    void Start() {
       
        // This value is never read, because Update replaces v before casting.
        v = transform.position;
    }


	// Update is called once per frame
	void Update () {
        
        // Both branches give the same origin, the position with z set to -1, so position (3, 2,
        // 0.5) casts from (3, 2, -1). The exact float comparison only decides whether z is copied
        // or replaced.
        if (transform.position.z == -1f) 
        {
            v = new Vector3(transform.position.x,transform.position.y,transform.position.z);
               
        } else {
                v = new Vector3(transform.position.x, transform.position.y, -1f);
        }

        // Names are compared exactly and case-sensitively, so "o1" and "o2" do not enter this
        // branch. An object whose name matches no branch casts nothing and changes no field.
        if (transform.name == "o")
        {
            RaycastHit hit;
            // No maximum distance is given, so the ray is unbounded, and it reports the nearest
            // collider on the default layers. A collider that the origin already lies inside is
            // not reported, per Unity's Raycast rules.
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HoR = hit;
                DoR = hit.distance;
                // Draws only a unit-length line in the Scene view, not the real hit distance.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DoR = Mathf.Infinity;
            }
            // Written after the cast on both hit and miss, so this Transform always belongs to the
            // object whose result was just stored.
            MoR = transform;
        }
   
        if (transform.name == "i")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HiR = hit;
                DiR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DiR = Mathf.Infinity;
            }
            MiR = transform;
        }
               
        if (transform.name == "g")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HgR = hit;
                DgR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DgR = Mathf.Infinity;
            }
            MgR = transform;
        }


        if (transform.name == "s")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HsR = hit;
                DsR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DsR = Mathf.Infinity;
            }
            MsR = transform;
        }

        // "a" is matched here and again by the downward branch below, so one "a" object fills both
        // HaR/DaR and HaD/DaD in the same frame.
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

        // Like "a", "o2" also casts downward later in Update, filling Ho2D/Do2D as well.
        if (transform.name == "o2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Ho2R = hit;
                Do2R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Do2R = Mathf.Infinity;
            }
            Mo2R = transform;
        }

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

        if (transform.name == "c2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hc2R = hit;
                Dc2R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dc2R = Mathf.Infinity;
            }
            Mc2R = transform;
        }

        if (transform.name == "c")
        {
            RaycastHit hit;
            // -Vector3.up is (0, -1, 0), so this branch and those after it cast straight down.
            if (Physics.Raycast(v, -Vector3.up, out hit))
            {
                HcD = hit;
                DcD = hit.distance;
                Debug.DrawRay(v, -Vector3.up, Color.red);
            }
            else
            {
                DcD = Mathf.Infinity;
            }
            McD = transform;
        }

        if (transform.name == "p")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, -Vector3.up, out hit))
            {
                HpD = hit;
                DpD = hit.distance;
                Debug.DrawRay(v, -Vector3.up, Color.red);
            }
            else
            {
                DpD = Mathf.Infinity;
            }
            MpD = transform;
        }

        if (transform.name == "a")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, -Vector3.up, out hit))
            {
                HaD = hit;
                DaD = hit.distance;
                Debug.DrawRay(v, -Vector3.up, Color.red);
            }
            else
            {
                DaD = Mathf.Infinity;
            }
            MaD = transform;
        }

        if (transform.name == "o1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, -Vector3.up, out hit))
            {
                Ho1D = hit;
                Do1D = hit.distance;
                Debug.DrawRay(v, -Vector3.up, Color.red);
            }
            else
            {
                Do1D = Mathf.Infinity;
            }
            Mo1D = transform;
        }

        if (transform.name == "o2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, -Vector3.up, out hit))
            {
                Ho2D = hit;
                Do2D = hit.distance;
                Debug.DrawRay(v, -Vector3.up, Color.red);
            }
            else
            {
                Do2D = Mathf.Infinity;
            }
            Mo2D = transform;
        }
        
        // A script that reads these statics in its own Update before this component runs sees the
        // previous frame's values. Which one comes first depends on Unity's script execution
        // order.
        if (transform.name == "r")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, -Vector3.up, out hit))
            {
                HrD = hit;
                DrD = hit.distance;
                Debug.DrawRay(v, -Vector3.up, Color.red);
            }
            else
            {
                DrD = Mathf.Infinity;
            }
            MrD = transform;
        }
	}
}
