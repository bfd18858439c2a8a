using UnityEngine;

public class ForJoin18 : MonoBehaviour {

	/// <summary>
	/// Shared static slots filled by whichever object carries the matching name; those ending in R
	/// are filled by rightward casts and those ending in D by downward casts. If two objects share
	/// a name, the one whose Update runs last in a frame decides the stored values.
	/// </summary>
	public static Transform MaR;
	public static Transform Ma1R;
	public static Transform MoR;
	public static Transform MlR;
	public static Transform Mo1R;
	public static Transform MhD;
	public static Transform MlD;
	public static Transform Mp1D;
	public static Transform Ma2D;
	public static Transform Ms2D;
	public static Transform MrD;

	/// <summary>
	/// Ray origin for this frame: the object's x and y with z pinned to -1.
	/// </summary>
	private Vector3 v;

	/// <summary>
	/// Last successful hit for each named object, read by other code through these statics.
	/// </summary>
	public static RaycastHit HaR;
	public static RaycastHit Ha1R;
	public static RaycastHit HoR;
	public static RaycastHit HlR;
	public static RaycastHit Ho1R;
	public static RaycastHit HhD;
	public static RaycastHit HlD;
	public static RaycastHit Hp1D;
	public static RaycastHit Ha2D;
	public static RaycastHit Hs2D;
	public static RaycastHit HrD;

	/// <summary>
	/// Hit distance for each named object, set to Mathf.Infinity when the ray finds nothing; it
	/// stays 0 until that object's first Update runs.
	/// </summary>
	public static float DaR;
	public static float Da1R;
	public static float DoR;
	public static float DlR;
	public static float Do1R;
	public static float DhD;
	public static float DlD;
	public static float DrD;
	public static float Dp1D;
	public static float Da2D;
	public static float Ds2D;

	void Start () {
		// Update overwrites v before any ray is cast, so this value stands only until the first
		// frame.
		v = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Both branches give the same origin: a position of (2, 3, 0) becomes (2, 3, -1), and one
		// already at z = -1 is copied unchanged.
		if (transform.position.z == -1.0f) {
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		} else {
			v = new Vector3 (transform.position.x, transform.position.y, -1.0f);
		}
		
		// ВЫСТРЕЛ ВПРАВО


		if (transform.name == "a") {
			// Local hit; only copied to the shared slot when the cast succeeds.
			RaycastHit hit;

			// When the ray hits nothing, the hit slot keeps its value from the last frame that did
			// hit and the distance becomes infinite, so a tile that moved away no longer reports
			// its old neighbour.
			if (Physics.Raycast (v, Vector3.right, out hit)) {
					HaR = hit;
					DaR = hit.distance;
					// Draws a line one unit long, because the direction is a unit vector and not
					// scaled by the hit distance.
					Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
					DaR = Mathf.Infinity;
			}

			// The transform is recorded whether or not the ray hit, so readers can reach the
			// object even when its distance is infinite.
			MaR = transform;
		}

		if (transform.name == "a1") {
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.right, out hit)) {
					Ha1R = hit;
					Da1R = hit.distance;
					Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
					Da1R = Mathf.Infinity;
			}
			
			Ma1R = transform;
		}
		
		// o
		
		if (transform.name == "o") {
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.right, out hit)) {
					HoR = hit;	
					DoR = hit.distance;
					Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
					DoR = Mathf.Infinity;
			}
			
			MoR = transform;
		}
		
		// l
		
		if (transform.name == "l") {
			// "l" is the only name handled twice: this rightward cast and a downward one further
			// down both run each frame.
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.right, out hit)) {
					HlR = hit;
					DlR = hit.distance;
					Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
					DlR = Mathf.Infinity;
			}
			
			MlR = transform;
		}
		
		// o1
		
		if (transform.name == "o1") {
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.right, out hit)) {
					Ho1R = hit;
					Do1R = hit.distance;
					Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
					Do1R = Mathf.Infinity;
			}
			
			Mo1R = transform;
		}
		
		// h вниз
		
		if (transform.name == "h") {
			RaycastHit hit;
			
			// Downward casts follow the same pattern as the rightward ones, only with Vector3.down
			// as the direction.
			if (Physics.Raycast (v, Vector3.down, out hit)) {
					HhD = hit;	
					DhD = hit.distance;
					Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
					DhD = Mathf.Infinity;
			}
			
			MhD = transform;
		}

		// l вниз
		
		if (transform.name == "l") {
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.down, out hit)) {
					HlD = hit;	
					DlD = hit.distance;
					Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
					DlD = Mathf.Infinity;
			}
			
			MlD = transform;
		}
		
		// p1 вниз
		
		if (transform.name == "p1") {
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.down, out hit)) {
					Hp1D = hit;	
					Dp1D = hit.distance;
					Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
					Dp1D = Mathf.Infinity;
			}
			
			Mp1D = transform;
		}
		
		// a2 вниз
		
		if (transform.name == "a2") {
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.down, out hit)) {
					Ha2D = hit;	
					Da2D = hit.distance;
					Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
					Da2D = Mathf.Infinity;
			}
			
			Ma2D = transform;
		}
		
		// s2 вниз
		
		if (transform.name == "s2") {
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.down, out hit)) {
					Hs2D = hit;	
					Ds2D = hit.distance;
					Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
					Ds2D = Mathf.Infinity;
			}
			
			Ms2D = transform;
		}
		
		// r вниз
		
		if (transform.name == "r") {
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.down, out hit)) {
					HrD = hit;
					DrD = hit.distance;
					Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
					DrD = Mathf.Infinity;
			}
			
			// No layer mask or length is passed, so the ray reports the nearest collider of any
			// kind along the whole direction.
			MrD = transform;
		}
	}
}
