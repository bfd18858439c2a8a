/*
 * Each object carrying this script casts one ray per frame from its own position, with z set to
 * -1. Objects named h, s, i, g, o1 and s2 cast right, and objects named a3, h1, n and m cast down.
 * The hit, its distance and the caster's own transform go into static fields tied to that name, so
 * any other code can read what lies next to each named object. There is one set of fields per
 * name, so if two objects share a name, whichever updates last in a frame overwrites the other.
 */
using UnityEngine;

public class ForJoin36 : MonoBehaviour {
    /// <summary>
    /// Each of these holds the transform of the object with the matching name, and is null until
    /// that object has run Update once.
    /// </summary>
    public static Transform MhR;
    public static Transform MsR;
    public static Transform MiR;
    public static Transform MgR;
    public static Transform Mo1R;
    public static Transform Ms2R;
    public static Transform Ma3D;
    public static Transform Mh1D;
    public static Transform MnD;
    public static Transform MmD;
    /// <summary>
    /// The ray origin, which is rebuilt every frame as the current position with z forced to -1.
    /// </summary>
    private Vector3 v;

    /// <summary>
    /// These keep the last successful hit for each name and are not cleared on a miss, so check the
    /// matching distance before reading one.
    /// </summary>
    public static RaycastHit HhR;
    public static RaycastHit HsR;
    public static RaycastHit HiR;
    public static RaycastHit HgR;
    public static RaycastHit Ho1R;
    public static RaycastHit Hs2R;
    public static RaycastHit Ha3D;
    public static RaycastHit Hh1D;
    public static RaycastHit HnD;
    public static RaycastHit HmD;

    /// <summary>
    /// Hit distances stay 0 until the tile first casts, and become infinite on a miss.
    /// </summary>
    public static float DhR;
    public static float DsR;
    public static float DiR;
    public static float DgR;
    public static float Do1R;
    public static float Ds2R;
    public static float Da3D;
    public static float Dh1D;
    public static float DnD;
    public static float DmD;

    private void Start() {
        // Update overwrites this value before it is first used, so it only matters before the
        // first frame.
        v = transform.position;
    }

    private void Update () {
        // Both branches give the same result, the position with z equal to -1, so (2, 3, 0)
        // becomes (2, 3, -1). Rays therefore only meet colliders that reach the z = -1 plane.
        if(transform.position.z == -1f) {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else {
            v = new Vector3(transform.position.x, transform.position.y, -1f);
        }

        // The name must match exactly and is case sensitive, and an object whose name matches none
        // of the ten does nothing here. The ray has no length limit, so the distance is measured
        // to the first collider to the right, however far away.
        if (transform.name == "h") {
            RaycastHit raycastHitHR;
            // On a miss the previous hit is left in place and the distance becomes infinite, so no
            // distance persists from an earlier frame after the neighbour has moved away.
            bool isHitHR = Physics.Raycast(v, Vector3.right, out raycastHitHR);
            if(isHitHR == true) {
              HhR = raycastHitHR;
              DhR = raycastHitHR.distance;
              // This draws a line one unit long in the Scene view only, pointing the way the ray
              // was cast. It does not reach the hit point and does not change the result.
              Debug.DrawRay(v, Vector3.right, Color.red);
            } else {
              DhR = Mathf.Infinity;
            }
             // The transform is published on a hit and on a miss alike, so readers can find the
             // caster even when nothing lies beside it.
             MhR = transform;
        }

        if(transform.name == "s") {
            RaycastHit raycastHitSR;
            bool isHitSR = Physics.Raycast(v, Vector3.right, out raycastHitSR);
            if(isHitSR == true) {
              HsR = raycastHitSR;
              DsR = raycastHitSR.distance;
              Debug.DrawRay(v, Vector3.right, Color.red);
            } else {
              DsR = Mathf.Infinity;
            }
            MsR = transform;
        }

        if(transform.name == "i") {
            RaycastHit raycastHitIR;
            bool isHitIR = Physics.Raycast(v, Vector3.right, out raycastHitIR);
            if(isHitIR == true) {
              HiR = raycastHitIR;
              DiR = raycastHitIR.distance;
              Debug.DrawRay(v, Vector3.right, Color.red);
            } else {
              DiR = Mathf.Infinity;
            }
            MiR = transform;
        }

        if(transform.name == "g") {
            RaycastHit raycastHitGR;
            bool isHitGR = Physics.Raycast(v, Vector3.right, out raycastHitGR);
            if(isHitGR == true) {
              HgR = raycastHitGR;
              DgR = raycastHitGR.distance;
              Debug.DrawRay(v, Vector3.right, Color.red);
            } else {
              DgR = Mathf.Infinity;
            }
            MgR = transform;
        }

        if(transform.name == "o1") {
            RaycastHit raycastHitO1R;
            bool isHitO1R = Physics.Raycast(v, Vector3.right, out raycastHitO1R);
            if(isHitO1R == true) {
              Ho1R = raycastHitO1R;
              Do1R = raycastHitO1R.distance;
              Debug.DrawRay(v, Vector3.right, Color.red);
            } else {
              Do1R = Mathf.Infinity;
            }
            Mo1R = transform;
        }

        if(transform.name == "s2") {
            RaycastHit raycastHitS2R;
            bool isHitS2R = Physics.Raycast(v, Vector3.right, out raycastHitS2R);
            if(isHitS2R == true) {
              Hs2R = raycastHitS2R;
              Ds2R = raycastHitS2R.distance;
              Debug.DrawRay(v, Vector3.right, Color.red);
            } else {
              Ds2R = Mathf.Infinity;
            }
            Ms2R = transform;
        }

        // From here on the four blocks cast along negative y and work the same way as the
        // rightward ones above, each filling its own fields.
        if(transform.name == "a3") {
            RaycastHit raycastHitA3D;
            bool isHitA3D = Physics.Raycast(v, Vector3.down, out raycastHitA3D);
            if(isHitA3D == true) {
                Ha3D = raycastHitA3D;
                Da3D = raycastHitA3D.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            } else {
                Da3D = Mathf.Infinity;
            }
            Ma3D = transform;
        }

        if(transform.name == "h1") {
            RaycastHit raycastHitH1D;
            bool isHitH1D = Physics.Raycast(v, Vector3.down, out raycastHitH1D);
            if(isHitH1D == true) {
                Hh1D = raycastHitH1D;
                Dh1D = raycastHitH1D.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            } else {
                Dh1D = Mathf.Infinity;
            }
            Mh1D = transform;
        }

        if(transform.name == "n") {
            RaycastHit raycastHitND;
            bool isHitND = Physics.Raycast(v, Vector3.down, out raycastHitND);
            if(isHitND == true) {
                HnD = raycastHitND;
                DnD = raycastHitND.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            } else {
                DnD = Mathf.Infinity;
            }
            MnD = transform;
        }

        if(transform.name == "m") {
            RaycastHit raycastHitMD;
            bool isHitMD = Physics.Raycast(v, Vector3.down, out raycastHitMD);
            if(isHitMD == true) {
                HmD = raycastHitMD;
                DmD = raycastHitMD.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            } else {
                DmD = Mathf.Infinity;
            }
            // This is the last check, so an object that matched no name leaves every static field
            // unchanged.
            MmD = transform;
        }
    }
}
