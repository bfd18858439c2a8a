/*
 * Each instance casts one ray per frame from its own position and picks the direction and the
 * static slots by its GameObject's name: "d", "o1", "r3", "a2" and "l" cast right, and "t", "r1",
 * "d1", "t1", "r2" and "o" cast down. The hit, the distance and the caster's transform go into
 * static fields, so other code can read every probe without holding references to the objects.
 * Only one object per name should carry the script, since a second would overwrite the same slots.
 * Objects with any other name cast nothing.
 */
using UnityEngine;
public class ForJoin95 : MonoBehaviour
{
/// <summary>
/// Transform of the object whose name matches the field. It is set each frame that object's Update
/// runs and is null before then.
/// </summary>
public static Transform MdR;
public static Transform Mo1R;
public static Transform MlR;
public static Transform Mr3R;
public static Transform Ma2R;
public static Transform MtD;
public static Transform Mr1D;
public static Transform Md1D;
public static Transform Mt1D;
public static Transform Mr2D;
public static Transform MoD;
Vector3 v;
/// <summary>
/// Last hit for each named probe. It keeps default values until that probe's first hit.
/// </summary>
public static RaycastHit HdR;
public static RaycastHit Ho1R;
public static RaycastHit HlR;
public static RaycastHit Hr3R;
public static RaycastHit Ha2R;
public static RaycastHit HtD;
public static RaycastHit Hr1D;
public static RaycastHit Hd1D;
public static RaycastHit Ht1D;
public static RaycastHit Hr2D;
public static RaycastHit HoD;
/// <summary>
/// Hit distance in world units, or Mathf.Infinity when the latest ray missed.
/// </summary>
public static float DdR;
public static float Do1R;
public static float DlR;
public static float Dr3R;
public static float Da2R;
public static float DtD;
public static float Dr1D;
public static float Dd1D;
public static float Dt1D;
public static float Dr2D;
public static float DoD;
void Start()
{
v = transform.position;
}
void Update()
{
// Either branch gives the position with z set to -1, so every ray starts on the plane z = -1. For
// example, a position of (3, 2, 0) casts from (3, 2, -1).
if (transform.position.z == -1)
{
v = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
}
else
{
v = new Vector3(this.transform.position.x, this.transform.position.y, -1);
}
// The name checks are exact and case-sensitive, so each object matches at most one block.
if (transform.name == "d")
{
RaycastHit hit;
// On a miss the hit fields keep the values from the last frame that hit and the distance fields
// become infinite.
if (Physics.Raycast(v, Vector3.right, out hit))
{
HdR=hit;
DdR=hit.distance;
// The drawn line is one unit long because the direction is not scaled by the distance, so it shows
// the direction rather than the reach.
Debug.DrawRay(v, Vector3.right, Color.red);
}
else
{
DdR=Mathf.Infinity;
}
MdR=transform;
}
if (transform.name == "o1")
{
RaycastHit hit;
if (Physics.Raycast(v, Vector3.right, out hit))
{
Ho1R=hit;
Do1R=hit.distance;
Debug.DrawRay(v, Vector3.right, Color.red);
}
else
{
Do1R=Mathf.Infinity;
}
Mo1R=transform;
}
if (transform.name == "r3")
{
RaycastHit hit;
if (Physics.Raycast(v, Vector3.right, out hit))
{
Hr3R=hit;
Dr3R=hit.distance;
Debug.DrawRay(v, Vector3.right, Color.red);
}
else
{
Dr3R=Mathf.Infinity;
}
Mr3R=transform;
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
Ma2R=transform;
}
if (transform.name == "l")
{
RaycastHit hit;
if (Physics.Raycast(v, Vector3.right, out hit))
{
HlR=hit;
DlR=hit.distance;
Debug.DrawRay(v, Vector3.right, Color.red);
}
else
{
DlR=Mathf.Infinity;
}
MlR=transform;
}
// From here the probes cast along Vector3.down and fill the D-suffixed fields.
if (transform.name == "t")
{
RaycastHit hit;
if (Physics.Raycast(v, Vector3.down, out hit))
{
HtD=hit;
DtD=hit.distance;
Debug.DrawRay(v, Vector3.down, Color.red);
}
else
{
DtD=Mathf.Infinity;
}
MtD=transform;
}
if (transform.name == "r1")
{
RaycastHit hit;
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
Mr1D=transform;
}
if (transform.name == "d1")
{
RaycastHit hit;
if (Physics.Raycast(v, Vector3.down, out hit))
{
Hd1D=hit;
Dd1D=hit.distance;
Debug.DrawRay(v, Vector3.down, Color.red);
}
else
{
Dd1D=Mathf.Infinity;
}
Md1D=transform;
}
if (transform.name == "t1")
{
RaycastHit hit;
if (Physics.Raycast(v, Vector3.down, out hit))
{
Ht1D=hit;
Dt1D=hit.distance;
Debug.DrawRay(v, Vector3.down, Color.red);
}
else
{
Dt1D=Mathf.Infinity;
}
Mt1D=transform;
}
if (transform.name == "r2")
{
RaycastHit hit;
if (Physics.Raycast(v, Vector3.down, out hit))
{
Hr2D=hit;
Dr2D=hit.distance;
Debug.DrawRay(v, Vector3.down, Color.red);
}
else
{
Dr2D=Mathf.Infinity;
}
Mr2D=transform;
}
if (transform.name == "o")
{
RaycastHit hit;
if (Physics.Raycast(v, Vector3.down, out hit))
{
HoD=hit;
DoD=hit.distance;
Debug.DrawRay(v, Vector3.down, Color.red);
}
else
{
DoD=Mathf.Infinity;
}
MoD=transform;
}
}
}
