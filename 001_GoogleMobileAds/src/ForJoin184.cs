/*
 * Each object with this script casts a ray from its own x and y, at depth z = -1, every frame and
 * publishes the result in static fields for other code to read. The object's name decides the ray:
 * names "x", "l", "o1", "l2" and "o" cast to the right, "a", "s", "i", "s1" and "o2" cast
 * downward, and any other name casts nothing. Each name has three shared slots: M holds the
 * transform, H holds the hit and D holds the distance. Because the slots are static, two objects
 * with the same name overwrite each other, and the one whose Update runs later in the frame wins.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class ForJoin184 : MonoBehaviour
{
	private void Start()
	{
		this.v = base.transform.position;
	}

	private void Update()
	{
		// Both branches give v = (x, y, -1), so the ray always starts at depth -1. For example, a
		// position of (3, 2, 5) gives an origin of (3, 2, -1), and (3, 2, -1) is copied as it is.
		bool flag = base.transform.position.z == -1f;
		if (flag)
		{
			this.v = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z);
		}
		else
		{
			this.v = new Vector3(base.transform.position.x, base.transform.position.y, -1f);
		}
		// Name tests are exact, case-sensitive string comparisons, so a renamed or cloned object
		// such as "x (1)" matches none of them.
		bool flag2 = base.transform.name == "x";
		if (flag2)
		{
			RaycastHit raycastHit;
			// The ray has no length limit, so any collider to the right counts, however far. On a
			// miss, the H slot keeps the value from the last hit and the D slot becomes infinite.
			bool flag3 = Physics.Raycast(this.v, Vector3.right, out raycastHit);
			if (flag3)
			{
				ForJoin184.HxR = raycastHit;
				ForJoin184.DxR = raycastHit.distance;
				// The direction is a unit vector, so the debug line is one unit long whatever the
				// hit distance. It appears only in the Scene view and only on a hit.
				Debug.DrawRay(this.v, Vector3.right, Color.red);
			}
			else
			{
				ForJoin184.DxR = Mathf.Infinity;
			}
			// The M slot is set on a hit and on a miss, so it names the last object that cast for
			// this name, not the object that was hit.
			ForJoin184.MxR = base.transform;
		}
		bool flag4 = base.transform.name == "l";
		if (flag4)
		{
			RaycastHit raycastHit2;
			bool flag5 = Physics.Raycast(this.v, Vector3.right, out raycastHit2);
			if (flag5)
			{
				ForJoin184.HlR = raycastHit2;
				ForJoin184.DlR = raycastHit2.distance;
				Debug.DrawRay(this.v, Vector3.right, Color.red);
			}
			else
			{
				ForJoin184.DlR = Mathf.Infinity;
			}
			ForJoin184.MlR = base.transform;
		}
		bool flag6 = base.transform.name == "o1";
		if (flag6)
		{
			RaycastHit raycastHit3;
			bool flag7 = Physics.Raycast(this.v, Vector3.right, out raycastHit3);
			if (flag7)
			{
				ForJoin184.Ho1R = raycastHit3;
				ForJoin184.Do1R = raycastHit3.distance;
				Debug.DrawRay(this.v, Vector3.right, Color.red);
			}
			else
			{
				ForJoin184.Do1R = Mathf.Infinity;
			}
			ForJoin184.Mo1R = base.transform;
		}
		bool flag8 = base.transform.name == "l2";
		if (flag8)
		{
			RaycastHit raycastHit4;
			bool flag9 = Physics.Raycast(this.v, Vector3.right, out raycastHit4);
			if (flag9)
			{
				ForJoin184.Hl2R = raycastHit4;
				ForJoin184.Dl2R = raycastHit4.distance;
				Debug.DrawRay(this.v, Vector3.right, Color.red);
			}
			else
			{
				ForJoin184.Dl2R = Mathf.Infinity;
			}
			ForJoin184.Ml2R = base.transform;
		}
		bool flag10 = base.transform.name == "o";
		if (flag10)
		{
			RaycastHit raycastHit5;
			bool flag11 = Physics.Raycast(this.v, Vector3.right, out raycastHit5);
			if (flag11)
			{
				ForJoin184.HoR = raycastHit5;
				ForJoin184.DoR = raycastHit5.distance;
				Debug.DrawRay(this.v, Vector3.right, Color.red);
			}
			else
			{
				ForJoin184.DoR = Mathf.Infinity;
			}
			ForJoin184.MoR = base.transform;
		}
		// From here on, rays point down (-y) rather than right.
		bool flag12 = base.transform.name == "a";
		if (flag12)
		{
			RaycastHit raycastHit6;
			bool flag13 = Physics.Raycast(this.v, Vector3.down, out raycastHit6);
			if (flag13)
			{
				ForJoin184.HaD = raycastHit6;
				ForJoin184.DaD = raycastHit6.distance;
				Debug.DrawRay(this.v, Vector3.down, Color.red);
			}
			else
			{
				ForJoin184.DaD = Mathf.Infinity;
			}
			ForJoin184.MaD = base.transform;
		}
		bool flag14 = base.transform.name == "s";
		if (flag14)
		{
			RaycastHit raycastHit7;
			bool flag15 = Physics.Raycast(this.v, Vector3.down, out raycastHit7);
			if (flag15)
			{
				ForJoin184.HsD = raycastHit7;
				ForJoin184.DsD = raycastHit7.distance;
				Debug.DrawRay(this.v, Vector3.down, Color.red);
			}
			else
			{
				ForJoin184.DsD = Mathf.Infinity;
			}
			ForJoin184.MsD = base.transform;
		}
		bool flag16 = base.transform.name == "i";
		if (flag16)
		{
			RaycastHit raycastHit8;
			bool flag17 = Physics.Raycast(this.v, Vector3.down, out raycastHit8);
			if (flag17)
			{
				ForJoin184.HiD = raycastHit8;
				ForJoin184.DiD = raycastHit8.distance;
				Debug.DrawRay(this.v, Vector3.down, Color.red);
			}
			else
			{
				ForJoin184.DiD = Mathf.Infinity;
			}
			ForJoin184.MiD = base.transform;
		}
		bool flag18 = base.transform.name == "s1";
		if (flag18)
		{
			RaycastHit raycastHit9;
			bool flag19 = Physics.Raycast(this.v, Vector3.down, out raycastHit9);
			if (flag19)
			{
				ForJoin184.Hs1D = raycastHit9;
				ForJoin184.Ds1D = raycastHit9.distance;
				Debug.DrawRay(this.v, Vector3.down, Color.red);
			}
			else
			{
				ForJoin184.Ds1D = Mathf.Infinity;
			}
			ForJoin184.Ms1D = base.transform;
		}
		bool flag20 = base.transform.name == "o2";
		if (flag20)
		{
			RaycastHit raycastHit10;
			bool flag21 = Physics.Raycast(this.v, Vector3.down, out raycastHit10);
			if (flag21)
			{
				ForJoin184.Ho2D = raycastHit10;
				ForJoin184.Do2D = raycastHit10.distance;
				Debug.DrawRay(this.v, Vector3.down, Color.red);
			}
			else
			{
				ForJoin184.Do2D = Mathf.Infinity;
			}
			ForJoin184.Mo2D = base.transform;
		}
	}

	/// <summary>
	/// Each M field is null until an object with the matching name runs Update.
	/// </summary>
	public static Transform MxR;

	public static Transform MlR;

	public static Transform MoR;

	public static Transform Mo1R;

	public static Transform Ml2R;

	public static Transform MaD;

	public static Transform MsD;

	public static Transform MiD;

	public static Transform Ms1D;

	public static Transform Mo2D;

	/// <summary>
	/// This is the ray origin, rebuilt at the start of every Update before any cast.
	/// </summary>
	private Vector3 v;

	/// <summary>
	/// Each H field holds the last successful hit for its name. Before any hit it is a default
	/// RaycastHit with no collider.
	/// </summary>
	public static RaycastHit HxR;

	public static RaycastHit HlR;

	public static RaycastHit HoR;

	public static RaycastHit Ho1R;

	public static RaycastHit Hl2R;

	public static RaycastHit HaD;

	public static RaycastHit HsD;

	public static RaycastHit HiD;

	public static RaycastHit Hs1D;

	public static RaycastHit Ho2D;

	/// <summary>
	/// Each D field is the hit distance, or infinity after a miss. It reads 0 until the matching
	/// object's first Update, which readers cannot tell apart from a hit at distance zero.
	/// </summary>
	public static float DxR;

	public static float DlR;

	public static float DoR;

	public static float Do1R;

	public static float Dl2R;

	public static float DaD;

	public static float DsD;

	public static float DiD;

	public static float Ds1D;

	public static float Do2D;
}
