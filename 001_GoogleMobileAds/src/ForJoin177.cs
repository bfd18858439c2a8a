/*
 * Each frame, casts one or two physics rays from the object this script sits on, chosen by that
 * object's name, and publishes the hit, its distance and the object's own transform in static
 * fields. Objects named u, t1, o2 and c cast to the right, and o2, t and l cast downward, so o2
 * feeds two sets. MyTouch177 reads these statics in JoiningFlag and Join to decide whether pieces
 * touch and which parent to merge into. Because the fields are static, each name keeps one set,
 * written by whichever object with that name updates last.
 */
using UnityEngine;
 
public class ForJoin177 : MonoBehaviour {
 /// <summary>
 /// Casting objects kept so readers can compare positions and reach their parents; suffix R marks a
 /// rightward ray and D a downward one.
 /// </summary>
 public static Transform MuR;
 public static Transform Mt1R;
 public static Transform Mo2R;
 public static Transform McR;
 public static Transform MlD;
 public static Transform Mo2D;
 public static Transform MtD;
 Vector3 v;
 public static RaycastHit HuR;
 public static RaycastHit Ht1R;
 public static RaycastHit Ho2R;
 public static RaycastHit HcR;
 public static RaycastHit HlD;
 public static RaycastHit Ho2D;
 public static RaycastHit HtD;
 public static float DuR;
 public static float Dt1R;
 public static float Do2R;
 public static float DcR;
 public static float DlD;
 public static float Do2D;
 public static float DtD;
	// Use this for initialization
	void Start () {
			v=transform.position;
	}
	

 
	// Update is called once per frame
	void Update () {
		// The origin is forced onto z = -1, so every ray runs in that plane even while a dragged
		// piece sits at z = -2.
		if(transform.position.z==-1){
				v=new Vector3(transform.position.x,transform.position.y,transform.position.z);
			}else{
				v=new Vector3(transform.position.x,transform.position.y,-1);
			}
		if (transform.name=="u"){
			RaycastHit hit;
			// On a miss the static hit keeps its last value and the distance becomes infinite, so a
			// stale hit cannot satisfy a join check.
			if (Physics.Raycast (v,Vector3.right, out hit)) {
				HuR=hit;
				DuR=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);

				} else {
				DuR=Mathf.Infinity;
				}
			MuR=transform;
		}
		if (transform.name=="t1"){
			RaycastHit hit;
			if (Physics.Raycast (v,Vector3.right, out hit)) {
				Ht1R=hit;
				Dt1R=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
				
			} else {
				Dt1R=Mathf.Infinity;
			}
			Mt1R=transform;
		}
		if (transform.name=="o2"){
			RaycastHit hit;
			if (Physics.Raycast (v,Vector3.right, out hit)) {
				Ho2R=hit;
				Do2R=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
				
			} else {
				Do2R=Mathf.Infinity;
			}
			Mo2R=transform;
		}
		if (transform.name=="c"){
			RaycastHit hit;
			if (Physics.Raycast (v,Vector3.right, out hit)) {
				HcR=hit;
				DcR=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
				
			} else {
				DcR=Mathf.Infinity;
			}
			McR=transform;
		}
		// o2 also casts downward into its own set of statics.
		if (transform.name=="o2"){
			RaycastHit hit;
			if (Physics.Raycast (v,Vector3.down, out hit)) {
				Ho2D=hit;
				Do2D=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
				
			} else {
				Do2D=Mathf.Infinity;
			}
			Mo2D=transform;
		}
		if (transform.name=="t"){
			RaycastHit hit;
			if (Physics.Raycast (v,Vector3.down, out hit)) {
				HtD=hit;
				DtD=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
				
			} else {
				DtD=Mathf.Infinity;
			}
			MtD=transform;
		}
		if (transform.name=="l"){
			RaycastHit hit;
			if (Physics.Raycast (v,Vector3.down, out hit)) {
				HlD=hit;
				DlD=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
				
			} else {
				DlD=Mathf.Infinity;
			}
			MlD=transform;
		}
	}
}
