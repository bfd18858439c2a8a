/*
 * Casts a ray from the object every frame, either to the right or downward depending on the
 * object's name, and publishes the latest hit, its distance and the object's transform through
 * public static fields. Each name from a fixed set owns its own trio of fields, prefixed M, H and
 * D, with suffix R for rightward rays and D for downward ones; the object named "e" fills both a
 * rightward and a downward trio. Since the fields are static, one instance per named object is
 * enough, and any other script can read them without a reference to it.
 */
using UnityEngine;

public class ForJoin175 : MonoBehaviour
{
    /// <summary>
    /// Each slot is set to the named object's transform on every frame that object runs, so it
    /// stays null only until that object's first Update.
    /// </summary>
    public static Transform MoR, Mo1R, MeR, Me1R, MtR, Mc1R, Mi2R, Mt1R, Me3R, Mo4R, Mr4R, Mp1R, MnD, Ms1D, Mo2D, MeD, MuD, Mi3D, Md1D, Ma1D;
    private Vector3 v;
    public static RaycastHit HoR, Ho1R, HeR, He1R, HtR, Hc1R, Hi2R, Ht1R, He3R, Ho4R, Hr4R, Hp1R, HnD, Hs1D, Ho2D, HeD, HuD, Hi3D, Hd1D, Ha1D;
    /// <summary>
    /// Distances hold the float default of 0 until the matching object's first Update; after that
    /// they hold the hit distance, or Mathf.Infinity when the ray hits nothing.
    /// </summary>
    public static float DoR, Do1R, DeR, De1R, DtR, Dc1R, Di2R, Dt1R, De3R, Do4R, Dr4R, Dp1R, DnD, Ds1D, Do2D, DeD, DuD, Di3D, Dd1D, Da1D;



    // Use this for initialization
    void Start()
    {
        // Update recomputes v before any ray is cast, so this value only lasts until the first
        // frame.
        v = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Both branches leave the origin at z = -1, so every ray travels in that plane: an object
        // at (2, 3, 0) casts from (2, 3, -1).
        if (transform.position.z == -1)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else { v = new Vector3(transform.position.x, transform.position.y, -1); }



        //wrong vertical lines
        if (this.transform.name == "o")
        {
            // Names are compared exactly. A renamed object matches no block and updates none of
            // the statics. Several objects sharing a name overwrite one set of fields, and the
            // last one to run in the frame wins.
            RaycastHit hit;
            // The hit changes only on a hit: with nothing to the right, HoR keeps the last hit's
            // value instead of being cleared, while DoR becomes infinite.
            if (Physics.Raycast(v, Vector3.right, out hit)) { HoR = hit; DoR = hit.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { DoR = Mathf.Infinity; }
            // The transform is stored even on a miss, so readers can tell which object the current
            // distance belongs to.
            MoR = this.transform;
        }

        if (this.transform.name == "o1")
        {
            RaycastHit hit;
            // Every block below repeats this pattern with its own fields. The ray has no length
            // limit, so the distance is to the nearest collider along +x, however far away it is.
            if (Physics.Raycast(v, Vector3.right, out hit)) { Ho1R = hit; Do1R = hit.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { Do1R = Mathf.Infinity; }
            Mo1R = this.transform;
        }


        if (this.transform.name == "e")
        {
            RaycastHit hit;
            // The object named "e" also runs the downward block further on, so it fills both
            // HeR/DeR and HeD/DeD each frame.
            if (Physics.Raycast(v, Vector3.right, out hit)) { HeR = hit; DeR = hit.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { DeR = Mathf.Infinity; }
            MeR = this.transform;
        }
        if (this.transform.name == "e1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit)) { He1R = hit; De1R = hit.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { De1R = Mathf.Infinity; }
            Me1R = this.transform;
        }
        if (this.transform.name == "e3")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit)) { He3R = hit; De3R = hit.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { De3R = Mathf.Infinity; }
            Me3R = this.transform;
        }

        if (this.transform.name == "t")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit)) { HtR = hit; DtR = hit.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { DtR = Mathf.Infinity; }
            MtR = this.transform;
        }
        if (this.transform.name == "t1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit)) { Ht1R = hit; Dt1R = hit.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { Dt1R = Mathf.Infinity; }
            Mt1R = this.transform;
        }

