/*
 * Each object carrying this component casts a ray every frame from its own x and y, with z pinned
 * at -1, and publishes the result into static fields that are shared by every instance. The
 * object's name chooses which fields it writes and whether the ray goes right, down, or both.
 * Every matching block stores three things: the last hit in an H field, the distance in a D field,
 * and the object's own transform in an M field. Objects whose names match none of the listed
 * strings compute the origin but write nothing. If two objects share a name, both write the same
 * fields, and whichever Update runs later in that frame wins.
 */
using UnityEngine;

public class ForJoin199 : MonoBehaviour {

    /// <summary>
    /// M fields hold the transform of the object that last ran the matching block. They stay null
    /// until an object with that exact name has had one Update. Names ending in R are written by
    /// rightward casts and names ending in D by downward casts; the same convention holds for the H
    /// and D fields.
    /// </summary>
    public static Transform MaR;
    public static Transform Mp3R;
    public static Transform Mh2R;
    public static Transform Mn1R;
    public static Transform MoR;
    public static Transform McR;
    public static Transform MwR;
    public static Transform Me4R;
    public static Transform Me5R;
    public static Transform MeD;
    public static Transform MnD;
    public static Transform Mh1D;
    public static Transform MpD;
    public static Transform MiD;
    public static Transform Mh2D;
    public static Transform Me1D;
    public static Transform MuD;
    public static Transform Mn1D;
    public static Transform Ma2D;
    public static Transform Ms8D;
    public static Transform Ml1D;
    public static Transform Mp2D;
    public static Transform Me5D;
    /// <summary>
    /// Ray origin, rebuilt at the start of every Update, so its z is always -1 when any ray is
    /// cast.
    /// </summary>
    private Vector3 v;

    /// <summary>
    /// Each H field holds default(RaycastHit), with a null collider and zero distance, until its
    /// tile's ray first hits something.
    /// </summary>
    public static RaycastHit HaR;
    public static RaycastHit Hp3R;
    public static RaycastHit Hh2R;
    public static RaycastHit Hn1R;
    public static RaycastHit HoR;
    public static RaycastHit HcR;
    public static RaycastHit HwR;
    public static RaycastHit He4R;
    public static RaycastHit He5R;
    public static RaycastHit HeD;
    public static RaycastHit HnD;
    public static RaycastHit Hh1D;
    public static RaycastHit HpD;
    public static RaycastHit HiD;
    public static RaycastHit Hh2D;
    public static RaycastHit He1D;
    public static RaycastHit HuD;
    public static RaycastHit Hn1D;
    public static RaycastHit Ha2D;
    public static RaycastHit Hs8D;
    public static RaycastHit Hl1D;
    public static RaycastHit Hp2D;
    public static RaycastHit He5D;
    /// <summary>
    /// Distances are world units from the ray origin to the first collider hit, infinite after a
    /// miss, and read 0 until the tile first casts.
    /// </summary>
    public static float DaR;
    public static float Dp3R;
    public static float Dh2R;
    public static float Dn1R;
    public static float DoR;
    public static float DcR;
    public static float DwR;
    public static float De4R;
    public static float De5R;
    public static float DeD;
    public static float DnD;
    public static float Dh1D;
    public static float DpD;
    public static float DiD;
    public static float Dh2D;
    public static float De1D;
    public static float DuD;
    public static float Dn1D;
    public static float Da2D;
    public static float Ds8D;
    public static float Dl1D;
    public static float Dp2D;
    public static float De5D;

