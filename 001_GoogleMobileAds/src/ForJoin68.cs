/*
 * Each object carrying this script casts a ray from its position, moved onto the plane z = -1, and
 * stores the result in static fields that any other script can read. The object's name alone
 * decides which ray is cast and which fields receive it: five names cast to the right, ten cast
 * downward, and "a2" casts both. An object whose name matches none of the checks writes nothing.
 * Because the fields are static, if two objects share a name, the one that updates last in a frame
 * wins.
 */
using UnityEngine;

public class ForJoin68 : MonoBehaviour {
    /// <summary>
    /// Transforms of the objects that last cast each ray. The R suffix marks rightward casts and
    /// the D suffix marks downward casts, matching the H and D fields with the same stem.
    /// </summary>
    static public Transform MnR, MvR, MsR, Ma2R, Mt3R, MaD, Mr2D, MdD, Mr3D, Mi2D, Ma4D, Mn3D, Ma2D, Me3D, Me5D;
    Vector3 v;
    /// <summary>
    /// Last RaycastHit for each ray. A miss leaves it untouched, so it can describe an earlier
    /// frame.
    /// </summary>
    static public RaycastHit HnR, HvR, HsR, Ha2R, Ht3R, HaD, Hr2D, HdD, Hr3D, Hi2D, Ha4D, Hn3D, Ha2D, He3D, He5D;
    /// <summary>
    /// Hit distance for each ray, or Mathf.Infinity when the latest cast found nothing. Check this
    /// before trusting the matching H field.
    /// </summary>
    static public float DnR, DvR, DsR, Da2R, Dt3R, DaD, Dr2D, DdD, Dr3D, Di2D, Da4D, Dn3D, Da2D, De3D, De5D;

    // Use this for initialization
    void Start() {
        // This is only a starting value, because Update rebuilds v every frame before any ray uses
        // it.
        v = transform.position;
    }

    // Update is called once per frame
    void Update() {
        // Both branches yield (x, y, -1). For example, an object at (2, 3, 0.5) casts from (2, 3,
        // -1), so every ray starts in the same z plane whatever the object's depth.
        if (transform.position.z == -1f) {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        } else {
            v = new Vector3(transform.position.x, transform.position.y, -1f);
        }

        if (transform.name == "n") {
            RaycastHit hit;
            // On a miss the previous hit stays in the statics and the distance becomes infinite
            // once a tile moves out of line.
            if (Physics.Raycast(v, Vector3.right, out hit)) { HnR = hit; DnR = hit.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { DnR = Mathf.Infinity; }
            MnR = transform;
        }

        if (transform.name == "v") {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit)) { HvR = hit; DvR = hit.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { DvR = Mathf.Infinity; }
            MvR = transform;
        }

        if (transform.name == "s") {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit)) { HsR = hit; DsR = hit.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { DsR = Mathf.Infinity; }
            MsR = transform;
        }

        // "a2" matches here and again further down, so in one frame it fills both the rightward
        // and the downward fields.
        if (transform.name == "a2") {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit)) { Ha2R = hit; Da2R = hit.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { Da2R = Mathf.Infinity; }
            Ma2R = transform;
        }

        if (transform.name == "t3") {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit)) { Ht3R = hit; Dt3R = hit.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { Dt3R = Mathf.Infinity; }
            Mt3R = transform;
        }

        if (transform.name == "a") {
            RaycastHit hit;
            // From here on the rays point down the negative y axis instead of along positive x.
            if (Physics.Raycast(v, Vector3.down, out hit)) { HaD = hit; DaD = hit.distance; Debug.DrawRay(v, Vector3.down, Color.red); } else { DaD = Mathf.Infinity; }
            MaD = transform;
        }

        if (transform.name == "r2") {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit)) { Hr2D = hit; Dr2D = hit.distance; Debug.DrawRay(v, Vector3.down, Color.red); } else { Dr2D = Mathf.Infinity; }
            Mr2D = transform;
        }

        if (transform.name == "d") {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit)) { HdD = hit; DdD = hit.distance; Debug.DrawRay(v, Vector3.down, Color.red); } else { DdD = Mathf.Infinity; }
            MdD = transform;
        }

        if (transform.name == "i2") {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit)) { Hi2D = hit; Di2D = hit.distance; Debug.DrawRay(v, Vector3.down, Color.red); } else { Di2D = Mathf.Infinity; }
            Mi2D = transform;
        }

        if (transform.name == "r3") {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit)) { Hr3D = hit; Dr3D = hit.distance; Debug.DrawRay(v, Vector3.down, Color.red); } else { Dr3D = Mathf.Infinity; }
            Mr3D = transform;
        }

        if (transform.name == "a4") {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit)) { Ha4D = hit; Da4D = hit.distance; Debug.DrawRay(v, Vector3.down, Color.red); } else { Da4D = Mathf.Infinity; }
            Ma4D = transform;
        }

        if (transform.name == "n3") {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit)) { Hn3D = hit; Dn3D = hit.distance; Debug.DrawRay(v, Vector3.down, Color.red); } else { Dn3D = Mathf.Infinity; }
            Mn3D = transform;
        }

        // This is the second match for "a2". It uses the same v, so its origin equals the origin
        // of its rightward cast.
        if (transform.name == "a2") {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit)) { Ha2D = hit; Da2D = hit.distance; Debug.DrawRay(v, Vector3.down, Color.red); } else { Da2D = Mathf.Infinity; }
            Ma2D = transform;
        }

        if (transform.name == "e3") {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit)) { He3D = hit; De3D = hit.distance; Debug.DrawRay(v, Vector3.down, Color.red); } else { De3D = Mathf.Infinity; }
            Me3D = transform;
        }

        if (transform.name == "e5") {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit)) { He5D = hit; De5D = hit.distance; Debug.DrawRay(v, Vector3.down, Color.red); } else { De5D = Mathf.Infinity; }
            Me5D = transform;
        }
    }
}
