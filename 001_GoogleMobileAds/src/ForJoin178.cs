/*
 * Each object with this script casts one ray per frame, chosen by its GameObject name. Rays go
 * rightward or downward from its x and y with z set to -1, and the results go into shared static
 * fields that any other script can read. For each name, the M field holds the object's transform,
 * the H field the last hit, and the D field the hit distance. Objects whose names match none of
 * the checks only compute their origin and cast nothing.
 */
using UnityEngine;

public class ForJoin178 : MonoBehaviour{
    /// <summary>
    /// Each M field is set on every frame its named object runs Update, whether or not the ray hit,
    /// so it points at the last matching instance.
    /// </summary>
    static public Transform Ms1R;
    static public Transform MaR;
    static public Transform Me1R;
    static public Transform Mb2R;
    static public Transform Mn2R; 
    static public Transform MrD;
    static public Transform MgD;
    static public Transform MaD; 
    static public Transform Ma1D;
    static public Transform Ma4D; 
        static public Transform Ml3D;
    Vector3 v;
    /// <summary>
    /// H values persist when a ray misses, so a reader sees the last hit; the D value becomes
    /// infinite.
    /// </summary>
    static public RaycastHit Hs1R, HaR, He1R, Hb2R, Hn2R, HrD, HgD, HaD, Ha1D, Ha4D,Hl3D;
    /// <summary>
    /// D values are measured from the ray origin at z = -1, not from the transform itself, and stay
    /// 0 until the matching object's first Update.
    /// </summary>
    static public float Ds1R, DaR, De1R, Db2R, Dn2R, DrD, DgD, DaD, Da1D, Da4D,Dl3D;

    private void Start(){
        // Update recomputes v before any use, so this value is never read by a cast.
        v = transform.position;
    }
    private void Update(){
        // Both branches give (x, y, -1). A position of (3, 2, 0) becomes the origin (3, 2, -1), so
        // every ray lies on the z = -1 plane whatever the object's depth.
        if (transform.position.z == -1){
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }else{
            v = new Vector3(transform.position.x, transform.position.y, -1);
        }
        // These name checks are separate ifs, not else-if, so an object named "a" matches twice
        // and fills both its rightward and downward fields.
        if (transform.name == "s1"){ 
            RaycastHit hit;
            // With no maxDistance the ray is unbounded, so a collider at any distance to the right
            // counts as a hit.
            if (Physics.Raycast(v, Vector3.right, out hit)){
                Hs1R = hit;
                Ds1R = hit.distance;
                // The debug line is one unit long because the direction is a unit vector, and it
                // is drawn only on a hit.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }else{
                Ds1R = Mathf.Infinity;
            }
            Ms1R = transform;
        }
        if (transform.name == "a"){
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit)){
                HaR = hit;
                DaR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }else{
                DaR = Mathf.Infinity;
            }
            MaR = transform; 
        }
        if (transform.name == "e1"){ 
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit)){
                He1R = hit;
                De1R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }else{
                De1R = Mathf.Infinity;
            }
            Me1R = transform;
        }
        if (transform.name == "b2"){ 
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit)){
                Hb2R = hit;
                Db2R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }else{
                Db2R = Mathf.Infinity;
            }
            Mb2R = transform;
         }
        if (transform.name == "n2"){ 
        RaycastHit hit;
        if (Physics.Raycast(v, Vector3.right, out hit)){
            Hn2R = hit;
            Dn2R = hit.distance;
            Debug.DrawRay(v, Vector3.right, Color.red);
        }else{
            Dn2R = Mathf.Infinity;
        }
        Mn2R = transform;
    }
        // From here on the casts use Vector3.down, and their results go to the fields ending in D.
        if (transform.name == "r"){ 
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit)){
                HrD = hit;
                DrD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }else{
                DrD = Mathf.Infinity;
            }
            MrD = transform; 
        }
        if (transform.name == "l3"){ 
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit)){
                Hl3D = hit;
                Dl3D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }else{
                Dl3D = Mathf.Infinity;
            }
            Ml3D = transform;
        }
        if (transform.name == "g"){ 
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit)){
                HgD = hit;
                DgD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }else{
                DgD = Mathf.Infinity;
            }
            MgD = transform; 
        }   
        // HaR and DaR were already written above in this same frame, and this block fills the
        // downward set for the same object.
        if (transform.name == "a"){
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit)){
                HaD = hit;
                DaD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red); 
            }else{
                DaD = Mathf.Infinity;
            }
            MaD = transform;
            
        } 
        if (transform.name == "a1"){ 
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit)){
                Ha1D = hit;
                Da1D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }else{
                Da1D = Mathf.Infinity;
            }
            Ma1D = transform; 
        }
        // A script reading these statics in its own Update may see this frame's or the previous
        // frame's values, depending on script execution order.
        if (transform.name == "a4"){ 
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit)){
                Ha4D = hit;
                Da4D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }else{
                Da4D = Mathf.Infinity;
            }
            Ma4D = transform; 
        }
    }
}