        if (this.transform.name == "c1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit)) { Hc1R = hit; Dc1R = hit.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { Dc1R = Mathf.Infinity; }
            Mc1R = this.transform;
        }

        if (this.transform.name == "i2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit)) { Hi2R = hit; Di2R = hit.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { Di2R = Mathf.Infinity; }
            Mi2R = this.transform;
        }

        if (this.transform.name == "o4")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit)) { Ho4R = hit; Do4R = hit.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { Do4R = Mathf.Infinity; }
            Mo4R = this.transform;
        }
        if (this.transform.name == "r4")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit)) { Hr4R = hit; Dr4R = hit.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { Dr4R = Mathf.Infinity; }
            Mr4R = this.transform;
        }
        if (this.transform.name == "p1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit)) { Hp1R = hit; Dp1R = hit.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { Dp1R = Mathf.Infinity; }
            Mp1R = this.transform;
        }



        //wrong horizontal lines

        if (this.transform.name == "e")
        {
            RaycastHit hit;
            // Vector3.down is -y, so a distance of 1.5 from an origin of (2, 3, -1) means the hit
            // point is at y = 1.5 on that column.
            if (Physics.Raycast(v, Vector3.down, out hit)) { HeD = hit; DeD = hit.distance; Debug.DrawRay(v, Vector3.down, Color.red); } else { DeD = Mathf.Infinity; }
            MeD = this.transform;
        }
        if (this.transform.name == "u")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit)) { HuD = hit; DuD = hit.distance; Debug.DrawRay(v, Vector3.down, Color.red); } else { DuD = Mathf.Infinity; }
            MuD = this.transform;
        }
        if (this.transform.name == "n")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit)) { HnD = hit; DnD = hit.distance; Debug.DrawRay(v, Vector3.down, Color.red); } else { DnD = Mathf.Infinity; }
            MnD = this.transform;
        }
        if (this.transform.name == "s1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit)) { Hs1D = hit; Ds1D = hit.distance; Debug.DrawRay(v, Vector3.down, Color.red); } else { Ds1D = Mathf.Infinity; }
            Ms1D = this.transform;
        }
        if (this.transform.name == "o2")
        {
            RaycastHit hit;
            // Physics.Raycast does not report a collider that contains the ray's origin, so a
            // collider enclosing v is never the stored hit.
            if (Physics.Raycast(v, Vector3.down, out hit)) { Ho2D = hit; Do2D = hit.distance; Debug.DrawRay(v, Vector3.down, Color.red); } else { Do2D = Mathf.Infinity; }
            Mo2D = this.transform;
        }
        if (this.transform.name == "i3")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit)) { Hi3D = hit; Di3D = hit.distance; Debug.DrawRay(v, Vector3.down, Color.red); } else { Di3D = Mathf.Infinity; }
            Mi3D = this.transform;
        }
        if (this.transform.name == "d1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit)) { Hd1D = hit; Dd1D = hit.distance; Debug.DrawRay(v, Vector3.down, Color.red); } else { Dd1D = Mathf.Infinity; }
            Md1D = this.transform;
        }
        if (this.transform.name == "a1")
        {
            RaycastHit hit;
            // Debug.DrawRay draws only a one-unit stub along the direction, in the Scene view, not
            // the full path to the hit point.
            if (Physics.Raycast(v, Vector3.down, out hit)) { Ha1D = hit; Da1D = hit.distance; Debug.DrawRay(v, Vector3.down, Color.red); } else { Da1D = Mathf.Infinity; }
            Ma1D = this.transform;
        }

    }
    }
