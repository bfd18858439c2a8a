/*
 * Casts one ray per frame from each object running this script and stores the result in static
 * slots, so other scripts can read it without a reference to the object. Update moves the position
 * onto the plane z = -1 and then compares the object's name with a fixed set: six names cast along
 * +x, eleven cast along -y, and "u2" is in both sets, so it fills one slot of each kind. Each slot
 * holds a Transform, the last RaycastHit and a distance. All slots are static, so every instance
 * writes to the same class-wide storage, and what a reader sees depends on the order of Update
 * calls within a frame.
 */
using UnityEngine;

public class ForJoin136 : MonoBehaviour {

   /// <summary>
   /// Set to the object named "m" on each frame it updates, whether or not its ray hit; it stays
   /// null until such an object has run Update once.
   /// </summary>
   public static Transform MmR;

   
   /// <summary>
   /// Ray origin: the current position with z replaced by -1, rebuilt at the start of each Update.
   /// </summary>
   Vector3 v;
   /// <summary>
   /// Last hit of the rightward ray from "m"; a miss does not clear it, so check DmR for infinity
   /// before reading it.
   /// </summary>
   public static RaycastHit HmR;
   /// <summary>
   /// Distance from the origin at z -1 to the hit point, in world units; it becomes infinite after
   /// a miss.
   /// </summary>
   public static float DmR;



   
   /// <summary>
   /// The "o3" slot follows the same pattern as the "m" slot: a transform, a last hit that is kept
   /// across misses, and a distance that becomes infinite after a miss.
   /// </summary>
   public static Transform Mo3R;

   
   
   public static RaycastHit Ho3R;
   public static float Do3R;



   
   public static Transform MnR;

   
   
   public static RaycastHit HnR;
   public static float DnR;



   
   public static Transform McR;

   
   
   public static RaycastHit HcR;
   public static float DcR;



   
   /// <summary>
   /// Rightward slot for "u2"; the same object also fills the downward Mu2D, Hu2D and Du2D slots in
   /// the same Update, from the same origin.
   /// </summary>
   public static Transform Mu2R;

   
   
   public static RaycastHit Hu2R;
   public static float Du2R;



   
   public static Transform Ma2R;

   
   
   public static RaycastHit Ha2R;
   public static float Da2R;



   
   public static Transform MD;

   
   
   public static RaycastHit HD;
   public static float DD;



   
   /// <summary>
   /// Each downward slot records a ray cast along -y from the same z = -1 origin, with the same
   /// miss rule as the rightward slots.
   /// </summary>
   public static Transform Mr1D;

   
   
   public static RaycastHit Hr1D;
   public static float Dr1D;



   
   public static Transform Me1D;

   
   
   public static RaycastHit He1D;
   public static float De1D;



   
   public static Transform Mn1D;

   
   
   public static RaycastHit Hn1D;
   public static float Dn1D;



   
   public static Transform Mo2D;

   
   
   public static RaycastHit Ho2D;
   public static float Do2D;



   
   public static Transform Me2D;

   
   
   public static RaycastHit He2D;
   public static float De2D;



   
   public static Transform Mn2D;

   
   
   public static RaycastHit Hn2D;
   public static float Dn2D;



   
   public static Transform Mu2D;

   
   
   public static RaycastHit Hu2D;
   public static float Du2D;



   
   public static Transform Ma1D;

   
   
   public static RaycastHit Ha1D;
   public static float Da1D;



   
   public static Transform Mi4D;

   
   
   public static RaycastHit Hi4D;
   public static float Di4D;



   
   public static Transform Mt2D;

   
   
   public static RaycastHit Ht2D;
   public static float Dt2D;



   
   public static Transform MkD;

   
   
   public static RaycastHit HkD;
   public static float DkD;



   

   void Start()
   {
      // Update recomputes v before any raycast, so this value only holds until the first frame.
      v = transform.position;
   }

