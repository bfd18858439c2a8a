/*
 * Each instance casts one ray per frame from its own position moved onto the plane z = -1, and
 * publishes the result into class-wide static fields chosen by its GameObject's name. One set of
 * names casts to the right and fills the R-suffixed transform, hit and distance fields; the other
 * set casts downward and fills the D-suffixed ones. Because the fields are static, other code can
 * read the latest hit or distance for a named object without holding a reference to it. An object
 * whose name matches no branch casts nothing and writes nothing, and if two objects share a name,
 * whichever updates last in a frame wins.
 */
using UnityEngine;

public class ForJoin153 : MonoBehaviour {
    /// <summary>
    /// Each transform field stays null until an object with the matching name has run Update once,
    /// and after that it is reassigned every frame whether or not the ray hit.
    /// </summary>
    public static Transform Mo1R;
    public static Transform MeR;
    public static Transform MaR;
    public static Transform MvR;
    public static Transform Mc2R;
    public static Transform MiR;
    public static Transform MgR;
    public static Transform Mv1R;
    public static Transform Mm2R;

    public static Transform MoD;
    public static Transform Me1D;
    public static Transform Mc1D;
    public static Transform Me3D;
    public static Transform Mn1D;
    public static Transform Mi2D;
    public static Transform MtD;
    public static Transform Mi3D;

    /// <summary>
    /// Ray origin for the current frame, rebuilt at the start of every Update before any cast uses
    /// it.
    /// </summary>
    private Vector3 v;

    /// <summary>
    /// Hit fields keep the default RaycastHit value until their first successful cast, so a reader
    /// should check the matching distance before trusting these.
    /// </summary>
    public static RaycastHit Ho1R;
    public static RaycastHit HeR;
    public static RaycastHit HaR;
    public static RaycastHit HvR;
    public static RaycastHit Hc2R;
    public static RaycastHit HiR;
    public static RaycastHit HgR;
    public static RaycastHit Hv1R;
    public static RaycastHit Hm2R;

    public static RaycastHit HoD;
    public static RaycastHit He1D;
    public static RaycastHit Hc1D;
    public static RaycastHit He3D;
    public static RaycastHit Hn1D;
    public static RaycastHit Hi2D;
    public static RaycastHit HtD;
    public static RaycastHit Hi3D;

    /// <summary>
    /// Distance from the origin at z = -1 to the hit point. It stays 0 until the tile first casts,
    /// and becomes infinite on a miss.
    /// </summary>
    public static float Do1R;
    /// <summary>
    /// Each remaining distance field follows the same rule as the one documented above, for its own
    /// name and direction.
    /// </summary>
    public static float DeR;
    public static float DaR;
    public static float DvR;
    public static float Dc2R;
    public static float DiR;
    public static float DgR;
    public static float Dv1R;
    public static float Dm2R;

    /// <summary>
    /// Distances for the downward-casting names, measured along negative y from the same z = -1
    /// origin.
    /// </summary>
    public static float DoD;
    public static float De1D;
    public static float Dc1D;
    public static float De3D;
    public static float Dn1D;
    public static float Di2D;
    public static float DtD;
    public static float Di3D;


    // Use this for initialization
    void Start () {
        // The z value stored here is not flattened, but Update replaces v before any ray is cast,
        // so it has no effect on the results.
        v = transform.position;
    }

