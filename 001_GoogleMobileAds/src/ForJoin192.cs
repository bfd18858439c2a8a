/*
 * Each object carrying this component casts a ray every frame from its x and y at depth z = -1,
 * publishing the result in static fields that other scripts can read without a reference to the
 * object. The object's name picks the direction: v, r, t1, o5, s, t3, s1 and p cast along +x,
 * while e, x, i, a2, i1 and r cast along -y. An object named r therefore fills both sets. For each
 * name, the transform, the last hit and a distance are stored. Objects with any other name cast
 * nothing.
 */
using UnityEngine;

public class ForJoin192 : MonoBehaviour
{
    /// <summary>
    /// Transform of the object that last ran this slot's ray. Names ending in R belong to +x rays
    /// and names ending in D to -y rays, here and in the H and D groups below.
    /// </summary>
    public static Transform MvR;
    public static Transform MpR;
    public static Transform MrR;
    public static Transform Mt1R;
    public static Transform Mo5R;
    public static Transform MsR;
    public static Transform Mt3R;
    public static Transform Ms1R;
    public static Transform MeD;
    public static Transform MxD;
    public static Transform MiD;
    public static Transform Ma2D;
    public static Transform Mi1D;
    public static Transform MrD;
    /// <summary>
    /// Ray origin for this instance; Update rebuilds it before every cast.
    /// </summary>
    private Vector3 v;
    /// <summary>
    /// These are static, so all instances share them: if two objects carry the same name, whichever
    /// updates later in a frame overwrites the other's result.
    /// </summary>
    public static RaycastHit HvR;
    public static RaycastHit HpR;
    public static RaycastHit HrR;
    public static RaycastHit Ht1R;
    public static RaycastHit Ho5R;
    public static RaycastHit HsR;
    public static RaycastHit Ht3R;
    public static RaycastHit Hs1R;
    public static RaycastHit HeD;
    public static RaycastHit HxD;
    public static RaycastHit HiD;
    public static RaycastHit Ha2D;
    public static RaycastHit Hi1D;
    public static RaycastHit HrD;
    /// <summary>
    /// Distance in world units from the origin at z = -1, or Mathf.Infinity after a miss. Readers
    /// should test for a miss here, because the H fields keep stale hits.
    /// </summary>
    public static float DvR;
    public static float DpR;
    public static float DrR;
    public static float Dt1R;
    public static float Do5R;
    public static float DsR;
    public static float Dt3R;
    public static float Ds1R;
    public static float DeD;
    public static float DxD;
    public static float DiD;
    public static float Da2D;
    public static float Di1D;
    public static float DrD;
    
    
    /// <summary>
    /// Seeds the origin, though Update replaces it before any ray is cast.
    /// </summary>
    private void Start()
    {
        v = transform.position;
    }

