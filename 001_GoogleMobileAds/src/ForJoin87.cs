using UnityEngine;

/// <summary>
/// One component per scene object; Update only casts when the object's name matches one of the
/// hard-coded names, and each name writes its own set of shared static fields.
/// </summary>
public class ForJoin87 : MonoBehaviour
{
    public static Transform Mp1R;//首個機器人出現的位置
    public static Transform MyR;//第二個機器人出現的位置
    public static Transform Mt1R;//第三個機器人出現的位置
    public static Transform Ma5R;//常規機器人出現的位置

    public static Transform MaD;//障礙物1
    public static Transform MbD;//障礙物2
    public static Transform Mr3D;//障礙物3
    public static Transform Ma5D;//障礙物4
    public static Transform MgD;//障礙物5

    Vector3 v;//定義機器人可被判定的物件的位置

    /// <summary>
    /// A hit is kept from the last frame that hit something; a frame with no hit leaves the old hit
    /// in place and sets the distance to infinity.
    /// </summary>
    public static RaycastHit Hp1R;//射線的碰撞點
    public static RaycastHit HyR;//射線的碰撞點
    public static RaycastHit Ht1R;//射線的碰撞點
    public static RaycastHit Ha5R;//射線的碰撞點

    public static RaycastHit HaD;//射線障礙物的碰撞點
    public static RaycastHit HbD;//射線障礙物的碰撞點
    public static RaycastHit Hr3D;//射線障礙物的碰撞點
    public static RaycastHit Ha5D;//射線障礙物的碰撞點
    public static RaycastHit HgD;//射線障礙物的碰撞點

    public static float Dp1R;//射線與機器人的碰撞距離
    public static float DyR;//射線與機器人的碰撞距離
    public static float Dt1R;//射線與機器人的碰撞距離
    public static float Da5R;//射線與機器人的碰撞距離

    public static float DaD;//射線與障礙物的碰撞距離
    public static float DbD;//射線與障礙物的碰撞距離
    public static float Dr3D;//射線與障礙物的碰撞距離
    public static float Da5D;//射線與障礙物的碰撞距離
    public static float DgD;//射線與障礙物的碰撞距離


    // Start is called before the first frame update
    void Start()
    {
        // Update always overwrites this value before it is read, so it only matters before the
        // first frame.
        v = this.transform.position;
    }

    // Update is called once per frame
    void Update()
    {

        //依物件名稱從機器人向右、從障礙物向下發出射線，傳出碰撞點、距離與物件本身
        if (this.transform.position.z == -1)//使射線距離一致
        {
            // Every ray starts at z = -1, so a caster at another depth still probes the same
            // plane; an object at (3, 2, 0) casts from (3, 2, -1).
            v = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
        }
        else
        {
            v = new Vector3(this.transform.position.x, this.transform.position.y, -1);
        }

        // The caster's Transform is stored whether or not the ray hit, so readers can get the
        // position even when the hit data is stale.
        if (this.transform.name == "p1")//射線在首個機器人上時
        {
            RaycastHit hit;

            // With no maximum distance the ray runs unbounded and returns the nearest collider to
            // the right, which may be the caster's own collider.
            if (Physics.Raycast(v, Vector3.right, out hit))//以射線為基準，判定碰撞與距離
            {
                Hp1R = hit;//判定射線碰撞點
                Dp1R = hit.distance;//判定射線碰撞距離
                // DrawRay draws a one-unit line in the Scene view only; it does not show the real
                // length of the hit.
                Debug.DrawRay(v, Vector3.right, Color.red);//射線本體 
            }
            else
            {
                Dp1R = Mathf.Infinity;
            }
            Mp1R = this.transform;
        }

        if (this.transform.name == "y")//射線在第二個機器人上時
        {
            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.right, out hit))//以射線為基準，判定碰撞與距離
            {
                HyR = hit;//判定射線碰撞點
                DyR = hit.distance;//判定射線碰撞距離
                Debug.DrawRay(v, Vector3.right, Color.red);//射線本體 
            }
            else
            {
                DyR = Mathf.Infinity;
            }
            MyR = this.transform;
        }

        // The name "a5" also matches the downward block below, so this object fills both the robot
        // and the obstacle fields every frame.
        if (this.transform.name == "a5")//射線在常規機器人上時
        {
            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.right, out hit))//以射線為基準，判定碰撞與距離
            {
                Ha5R = hit;//判定射線碰撞點
                Da5R = hit.distance;//判定射線碰撞距離
                Debug.DrawRay(v, Vector3.right, Color.red);//射線本體 
            }
            else
            {
                Da5R = Mathf.Infinity;
            }
            Ma5R = this.transform;
        }

        if (this.transform.name == "t1")//第三個機器人
        {
            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.right, out hit))//以射線為基準，判定碰撞與距離
            {
                Ht1R = hit;//判定射線碰撞點
                Dt1R = hit.distance;//判定射線碰撞距離
                Debug.DrawRay(v, Vector3.right, Color.red);//射線本體 
            }
            else
            {
                Dt1R = Mathf.Infinity;
            }
            Mt1R = this.transform;
        }

        if (this.transform.name == "a")//射線在障礙物1上時
        {
            RaycastHit hit;

            // Obstacle rays point straight down, so their distance is measured along y, not x.
            if (Physics.Raycast(v, Vector3.down, out hit))//以射線為基準，判定碰撞與距離
            {
                HaD = hit;//判定射線碰撞點
                DaD = hit.distance;//判定射線碰撞距離
                Debug.DrawRay(v, Vector3.down, Color.red);//射線本體 
            }
            else
            {
                DaD = Mathf.Infinity;
            }
            MaD = this.transform;
        }

        if (this.transform.name == "r3")//射線在障礙物3上時
        {
            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.down, out hit))//以射線為基準，判定碰撞與距離
            {
                Hr3D = hit;//判定射線碰撞點
                Dr3D = hit.distance;//判定射線碰撞距離
                Debug.DrawRay(v, Vector3.down, Color.red);//射線本體 
            }
            else
            {
                Dr3D = Mathf.Infinity;
            }
            Mr3D = this.transform;
        }
        if (this.transform.name == "b")//射線在障礙物2上時
        {
            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.down, out hit))//以射線為基準，判定碰撞與距離
            {
                HbD = hit;//判定射線碰撞點
                DbD = hit.distance;//判定射線碰撞距離
                Debug.DrawRay(v, Vector3.down, Color.red);//射線本體 
            }
            else
            {
                DbD = Mathf.Infinity;
            }
            MbD = this.transform;
        }
        if (this.transform.name == "a5")//射線在障礙物4上時
        {
            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.down, out hit))//以射線為基準，判定碰撞與距離
            {
                Ha5D = hit;//判定射線碰撞點
                Da5D = hit.distance;//判定射線碰撞距離
                Debug.DrawRay(v, Vector3.down, Color.red);//射線本體 
            }
            else
            {
                Da5D = Mathf.Infinity;
            }
            Ma5D = this.transform;
        }
        if (this.transform.name == "g")//射線在障礙物5上時
        {
            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.down, out hit))//以射線為基準，判定碰撞與距離
            {
                HgD = hit;//判定射線碰撞點
                DgD = hit.distance;//判定射線碰撞距離
                Debug.DrawRay(v, Vector3.down, Color.red);//射線本體 
            }
            else
            {
                DgD = Mathf.Infinity;
            }
            MgD = this.transform;
        }


    }
}