    // Update is called once per frame
    void Update () {
        // Both branches produce the same origin when z is exactly -1, so the net effect is always
        // the x and y of the object with z forced to -1; for example, a position of (3, 2, 0.5)
        // gives an origin of (3, 2, -1).
        if (transform.position.z == -1) {
            v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
        } else {
            v = new Vector3 (transform.position.x, transform.position.y, -1);
        }

        // Names are compared with exact, case-sensitive string equality, and the names in the
        // branches are all distinct, so at most one branch runs per object per frame.
        if (transform.name == "o1") {
            RaycastHit hit;
            // The hit is only written when something is hit, so on a miss the static keeps the last
            // hit from an earlier frame rather than resetting, while the distance becomes infinite.
            if (Physics.Raycast (v, Vector3.right, out hit)) {
                Ho1R = hit;
                Do1R = hit.distance;
                // The debug line is one unit long because the direction is not scaled by the hit
                // distance, and it is drawn only when the cast hits.
                Debug.DrawRay (v, Vector3.right, Color.red);
            } else {
                Do1R = Mathf.Infinity;
            }
            // Publishing the transform after the cast means a reader sees the object and its
            // distance updated together within this Update.
            Mo1R = transform;
        }
        if (transform.name == "e") {
            RaycastHit hit;
            // Raycast with no length or layer mask searches to infinity on the default mask, and
            // it does not report a collider that already contains the origin.
            if (Physics.Raycast (v, Vector3.right, out hit)) {
                HeR = hit;
                DeR = hit.distance;
                Debug.DrawRay (v, Vector3.right, Color.red);
            } else {
                DeR = Mathf.Infinity;
            }
            MeR = transform;
        }
        if (transform.name == "a") {
            RaycastHit hit;
            if (Physics.Raycast (v, Vector3.right, out hit)) {
                HaR = hit;
                DaR = hit.distance;
                Debug.DrawRay (v, Vector3.right, Color.red);
            } else {
                DaR = Mathf.Infinity;
            }
            MaR = transform;
        }
        if (transform.name == "v") {
            RaycastHit hit;
            if (Physics.Raycast (v, Vector3.right, out hit)) {
                HvR = hit;
                DvR = hit.distance;
                Debug.DrawRay (v, Vector3.right, Color.red);
            } else {
                DvR = Mathf.Infinity;
            }
            MvR = transform;
        }
        if (transform.name == "c2") {
            RaycastHit hit;
            if (Physics.Raycast (v, Vector3.right, out hit)) {
                Hc2R = hit;
                Dc2R = hit.distance;
                Debug.DrawRay (v, Vector3.right, Color.red);
            } else {
                Dc2R = Mathf.Infinity;
            }
            Mc2R = transform;
        }
        if (transform.name == "i") {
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
        if (transform.name == "g") {
            RaycastHit hit;
            if (Physics.Raycast (v, Vector3.right, out hit)) {
                HgR = hit;
                DgR = hit.distance;
                Debug.DrawRay (v, Vector3.right, Color.red);
            } else {
                DgR = Mathf.Infinity;
            }
            MgR = transform;
        }
        if (transform.name == "v1") {
            RaycastHit hit;
            if (Physics.Raycast (v, Vector3.right, out hit)) {
                Hv1R = hit;
                Dv1R = hit.distance;
                Debug.DrawRay (v, Vector3.right, Color.red);
            } else {
                Dv1R = Mathf.Infinity;
            }
            Mv1R = transform;
        }
        if (transform.name == "m2") {
            RaycastHit hit;
            if (Physics.Raycast (v, Vector3.right, out hit)) {
                Hm2R = hit;
                Dm2R = hit.distance;
                Debug.DrawRay (v, Vector3.right, Color.red);
            } else {
                Dm2R = Mathf.Infinity;
            }
            Mm2R = transform;
        }

        // Vector3.down is (0, -1, 0), so these rays travel along negative y within the z = -1
        // plane, just as the rightward rays travel along positive x.
        if (transform.name == "o") {
            RaycastHit hit;
            if (Physics.Raycast (v, Vector3.down, out hit)) {
                HoD = hit;
                DoD = hit.distance;
                Debug.DrawRay (v, Vector3.down, Color.red);
            } else {
                // A miss leaves HoD holding the last hit from an earlier frame, so an infinite DoD
                // is the only sign that nothing is currently below.
                DoD = Mathf.Infinity;
            }
            MoD = transform;
        }
        if (transform.name == "e1") {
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
        if (transform.name == "c1") {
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
        if (transform.name == "e3") {
            RaycastHit hit;
            if (Physics.Raycast (v, Vector3.down, out hit)) {
                He3D = hit;
                De3D = hit.distance;
                Debug.DrawRay (v, Vector3.down, Color.red);
            } else {
                De3D = Mathf.Infinity;
            }
            Me3D = transform;
        }
        if (transform.name == "n1") {
            RaycastHit hit;
            if (Physics.Raycast (v, Vector3.down, out hit)) {
                Hn1D = hit;
                Dn1D = hit.distance;
                Debug.DrawRay (v, Vector3.down, Color.red);
            } else {
                Dn1D = Mathf.Infinity;
            }
            Mn1D = transform;
        }
        if (transform.name == "i2") {
            RaycastHit hit;
            if (Physics.Raycast (v, Vector3.down, out hit)) {
                Hi2D = hit;
                Di2D = hit.distance;
                Debug.DrawRay (v, Vector3.down, Color.red);
            } else {
                Di2D = Mathf.Infinity;
            }
            Mi2D = transform;
        }
        if (transform.name == "t") {
            RaycastHit hit;
            if (Physics.Raycast (v, Vector3.down, out hit)) {
                HtD = hit;
                DtD = hit.distance;
                Debug.DrawRay (v, Vector3.down, Color.red);
            } else {
                DtD = Mathf.Infinity;
            }
            MtD = transform;
        }
        // This is the last name branch, so an object named anything outside the two sets leaves
        // every static field untouched.
        if (transform.name == "i3") {
            RaycastHit hit;
            if (Physics.Raycast (v, Vector3.down, out hit)) {
                Hi3D = hit;
                Di3D = hit.distance;
                Debug.DrawRay (v, Vector3.down, Color.red);
            } else {
                // Because the miss value is infinity, a reader comparing against a threshold
                // treats a missing neighbour as farther away than any real one.
                Di3D = Mathf.Infinity;
            }
            Mi3D = transform;
        }
    }
}