    // Use this for initialization
    void Start()
    {
        v = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Both branches give the same result: the object's x and y with z equal to -1, because the
        // first branch only runs when z is already -1. For example, a position of (3, 2, 0) gives
        // an origin of (3, 2, -1).
        if (transform.position.z == -1) {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        } else {
            v = new Vector3(transform.position.x, transform.position.y, -1);
        }
        // Names are compared with exact, case-sensitive string equality, so renaming an object in
        // the scene silently stops its cast. Because the checks are separate ifs rather than
        // else-ifs, one name can run several blocks.
        if (transform.name == "a")
        {
            // The static H fields change only when the ray hits something; on a miss they keep the
            // previous frame's hit rather than being cleared, while the D fields become infinite.
            RaycastHit aHit;
            // With no maximum distance or layer mask given, the ray runs without limit through the
            // default raycast layers and reports only the nearest collider. Vector3.right is the
            // world +x axis, so the object's rotation has no effect. The ray stays at z = -1, so a
            // collider is only found if its volume spans that depth.
            if (Physics.Raycast(v, Vector3.right, out aHit))
            {
                HaR = aHit;
                DaR = aHit.distance;       
                // The debug line is one unit long, the length of the direction vector, and lasts a
                // single frame. It shows the direction only, not how far the ray reached or where
                // it hit.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                // An infinite distance marks a miss, so any comparison against a finite threshold
                // treats this side as open.
                DaR = Mathf.Infinity;
            }
            // The transform is stored whether or not the ray hit, so the M field is current even
            // while the D field is infinite.
            MaR = transform;
        }
        if (transform.name == "p3")
        {
            RaycastHit p3Hit;
            if (Physics.Raycast(v, Vector3.right, out p3Hit))
            {
                Hp3R = p3Hit;
                Dp3R = p3Hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dp3R = Mathf.Infinity;
            }
            Mp3R = transform;
        }
        // An object named h2 also runs the downward h2 block further on, in the same Update. Mh2R
        // and Mh2D then point at the same transform, and Hh2R and Hh2D come from two rays cast
        // from one origin.
        if (transform.name == "h2")
        {
            RaycastHit h2Hit;
            if (Physics.Raycast(v, Vector3.right, out h2Hit))
            {
                Hh2R = h2Hit;
                Dh2R = h2Hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dh2R = Mathf.Infinity;
            }
            Mh2R = transform;
        }
        // n1 is another name with both a rightward block here and a downward block later, so one
        // object fills both the R and D fields for n1.
        if (transform.name == "n1")
        {
            RaycastHit n1Hit;
            if (Physics.Raycast(v, Vector3.right, out n1Hit))
            {
                Hn1R = n1Hit;
                Dn1R = n1Hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dn1R = Mathf.Infinity;
            }
            Mn1R = transform;
        }
        if (transform.name == "o")
        {
            RaycastHit oHit;
            if (Physics.Raycast(v, Vector3.right, out oHit))
            {
                HoR = oHit;
                DoR = oHit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DoR = Mathf.Infinity;
            }
            MoR = transform;
        }
        if (transform.name == "c")
        {
            RaycastHit cHit;
            if (Physics.Raycast(v, Vector3.right, out cHit))
            {
                HcR = cHit;
                DcR = cHit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DcR = Mathf.Infinity;
            }
            McR = transform;
        }
        if (transform.name == "w")
        {
            RaycastHit wHit;
            if (Physics.Raycast(v, Vector3.right, out wHit))
            {
                HwR = wHit;
                DwR = wHit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DwR = Mathf.Infinity;
            }
            MwR = transform;
        }
        if (transform.name == "e4")
        {
            RaycastHit e4Hit;
            if (Physics.Raycast(v, Vector3.right, out e4Hit))
            {
                He4R = e4Hit;
                De4R = e4Hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                De4R = Mathf.Infinity;
            }
            Me4R = transform;
        }
        // e5 also casts both ways, filling De5R here and De5D in the last block of the method.
        if (transform.name == "e5")
        {
            RaycastHit e5Hit;
            if (Physics.Raycast(v, Vector3.right, out e5Hit))
            {
                He5R = e5Hit;
                De5R = e5Hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                De5R = Mathf.Infinity;
            }
            Me5R = transform;
        }
        // From here on, the blocks cast along Vector3.down, the world -y axis. For example, an
        // object at (3, 2, 0) casts from (3, 2, -1); a collider whose top face is at y = 0.5 and
        // that spans z = -1 gives DeD = 1.5.
        if (transform.name == "e")
        {
            RaycastHit eHit;
            // The hit is tested from the pinned origin, not from transform.position, so an object
            // that itself sits at z = -1 with a collider can be hit by its own ray at distance 0
            // if the origin lies on its surface.
            if (Physics.Raycast(v, Vector3.down, out eHit))
            {
                HeD = eHit;
                DeD = eHit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DeD = Mathf.Infinity;
            }
            // As on the rightward side, MeD is refreshed every frame even on a miss.
            MeD = transform;
        }
        if (transform.name == "n")
        {
            RaycastHit nHit;
            if (Physics.Raycast(v, Vector3.down, out nHit))
            {
                HnD = nHit;
                DnD = nHit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DnD = Mathf.Infinity;
            }
            MnD = transform;
        }
        if (transform.name == "h1")
        {
            RaycastHit h1Hit;
            if (Physics.Raycast(v, Vector3.down, out h1Hit))
            {
                Hh1D = h1Hit;
                Dh1D = h1Hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dh1D = Mathf.Infinity;
            }
            Mh1D = transform;
        }
        if (transform.name == "p")
        {
            RaycastHit pHit;
            if (Physics.Raycast(v, Vector3.down, out pHit))
            {
                HpD = pHit;
                DpD = pHit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DpD = Mathf.Infinity;
            }
            MpD = transform;
        }
        if (transform.name == "i")
        {
            RaycastHit iHit;
            if (Physics.Raycast(v, Vector3.down, out iHit))
            {
                HiD = iHit;
                DiD = iHit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DiD = Mathf.Infinity;
            }
            MiD = transform;
        }
        // Second h2 block: it writes only the D-suffixed h2 fields, leaving the rightward results
        // set above untouched.
        if (transform.name == "h2")
        {
            RaycastHit h2Hit;
            if (Physics.Raycast(v, Vector3.down, out h2Hit))
            {
                Hh2D = h2Hit;
                Dh2D = h2Hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dh2D = Mathf.Infinity;
            }
            Mh2D = transform;
        }
        if (transform.name == "e1")
        {
            RaycastHit e1Hit;
            if (Physics.Raycast(v, Vector3.down, out e1Hit))
            {
                He1D = e1Hit;
                De1D = e1Hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                De1D = Mathf.Infinity;
            }
            Me1D = transform;
        }
        if (transform.name == "u")
        {
            RaycastHit uHit;
            if (Physics.Raycast(v, Vector3.down, out uHit))
            {
                HuD = uHit;
                DuD = uHit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DuD = Mathf.Infinity;
            }
            MuD = transform;
        }
        // Second n1 block, casting down from the same origin that the rightward n1 block used this
        // frame.
        if (transform.name == "n1")
        {
            RaycastHit n1Hit;
            if (Physics.Raycast(v, Vector3.down, out n1Hit))
            {
                Hn1D = n1Hit;
                Dn1D = n1Hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dn1D = Mathf.Infinity;
            }
            Mn1D = transform;
        }
        if (transform.name == "a2")
        {
            RaycastHit a2Hit;
            if (Physics.Raycast(v, Vector3.down, out a2Hit))
            {
                Ha2D = a2Hit;
                Da2D = a2Hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Da2D = Mathf.Infinity;
            }
            Ma2D = transform;
        }
        if (transform.name == "s8")
        {
            RaycastHit s8Hit;
            if (Physics.Raycast(v, Vector3.down, out s8Hit))
            {
                Hs8D = s8Hit;
                Ds8D = s8Hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Ds8D = Mathf.Infinity;
            }
            Ms8D = transform;
        }
        if (transform.name == "l1")
        {
            RaycastHit l1Hit;
            if (Physics.Raycast(v, Vector3.down, out l1Hit))
            {
                Hl1D = l1Hit;
                Dl1D = l1Hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dl1D = Mathf.Infinity;
            }
            Ml1D = transform;
        }
        if (transform.name == "p2")
        {
            RaycastHit p2Hit;
            if (Physics.Raycast(v, Vector3.down, out p2Hit))
            {
                Hp2D = p2Hit;
                Dp2D = p2Hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dp2D = Mathf.Infinity;
            }
            Mp2D = transform;
        }
        // Second e5 block. After it runs, De5R and De5D both describe the same object, measured
        // along the two axes.
        if (transform.name == "e5")
        {
            RaycastHit e5Hit;
            if (Physics.Raycast(v, Vector3.down, out e5Hit))
            {
                He5D = e5Hit;
                De5D = e5Hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                De5D = Mathf.Infinity;
            }
            // Me5D is assigned last in Update. Fields for other names can still change later in
            // the same frame when their objects' own Updates run.
            Me5D = transform;
        }
    }
}