   void Update()
   {
                 // Both branches give z = -1; for example, a position of (2, 3, 0) gives v = (2,
                 // 3, -1). The exact float comparison only decides whether the position is copied
                 // unchanged.
                 if (transform.position.z==-1 )
                 {
                    v = new Vector3(transform.position.x,transform.position.y,transform.position.z);
                }
                 else
                 {

            v = new Vector3(transform.position.x,transform.position.y,-1);
         }

           // Names are compared exactly and case-sensitively; an object whose name matches none of
           // the cases casts no ray and changes no slot.
           if (transform.name == "m")
           {
               RaycastHit hit;
               // A miss leaves the previous hit in place and sets the distance to infinity, so
               // readers see no stale distance from an earlier frame.
               if (Physics.Raycast(v, Vector3.right, out hit))
               {
                  HmR=hit;
                  // With no maximum distance the ray has no length limit and uses the default
                  // layer mask; for example, a collider face at x = 5 seen from v = (2, 3, -1)
                  // gives a distance of 3.
                  DmR=hit.distance;
                   // The drawn line is one unit long whatever the hit distance, since the
                   // direction vector has length one, and it is drawn only when the ray hits.
                   Debug.DrawRay(v, Vector3.right, Color.red);
               }
               else
               {
                  DmR=Mathf.Infinity;
               }
            
            // Stored after the cast, on hits and misses alike, so the slot names the object even
            // when its distance is infinite.
            MmR = transform;

           }
           if (transform.name == "o3")
           {
               RaycastHit hit;
               if (Physics.Raycast(v, Vector3.right, out hit))
               {
                  Ho3R=hit;
                  Do3R=hit.distance;
                   Debug.DrawRay(v, Vector3.right, Color.red);
               }
               else
               {
                  Do3R=Mathf.Infinity;
               }
            
             Mo3R= transform;

           }
           if (transform.name == "n")
           {
               RaycastHit hit;
               if (Physics.Raycast(v, Vector3.right, out hit))
               {
                  HnR=hit;
                  DnR=hit.distance;
                   Debug.DrawRay(v, Vector3.right, Color.red);
               }
               else
               {
                  DnR=Mathf.Infinity;
               }
            
              MnR= transform;

           }
           if (transform.name == "c")
           {
               RaycastHit hit;
               if (Physics.Raycast(v, Vector3.right, out hit))
               {
                  HcR=hit;
                  DcR=hit.distance;
                   Debug.DrawRay(v, Vector3.right, Color.red);
               }
               else
               {
                  DcR=Mathf.Infinity;
               }
            
               McR= transform;

           }
           // "u2" enters this block and, later in the same Update, the downward "u2" block; the
           // two casts are independent of each other.
           if (transform.name == "u2")
           {
               RaycastHit hit;
               if (Physics.Raycast(v, Vector3.right, out hit))
               {
                  Hu2R=hit;
                  Du2R=hit.distance;
                   Debug.DrawRay(v, Vector3.right, Color.red);
               }
               else
               {
                  Du2R=Mathf.Infinity;
               }
            
              Mu2R= transform;

           }
           if (transform.name == "a2")
           {
               RaycastHit hit;
               if (Physics.Raycast(v, Vector3.right, out hit))
               {
                  Ha2R=hit;
                  Da2R=hit.distance;
                   Debug.DrawRay(v, Vector3.right, Color.red);
               }
               else
               {
                  Da2R=Mathf.Infinity;
               }
            
               Ma2R= transform;

           }
           
           // For a downward cast, a ray along Vector3.down from y = 3 to a collider surface at y =
           // 0 gives a distance of 3.
           if (transform.name == "r1")
           {
               RaycastHit hit;
               // A raycast does not report a collider that contains its origin, so the object's
               // own collider, if it has one and the origin lies inside it, is not the hit.
               if (Physics.Raycast(v, Vector3.down, out hit))
               {
                  Hr1D=hit;
                  Dr1D=hit.distance;
                   Debug.DrawRay(v, Vector3.down, Color.red);
               }
               else
               {
                  Dr1D=Mathf.Infinity;
               }
            
               Mr1D= transform;

           }
           if (transform.name == "e1")
           {
               RaycastHit hit;
               if (Physics.Raycast(v, Vector3.down, out hit))
               {
                  He1D=hit;
                  De1D=hit.distance;
                   Debug.DrawRay(v, Vector3.down, Color.red);
               }
               else
               {
                  De1D=Mathf.Infinity;
               }
            
               Me1D= transform;

           }
           if (transform.name == "n1")
           {
               RaycastHit hit;
               if (Physics.Raycast(v, Vector3.down, out hit))
               {
                  Hn1D=hit;
                  Dn1D=hit.distance;
                   Debug.DrawRay(v, Vector3.down, Color.red);
               }
               else
               {
                  Dn1D=Mathf.Infinity;
               }
            
               Mn1D= transform;

           }
           if (transform.name == "o2")
           {
               RaycastHit hit;
               if (Physics.Raycast(v, Vector3.down, out hit))
               {
                  Ho2D=hit;
                  Do2D=hit.distance;
                   Debug.DrawRay(v, Vector3.down, Color.red);
               }
               else
               {
                  Do2D=Mathf.Infinity;
               }
            
             Mo2D= transform;

           }
           if (transform.name == "e2")
           {
               RaycastHit hit;
               if (Physics.Raycast(v, Vector3.down, out hit))
               {
                  He2D=hit;
                  De2D=hit.distance;
                   Debug.DrawRay(v, Vector3.down, Color.red);
               }
               else
               {
                  De2D=Mathf.Infinity;
               }
            
             Me2D= transform;

           }
           if (transform.name == "n2")
           {
               RaycastHit hit;
               if (Physics.Raycast(v, Vector3.down, out hit))
               {
                  Hn2D=hit;
                  Dn2D=hit.distance;
                   Debug.DrawRay(v, Vector3.down, Color.red);
               }
               else
               {
                  Dn2D=Mathf.Infinity;
               }
            
              Mn2D= transform;

           }
           // This is the second test for "u2": the rightward block earlier does not end the
           // method, so this downward cast also runs for the same object.
           if (transform.name == "u2")
           {
               RaycastHit hit;
               if (Physics.Raycast(v, Vector3.down, out hit))
               {
                  Hu2D=hit;
                  Du2D=hit.distance;
                   Debug.DrawRay(v, Vector3.down, Color.red);
               }
               else
               {
                  Du2D=Mathf.Infinity;
               }
            
               Mu2D= transform;

           }
           if (transform.name == "a1")
           {
               RaycastHit hit;
               if (Physics.Raycast(v, Vector3.down, out hit))
               {
                  Ha1D=hit;
                  Da1D=hit.distance;
                   Debug.DrawRay(v, Vector3.down, Color.red);
               }
               else
               {
                  Da1D=Mathf.Infinity;
               }
            
               Ma1D= transform;

           }
           if (transform.name == "i4")
           {
               RaycastHit hit;
               if (Physics.Raycast(v, Vector3.down, out hit))
               {
                  Hi4D=hit;
                  Di4D=hit.distance;
                   Debug.DrawRay(v, Vector3.down, Color.red);
               }
               else
               {
                  Di4D=Mathf.Infinity;
               }
            
              Mi4D= transform;

           }
           if (transform.name == "t2")
           {
               RaycastHit hit;
               if (Physics.Raycast(v, Vector3.down, out hit))
               {
                  Ht2D=hit;
                  Dt2D=hit.distance;
                   Debug.DrawRay(v, Vector3.down, Color.red);
               }
               else
               {
                  Dt2D=Mathf.Infinity;
               }
            
               Mt2D= transform;

           }
           // Each test is a separate if, so a match on an earlier name does not stop the later
           // comparisons.
           if (transform.name == "k")
           {
               RaycastHit hit;
               if (Physics.Raycast(v, Vector3.down, out hit))
               {
                  HkD=hit;
                  DkD=hit.distance;
                   Debug.DrawRay(v, Vector3.down, Color.red);
               }
               else
               {
                  DkD=Mathf.Infinity;
               }
            
               // As with every slot, the transform is stored even after a miss, and HkD keeps the
               // last hit it saw.
               MkD= transform;

           }
           
   }
}