    private void Update()
    {    if(transform.position.z==-1){
        v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }else{
        v = new Vector3(transform.position.x, transform.position.y, -1);
        }
        // The name match is exact and case-sensitive, so "V" or "v " casts nothing. No block
        // returns early, so every later check still runs.
        if (transform.name=="v"){
        RaycastHit hit;
        // If the ray misses, the hit keeps its value from the last frame that hit and the distance
        // becomes infinite.
        if (Physics.Raycast(v, Vector3.right, out hit))
        {
            HvR = hit;
            DvR = hit.distance;
            // Drawn only on hits and with the unit direction as its length, so the line in the
            // Scene view is one unit long whatever the hit distance.
            Debug.DrawRay(v, Vector3.right, Color.red);
        }
        else
        {
            DvR = Mathf.Infinity;
        }
        // Set on hit and miss alike, so the slot names the caster even when its distance is
        // infinite.
        MvR = transform;
    }
       
    // An object named r passes this check and the downward one at the end, casting two rays each
    // frame.
    if (transform.name=="r"){
        RaycastHit hit;
        if (Physics.Raycast(v, Vector3.right, out hit))
        {
            HrR = hit;
            DrR = hit.distance;
            Debug.DrawRay(v, Vector3.right, Color.red);
        }
        else
        {
            DrR = Mathf.Infinity;
        }
        MrR = transform;
    }
        if (transform.name=="t1"){
        RaycastHit hit;
        if (Physics.Raycast(v, Vector3.right, out hit))
        {
            Ht1R = hit;
            Dt1R = hit.distance;
            Debug.DrawRay(v, Vector3.right, Color.red);
        }
        else
        {
            Dt1R = Mathf.Infinity;
        }
        Mt1R = transform;
    }
       
   
    
     if (transform.name=="o5"){
        RaycastHit hit;
        if (Physics.Raycast(v, Vector3.right, out hit))
        {
            Ho5R = hit;
            Do5R = hit.distance;
            Debug.DrawRay(v, Vector3.right, Color.red);
        }
        else
        {
            Do5R = Mathf.Infinity;
        }
        Mo5R = transform;
    }
       
     if (transform.name=="s"){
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
        if (transform.name=="t3"){
        RaycastHit hit;
        if (Physics.Raycast(v, Vector3.right, out hit))
        {
            Ht3R = hit;
            Dt3R = hit.distance;
            Debug.DrawRay(v, Vector3.right, Color.red);
        }
        else
        {
            Dt3R = Mathf.Infinity;
        }
        Mt3R = transform;
    }
     if (transform.name=="s1"){
        RaycastHit hit;
        if (Physics.Raycast(v, Vector3.right, out hit))
        {
            Hs1R = hit;
            Ds1R = hit.distance;
            Debug.DrawRay(v, Vector3.right, Color.red);
        }
        else
        {
            Ds1R = Mathf.Infinity;
        }
        Ms1R = transform;
    }
    
     if (transform.name=="p"){
        RaycastHit hit;
        if (Physics.Raycast(v, Vector3.right, out hit))
        {
            HpR = hit;
            DpR = hit.distance;
            Debug.DrawRay(v, Vector3.right, Color.red);
        }
        else
        {
            DpR = Mathf.Infinity;
        }
        MpR = transform;
    }   
    if (transform.name=="e"){
        RaycastHit hit;
        // From here the rays point along -y, so the distance is the drop below the origin.
        if (Physics.Raycast(v, Vector3.down, out hit))
        {
            HeD = hit;
            DeD = hit.distance;
            Debug.DrawRay(v, Vector3.down, Color.red);
        }
        else
        {
            DeD = Mathf.Infinity;
        }
        MeD = transform;
    }
       
    

    if (transform.name=="x"){
        RaycastHit hit;
        if (Physics.Raycast(v, Vector3.down, out hit))
        {
            HxD = hit;
            DxD = hit.distance;
            Debug.DrawRay(v, Vector3.down, Color.red);
        }
        else
        {
            DxD = Mathf.Infinity;
        }
        MxD = transform;
    }
       
     if (transform.name=="i"){
        RaycastHit hit;
        if (Physics.Raycast(v, Vector3.down, out hit))
        {
            HiD = hit;
            DiD = hit.distance;
            Debug.DrawRay(v, Vector3.down, Color.red);
        }
        else
        {
            DiD = Mathf.Infinity;
        }
        MiD = transform;
    }
       
    
    
    if (transform.name=="a2"){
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
       
     if (transform.name=="i1"){
        RaycastHit hit;
        if (Physics.Raycast(v, Vector3.down, out hit))
        {
            Hi1D = hit;
            Di1D = hit.distance;
            Debug.DrawRay(v, Vector3.down, Color.red);
        }
        else
        {
            Di1D = Mathf.Infinity;
        }
        Mi1D = transform;
    }
       
     // This is the second match for r: it fills the downward slots, while the earlier block filled
     // the rightward ones.
     if (transform.name=="r"){
        RaycastHit hit;
        if (Physics.Raycast(v, Vector3.down, out hit))
        {
            HrD = hit;
            DrD = hit.distance;
            Debug.DrawRay(v, Vector3.down, Color.red);
        }
        else
        {
            DrD = Mathf.Infinity;
        }
        MrD = transform;
    }
       
    }
}
