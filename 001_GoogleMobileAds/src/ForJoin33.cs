using UnityEngine;

/// <summary>
/// Each instance casts rays from its own position and writes the results into static fields that
/// all instances share. Which slot it fills depends only on the GameObject's name. An object whose
/// name matches no check writes nothing. Two objects with the same name overwrite the same slots,
/// and the later Update in a frame wins.
/// </summary>
public class ForJoin33 : MonoBehaviour {
/// <summary>
/// Fields ending in R are filled by the rightward casts and those ending in D by the downward
/// casts. Each holds the transform of the object that last cast for that slot, set whether or not
/// the ray hit, and stays null until such an object has run Update.
/// </summary>
public static Transform MaR;
public static Transform MrR;
public static Transform MiR;
public static Transform MuR;
public static Transform MeR;
public static Transform Mn3R;
public static Transform MaD;
public static Transform MfD;
public static Transform Mr1D;
public static Transform MnD;
public static Transform Me1D;
public static Transform Mn2D;
public static Transform Ms2D;
/// <summary>
/// Origin for the rays; Update rebuilds it each frame before casting.
/// </summary>
private  Vector3 v;
/// <summary>
/// These keep the last successful hit. If a ray later hits nothing, the old hit stays as it was and
/// the distance becomes infinite.
/// </summary>
public static RaycastHit HaR;
public static RaycastHit HrR;
public static RaycastHit HiR;
public static RaycastHit HuR;
public static RaycastHit HeR;
public static RaycastHit Hn3R;
public static RaycastHit HaD;
public static RaycastHit HfD;
public static RaycastHit Hr1D;
public static RaycastHit HnD;
public static RaycastHit He1D;
public static RaycastHit Hn2D;
public static RaycastHit Hs2D;
/// <summary>
/// Zero means the tile has not cast yet, and infinity that its last ray hit nothing. Zero cannot be
/// told apart from a hit at distance zero.
/// </summary>
public static float DaR = 0;
public static float DrR = 0;
public static float DiR = 0;
public static float DuR = 0;
public static float DeR = 0;
public static float Dn3R = 0;
public static float DaD = 0;
public static float DfD = 0;
public static float Dr1D =0;
public static float DnD = 0;
public static float De1D = 0;
public static float Dn2D =0;
public static float Ds2D = 0;

void Start () {
    v = this.transform.position;
}

void Update () {
    // Both branches give a point at the object's x and y with z equal to -1, so rays always start
    // on that plane whatever the object's depth; for example, a position of (2, 3, 0) becomes (2,
    // 3, -1).
    if(this.transform.position.z == -1f)
    {
            v = new Vector3(this.transform.position.x,this.transform.position.y, this.transform.position.z);
    }else{
        v = new Vector3(this.transform.position.x,this.transform.position.y,-1f);
    }

    // Reused by every cast below; each successful Raycast overwrites it before it is copied into a
    // static field.
    RaycastHit hit;
    // The name test is exact and case-sensitive, so a name with any extra text, such as the suffix
    // Unity adds to instantiated copies, matches no block.
    if(this.transform.name == "a")
    {
    // No maximum distance is passed, so the ray runs without limit along +x.
    if (Physics.Raycast(v, Vector3.right, out hit))
    {
            HaR = hit;
            DaR = hit.distance;
        // A one-unit debug line drawn only when the ray hits, whatever the actual hit distance,
        // because the direction passed is a unit vector.
        Debug.DrawRay(v, Vector3.right, Color.red);
    }
    else
    {
            DaR = Mathf.Infinity;
    }
    // Set outside the hit test, so the slot names the casting object even on frames where the ray
    // missed.
    MaR = this.transform;
    }
    if(this.transform.name == "r")
    {
    if (Physics.Raycast(v ,Vector3.right, out hit))
    {
            HrR = hit;
            DrR = hit.distance;
        Debug.DrawRay(v ,Vector3.right, Color.red);
    }
    else
    {
            DrR = Mathf.Infinity;
    }
    MrR = this.transform;
    }
    if(this.transform.name == "i")
    {
    if (Physics.Raycast(v ,Vector3.right, out hit))
    {
            HiR = hit;
            DiR = hit.distance;
        Debug.DrawRay(v ,Vector3.right, Color.red);
    }
    else
    {
            DiR = Mathf.Infinity;
    }
    MiR = this.transform;
    }
    if(this.transform.name == "u")
    {
    if (Physics.Raycast(v ,Vector3.right, out hit))
    {
            HuR = hit;
            DuR = hit.distance;
        Debug.DrawRay(v ,Vector3.right, Color.red);
    }
    else
    {
            DuR = Mathf.Infinity;
    }
    MuR = this.transform;
    }
    if(this.transform.name == "e")
    {
    if (Physics.Raycast(v ,Vector3.right, out hit))
    {
            HeR = hit;
            DeR = hit.distance;
        Debug.DrawRay(v ,Vector3.right, Color.red);
    }
    else
    {
            DeR = Mathf.Infinity;
    }
    MeR = this.transform;
    }
    if(this.transform.name == "n3")
    {
    if (Physics.Raycast(v ,Vector3.right, out hit))
    {
            Hn3R = hit;
            Dn3R = hit.distance;
        Debug.DrawRay(v ,Vector3.right, Color.red);
    }
    else
    {
            Dn3R = Mathf.Infinity;
    }
    Mn3R = this.transform;
    }

    // "a" is the only name checked twice, so that object fills both its rightward and its downward
    // slots in the same frame.
    if(this.transform.name == "a")
    {
    if (Physics.Raycast(v ,Vector3.down, out hit))
    {
            HaD = hit;
            DaD = hit.distance;
        Debug.DrawRay(v ,Vector3.down, Color.red);
    }
    else
    {
            DaD = Mathf.Infinity;
    }
    MaD = this.transform;
    }
    if(this.transform.name == "f")
    {
    if (Physics.Raycast(v ,Vector3.down, out hit))
    {
            HfD = hit;
            DfD = hit.distance;
        Debug.DrawRay(v ,Vector3.down, Color.red);
    }
    else
    {
            DfD = Mathf.Infinity;
    }
    MfD = this.transform;
    }
    if(this.transform.name == "r1")
    {
    if (Physics.Raycast(v ,Vector3.down, out hit))
    {
            Hr1D = hit;
            Dr1D = hit.distance;
        Debug.DrawRay(v ,Vector3.down, Color.red);
    }
    else
    {
            Dr1D = Mathf.Infinity;
    }
    Mr1D = this.transform;
    }
    if(this.transform.name == "n")
    {
    if (Physics.Raycast(v ,Vector3.down, out hit))
    {
            HnD = hit;
            DnD = hit.distance;
        Debug.DrawRay(v ,Vector3.down, Color.red);
    }
    else
    {
            DnD = Mathf.Infinity;
    }
    MnD = this.transform;
    }
    if(this.transform.name == "n2")
    {
    if (Physics.Raycast(v ,Vector3.down, out hit))
    {
            Hn2D = hit;
            Dn2D = hit.distance;
        Debug.DrawRay(v ,Vector3.down, Color.red);
    }
    else
    {
            Dn2D = Mathf.Infinity;
    }
    Mn2D = this.transform;
    }
    if(this.transform.name == "s2")
    {
    if (Physics.Raycast(v ,Vector3.down, out hit))
    {
            Hs2D = hit;
            Ds2D = hit.distance;
        Debug.DrawRay(v ,Vector3.down, Color.red);
    }
    else
    {
            Ds2D = Mathf.Infinity;
    }
    Ms2D = this.transform;
    }
    // Since an object has one name, only the block matching it runs, so the order of these blocks
    // changes nothing except that "a" runs both of its blocks.
    if(this.transform.name == "e1")
    {
    if (Physics.Raycast(v ,Vector3.down, out hit))
    {
            He1D = hit;
            De1D = hit.distance;
        Debug.DrawRay(v ,Vector3.down, Color.red);
    }
    else
    {
            De1D = Mathf.Infinity;
    }
    Me1D = this.transform;
    }
}



}
