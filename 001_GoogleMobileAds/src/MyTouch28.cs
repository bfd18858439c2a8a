/*
 * Lets the player drag objects with one finger, snaps them to whole-number positions on release,
 * and merges groups of objects once each one lines up with its partner. Update reads the touch
 * each frame, raycasts to find the touched object, and sends the Began, Moved/Stationary and Ended
 * phases to ObjBegan, ObjMove and ObjEnded. Those three share offset, screenPoint, scanPos,
 * TempPos, the pos history and the indices i and j. A release sets w, and Join runs a few frames
 * later: it calls JoiningFlag to refresh the F flags from ForJoin28 statics and reparents the
 * children of each matched object. When all eight static group flags are false, Join plays the
 * finishing effects, recentres the view and saves coin and hint totals to a Parse table; Update
 * shows the LevelComplete animation once timer passes 180.
 */
using System;
using Parse;
using UnityEngine;
using System.Threading.Tasks;
/*
 * Script of Level 28
 */
public class MyTouch28 : MonoBehaviour
{

   /// <summary>
   /// Index of the newest entry written to pos during the current drag. It is -1 while nothing has
   /// been recorded, and Update resets it to -1 at the start of each touch on a movable object.
   /// </summary>
   int i = -1;

   /// <summary>
   /// Per-link match flags, recomputed by JoiningFlag and read by Join. Flags ending in R are set
   /// by comparing y positions and flags ending in D by comparing x positions. A group merges only
   /// when all of its flags are true.
   /// </summary>
   bool FoR, FiR, FgR, FsR, FaR, Fo2R, Fd1R, Fc2R, FcD, FpD, FaD, Fo1D, Fo2D, FrD;
   /// <summary>
   /// One flag per group that is still unjoined: true means pending. Join clears a group's flag
   /// when it merges that group, and Update stops handling drags once all of them are false. They
   /// are static, so they keep their values across scene loads.
   /// </summary>
   public static bool dov, bat, woo, kin, duc, spa, cra, owl;

   /// <summary>
   /// Index into pos that ObjEnded falls back to when a drop is rejected. ObjMove sets it equal to
   /// i while recording, and ObjEnded counts it down.
   /// </summary>
   int j;

  /// <summary>
  /// Variable Declaration
  /// </summary>
  void Start()
  {
    // GameObject.Find matches exact names and returns null when nothing matches, so a renamed
    // scene object makes the later renderer and collider calls in Join throw.
    back = GameObject.Find("previous");
    hcoin = GameObject.Find("hcoin");
    bulb = GameObject.Find("bulb");
    rajmudra = GameObject.Find("hrajmudra");

    level = GameObject.Find("LevelComplete").GetComponent<Transform>();
    plane = GameObject.Find("GameObject").GetComponent<Transform>();

    p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
    p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
    p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
    p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();

    light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();

    // The static group flags are not reset by reloading the scene, so they must be set back to
    // pending here every time the level starts.
    owl = cra = spa = duc = kin = woo = bat = dov = true;

    FoR = FiR = FgR = FsR = FaR = Fo2R = Fd1R = Fc2R = FcD = FpD = FaD
    = Fo1D = Fo2D = FrD = false;

    // Guards the completion block in Join so that it runs only once, after the last group merges.
    music = true;
    lno = Application.loadedLevel;
    print(lno);
    // The four end emitters and their renderers stay off until Join's completion block turns both
    // on.
    p.enabled = false;
    p.renderer.enabled = false;
    p1.enabled = false;
    p1.renderer.enabled = false;
    p2.enabled = false;
    p2.renderer.enabled = false;
    p3.enabled = false;
    p3.renderer.enabled = false;

    count = 0;
    // mov allows one-finger dragging, and Update clears it whenever two or more fingers are down.
    mov = true;
    light.SetBool("on", false);
    over = false;
    timer = 0;

    // Input is handled only while work is true. Update clears it when it shows the LevelComplete
    // panel.
    work = true;
  }

  bool music;

  #region Variables
  /// <summary>
  /// Drag path history for the current movable object. An entry is added only when the position
  /// differs from TempPos, so a finger held still adds nothing.
  /// </summary>
  Vector3[] pos = new Vector3[5000];
  bool isdown;
  Vector3 scanPos;
  Vector3 offset, screenPoint, TempPos;
  Vector3 q, Border;
  float l;
  Transform t;
  bool mov;
  public static bool over, work;
  int timer;
  Animator light;
  public Transform mid;
  Transform level;
  ParticleEmitter p, p1, p2, p3;
  Transform plane;
  public static int levelno;
  PinchZoom pinch;
  GameObject g;
  float dist;
  int count;
  #endregion
  /// <summary>
  /// w1 limits the connect sound: count goes up on every merge, and the sound plays only while
  /// count &lt; 8, so only the first seven merges play it. wait counts the frames since w was set
  /// by a release.
  /// </summary>
  int w1 = 8, wait;
  bool w;
  void Update()
  {
    // Reward path, triggered by incr_coin from outside this class. If LevelCount is at most this
    // level's index, 5 coins are added and LevelCount becomes index + 1. Example: index 28 with
    // LevelCount 28 gives +5 coins and LevelCount 29. A replay then tests 29 <= 28, which is
    // false, so no coins are added.
    if (soldavik_demo.incr_coin)
    {
      levelno = (Application.loadedLevel + 1);

      coin = PlayerPrefs.GetInt("coins");

      if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
      {
        coin += 5;

        PlayerPrefs.SetInt("LevelCount", levelno);
        PlayerPrefs.SetInt("coins", coin);
        PlayerPrefs.Save();
        level_select.go = true;
      }
      soldavik_demo.incr_coin = false;
    }

    // Trace: the Ended frame sets w, the next five frames bring wait from 1 to 5, and on the sixth
    // frame wait reaches 6, so Join runs and the counter resets.
    if (w)
      wait++;
    if (wait > 5)
    {
      Join();
      wait = 0;
      w = false;
    }
    // Once over is set by Join, 181 frames pass before the panel animates. Clearing over and work
    // here makes this fire once and also stops drag handling.
    if (over)
      timer++;
    if (timer > 180)
    {
      over = false;
      work = false;
      level.GetComponent<Animator>().SetBool("on", true);
      onhit.isadd = true;
    }
    // Two or more fingers turn dragging off, leaving them to pinch handling. mov comes back only
    // when no finger is down, so lifting one of two fingers does not resume a drag.
    int finger_count = Input.touchCount;
    if (finger_count == 0)
    {
      mov = true;
    }
    if (finger_count >= 2)
    {
      mov = false;
    }
    // When every group has merged, all touch handling below is skipped.
    if (!(dov || bat || woo || kin || duc || spa || cra || owl))
    {

    }
    else
    {
      if (mov == true && work)
      {
        if (finger_count == 1)
        {
          Touch touch = Input.GetTouch(0);
          if (touch.phase == TouchPhase.Began)
          {
            Ray testRay = Camera.main.ScreenPointToRay(touch.position);
            RaycastHit hit;
            // g is cleared on each new touch, so a raycast that hits nothing leaves g null and the
            // later phase blocks do nothing for that touch.
            g = null;
            if (Physics.Raycast(testRay, out hit))
            {
              g = hit.collider.gameObject;
              // Hits on objects with these names are not dragged. The object actually moved is the
              // parent of the hit collider.
              if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels"
                  && g.name != "next" && g.name != "replay" && g.name != "play")
              {
                t = g.transform.parent;


                // Starts a fresh path history for the new drag.
                i = j = -1;
                print(t.name);
                // Parents with these names are left in place. Any other parent is brought to z =
                // -2 before dragging starts.
                if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera"
                    || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref"
                    || t.name == "loading")
                {
                  t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                }
                else
                {
                  t.position = new Vector3(t.position.x, t.position.y, -2);
                  ObjBegan(t);
                }
              }
              // For a "Plane" hit, the parent is dragged without any z change. If that parent is
              // named "GameObject", ObjMove uses its clamped pan branch.
              if (g.name == "Plane")
              {
                t = g.transform.parent;
                ObjBegan(t);
              }
            }
          }
          // Moved and Stationary both call ObjMove, so a finger held still keeps updating the
          // position and runs JoiningFlag every frame.
          if (g != null && touch.phase == TouchPhase.Moved)
          {
            if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels"
                && g.name != "next" && g.name != "replay" && g.name != "play")
            {
              if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question"
                  || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
              {
                t.position = new Vector3(t.position.x, t.position.y, t.position.z);
              }
              else
              {
                t.position = new Vector3(t.position.x, t.position.y, -2);
                ObjMove(t);
              }
            }

            if (g.name == "Plane")
            {
              ObjMove(t);
            }
          }
          if (g != null && touch.phase == TouchPhase.Stationary)
          {
            if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels"
                && g.name != "next" && g.name != "replay" && g.name != "play")
            {
              if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question"
                  || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
              {
                t.position = new Vector3(t.position.x, t.position.y, t.position.z);
              }
              else
              {
                t.position = new Vector3(t.position.x, t.position.y, -2);
                ObjMove(t);
              }
            }

            if (g.name == "Plane")
            {
              ObjMove(t);
            }
          }
          // On release the object is snapped or restored by ObjEnded, then w schedules Join.
          if (g != null && touch.phase == TouchPhase.Ended)
          {
            if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels"
                && g.name != "next" && g.name != "replay" && g.name != "play")
            {
              if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question"
                  || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
              {
                t.position = new Vector3(t.position.x, t.position.y, t.position.z);
              }
              else
              {
                t.position = new Vector3(t.position.x, t.position.y, -2);
                ObjEnded(t);
              }
            }

            if (g.name == "Plane")
            {
              ObjEnded(t);
            }
            // w is set on every release, including ones that moved nothing, so Join also runs
            // after plain taps.
            w = true;
          }
        }
      }
    }
  }

  /// <summary>
  /// Perfroming operation when the object is clicked for the first time
  /// </summary>
  /// <param name="t1"></param>
  void ObjBegan(Transform t1)
  {
    // Records the start position in scanPos and the offset between the object and the finger's
    // world point at the object's screen depth. Adding that offset later keeps the object from
    // jumping its centre to the finger. screenPoint.z fixes the depth used by ObjMove.
    scanPos = t1.position;
    screenPoint = Camera.main.WorldToScreenPoint(scanPos);
    offset = scanPos - Camera.main.ScreenToWorldPoint(
        new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
    TempPos = t1.position;
    if (t1.name != "GameObject")
    {
    }
  }
  /// <summary>
  /// Performing operations when the object is moving from one position to another position.
  /// </summary>
  /// <param name="t1"></param>
  void ObjMove(Transform t1)
  {
    // The finger's current screen point is converted back to world space at the depth stored by
    // ObjBegan, and the grab offset is added.
    Vector3 cursorPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);

    Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + offset;

    // Pan branch: the allowed range widens as orthographicSize gets smaller. Example: at size
    // 12.5, x and y are held to ±3; at 8.5, x is held to ±5 and y to ±7. For sizes above 15 or
    // below 8, no range matches and the position is not changed.
    if (t1.name == "GameObject")
    {
      if (camera.orthographicSize > 14.4f && camera.orthographicSize <= 15f)
      {
        if (cursorPosition.x > 0)
          cursorPosition.x = 0;
        if (cursorPosition.x < -0)
          cursorPosition.x = -0;
        if (cursorPosition.y > 0)
          cursorPosition.y = 0;
        if (cursorPosition.y < -0)
          cursorPosition.y = -0;
        t1.position = cursorPosition;
      }
      if (camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f)
      {
        if (cursorPosition.x > 1)
          cursorPosition.x = 1;
        if (cursorPosition.x < -1)
          cursorPosition.x = -1;
        if (cursorPosition.y > 1)
          cursorPosition.y = 1;
        if (cursorPosition.y < -1)
          cursorPosition.y = -1;
        t1.position = cursorPosition;
      }
      if (camera.orthographicSize >= 13f && camera.orthographicSize < 14f)
      {
        if (cursorPosition.x > 2)
          cursorPosition.x = 2;
        if (cursorPosition.x < -2)
          cursorPosition.x = -2;
        if (cursorPosition.y > 2)
          cursorPosition.y = 2;
        if (cursorPosition.y < -2)
          cursorPosition.y = -2;
        t1.position = cursorPosition;
      }

      if (camera.orthographicSize >= 12f && camera.orthographicSize < 13f)
      {
        if (cursorPosition.x > 3)
          cursorPosition.x = 3;
        if (cursorPosition.x < -3)
          cursorPosition.x = -3;
        if (cursorPosition.y > 3)
          cursorPosition.y = 3;
        if (cursorPosition.y < -3)
          cursorPosition.y = -3;
        t1.position = cursorPosition;
      }
      if (camera.orthographicSize >= 11f && camera.orthographicSize < 12f)
      {
        if (cursorPosition.x > 3)
          cursorPosition.x = 3;
        if (cursorPosition.x < -3)
          cursorPosition.x = -3;
        if (cursorPosition.y > 4)
          cursorPosition.y = 4;
        if (cursorPosition.y < -4)
          cursorPosition.y = -4;
        t1.position = cursorPosition;
      }
      if (camera.orthographicSize >= 10f && camera.orthographicSize < 11f)
      {
        if (cursorPosition.x > 4)
          cursorPosition.x = 4;
        if (cursorPosition.x < -4)
          cursorPosition.x = -4;
        if (cursorPosition.y > 5)
          cursorPosition.y = 5;
        if (cursorPosition.y < -5)
          cursorPosition.y = -5;
        t1.position = cursorPosition;
      }
      if (camera.orthographicSize >= 9f && camera.orthographicSize < 10f)
      {
        if (cursorPosition.x > 4)
          cursorPosition.x = 4;
        if (cursorPosition.x < -4)
          cursorPosition.x = -4;
        if (cursorPosition.y > 6)
          cursorPosition.y = 6;
        if (cursorPosition.y < -6)
          cursorPosition.y = -6;
        t1.position = cursorPosition;
      }
      if (camera.orthographicSize >= 8f && camera.orthographicSize < 9f)
      {
        if (cursorPosition.x > 5)
          cursorPosition.x = 5;
        if (cursorPosition.x < -5)
          cursorPosition.x = -5;
        if (cursorPosition.y > 7)
          cursorPosition.y = 7;
        if (cursorPosition.y < -7)
          cursorPosition.y = -7;
        t1.position = cursorPosition;
      }
    }
    else
    {
      // Other objects follow the finger freely. While NewRay.flag is false, each new distinct
      // position is appended to pos and j follows i. While it is true, nothing is recorded, so j
      // keeps the last position seen before it turned true.
      t1.position = cursorPosition;
      if (NewRay.flag == false)
      {
        if (i == -1)
        {
          {
            i++;
            TempPos = t1.position;
            pos[i] = TempPos;
          }
        }
        else if (t1.position != TempPos)
        {
          {
            i++;
            TempPos = t1.position;
            pos[i] = TempPos;
          }
        }
        j = i;
      }
      // Match flags are refreshed on every move frame, not only on release.
      JoiningFlag();
    }
  }
  /// <summary>
  /// Performing the operation when the object has moved to the final position after clicking and coming out from clicking position.
  /// </summary>
  /// <param name="t1"></param>
  void ObjEnded(Transform t1)
  {
    // Rounding snaps to the unit grid. Example: (2.6, -1.4) becomes (3, -1).
    float X = Mathf.Round(t1.position.x);
    float Y = Mathf.Round(t1.position.y);

    if (t1.name == "GameObject")
    {
      t1.position = new Vector3(X, Y, t1.position.z);
    }
    if (t1.name != "GameObject")
    {
      // With NewRay.flag set, the drop is undone: the object goes back to the rounded pos[j], or
      // to TempPos if no history was recorded.
      if (NewRay.flag == true)
      {
        if (j == -1)
        {
          t1.position = TempPos;
        }
        else
        {
          t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2f);
        }
      }
      else
      {
        // Accepted drop: the snapped x and y are kept at z = -2 for now.
        t1.position = new Vector3(X, Y, -2);
      }
      // The rejected case then steps back through the history at z = -1. Trace with j = 3: j
      // becomes 2 and the object goes to pos[2]; the inner block runs because the flag is still
      // true, so j becomes 1 and the object ends at pos[1]. With j = 0, both steps land on
      // scanPos. doray is cleared on every path.
      if (NewRay.flag)
      {
        if (j == -1)
        {
          t1.position = new Vector3(TempPos.x, TempPos.y, -1);
          NewRay.doray = false;
        }
        else
        {
          j--;
          t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1f);
          if (NewRay.flag == true)
          {
            if (j == -1)
            {
              t1.position = new Vector3(scanPos.x, scanPos.y, -1);
            }
            else
            {
              j--;
              t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1f);
            }
            
          }
          NewRay.doray = false;

        }

      }
      else
      {
        // t is the field that Update passes in as t1, so this keeps the snapped x and y and only
        // moves z to -1.
        t1.position = new Vector3(t1.position.x, t.position.y, -1);
        NewRay.doray = false;
      }
    }
  }
  /// <summary>
  /// Checking the condition that object should be connected with another object.
  /// </summary>
  void Join()
  {
    // par starts as plane, so if no group merges in this call, the completion block moves plane's
    // descendants under mid.
    Transform par = plane;

    // Flags are refreshed from the positions settled by ObjEnded before any group is tested.
    JoiningFlag();
    JoiningFlag();
    // Merge pattern used by each group: count++, connect sound if count < w1, then every
    // descendant of the H object except itself is detached from its own children and reparented to
    // the parent of the M object. "Run"-tagged renderers become visible. Clearing the group flag
    // makes each merge happen once.
    if (dov && FoR == true)
    {
      count++;
      if (count < w1)
      {
        audio.clip = connect;
        audio.Play();
      }
      par = ForJoin28.MoR.parent;
      Transform[] Child = ForJoin28.HoR.transform.GetComponentsInChildren<Transform>();
      foreach (Transform ch in Child)
      {
        if (ch.name != ForJoin28.HoR.transform.name)
        {
          ch.DetachChildren();
          ch.parent = par;
          if (ch.tag == "Run")
            ch.renderer.enabled = true;

        }
      }
      dov = false;
    }

    // Groups with several links merge only when every link flag is true; all of their H objects
    // move under one par.
    if (kin && FiR == true && FgR == true && FsR == true)
    {
      count++;
      if (count < w1)
      {
        audio.clip = connect;
        audio.Play();
      }
      par = ForJoin28.MiR.parent;
      Transform[] Child = ForJoin28.HiR.transform.GetComponentsInChildren<Transform>();
      foreach (Transform ch in Child)
      {
        if (ch.name != ForJoin28.HiR.transform.name)
        {
          ch.DetachChildren();
          ch.parent = par;
          if (ch.tag == "Run")
            ch.renderer.enabled = true;
        }
      }
      Child = ForJoin28.HgR.transform.GetComponentsInChildren<Transform>();
      foreach (Transform ch in Child)
      {
        if (ch.name != ForJoin28.HgR.transform.name)
        {
          ch.DetachChildren();
          ch.parent = par;
          if (ch.tag == "Run")
            ch.renderer.enabled = true;
        }
      }
      Child = ForJoin28.HsR.transform.GetComponentsInChildren<Transform>();
      foreach (Transform ch in Child)
      {
        if (ch.name != ForJoin28.HsR.transform.name)
        {
          ch.DetachChildren();
          ch.parent = par;
          if (ch.tag == "Run")
            ch.renderer.enabled = true;
        }
      }
      kin = false;
    }

    if (bat && FaR == true)
    {
      count++;
      if (count < w1)
      {
        audio.clip = connect;
        audio.Play();
      }
      par = ForJoin28.MaR.parent;
      Transform[] Child = ForJoin28.HaR.transform.GetComponentsInChildren<Transform>();
      foreach (Transform ch in Child)
      {
        if (ch.name != ForJoin28.HaR.transform.name)
        {
          ch.DetachChildren();
          ch.parent = par;
          if (ch.tag == "Run")
            ch.renderer.enabled = true;
        }
      }
      bat = false;
    }

    if (woo && Fo2R == true && Fd1R == true && Fc2R == true)
    {
      count++;
      if (count < w1)
      {
        audio.clip = connect;
        audio.Play();
      }
      par = ForJoin28.Mo2R.parent;
      Transform[] Child = ForJoin28.Ho2R.transform.GetComponentsInChildren<Transform>();
      foreach (Transform ch in Child)
      {
        if (ch.name != ForJoin28.Ho2R.transform.name)
        {
          ch.DetachChildren();
          ch.parent = par;
          if (ch.tag == "Run")
            ch.renderer.enabled = true;
        }
      }
      Child = ForJoin28.Hd1R.transform.GetComponentsInChildren<Transform>();
      foreach (Transform ch in Child)
      {
        if (ch.name != ForJoin28.Hd1R.transform.name)
        {
          ch.DetachChildren();
          ch.parent = par;
          if (ch.tag == "Run")
            ch.renderer.enabled = true;
        }
      }
      Child = ForJoin28.Hc2R.transform.GetComponentsInChildren<Transform>();
      foreach (Transform ch in Child)
      {
        if (ch.name != ForJoin28.Hc2R.transform.name)
        {
          ch.DetachChildren();
          ch.parent = par;
          if (ch.tag == "Run")
            ch.renderer.enabled = true;
        }
      }
      woo = false;
    }

    if (duc && FcD == true)
    {
      count++;
      if (count < w1)
       {
        audio.clip = connect;
        audio.Play();
      }
      par = ForJoin28.McD.parent;
      Transform[] Child = ForJoin28.HcD.transform.GetComponentsInChildren<Transform>();
      foreach (Transform ch in Child)
      {
        if (ch.name != ForJoin28.HcD.transform.name)
        {
          ch.DetachChildren();
          ch.parent = par;
          if (ch.tag == "Run")
            ch.renderer.enabled = true;
        }
      }
      duc = false;
    }

    if (spa && FpD == true && FaD == true && Fo1D == true)
    {
      count++;
      if (count < w1)
      {
        audio.clip = connect;
        audio.Play();
      }
      par = ForJoin28.MpD.parent;
      Transform[] Child = ForJoin28.HpD.transform.GetComponentsInChildren<Transform>();
      foreach (Transform ch in Child)
      {
        if (ch.name != ForJoin28.HpD.transform.name)
        {
          ch.DetachChildren();
          ch.parent = par;
          if (ch.tag == "Run")
            ch.renderer.enabled = true;
        }
      }
      Child = ForJoin28.HaD.transform.GetComponentsInChildren<Transform>();
      foreach (Transform ch in Child)
      {
        if (ch.name != ForJoin28.HaD.transform.name)
        {
          ch.DetachChildren();
          ch.parent = par;
          if (ch.tag == "Run")
            ch.renderer.enabled = true;
        }
      }
      Child = ForJoin28.Ho1D.transform.GetComponentsInChildren<Transform>();
      foreach (Transform ch in Child)
      {
        if (ch.name != ForJoin28.Ho1D.transform.name)
        {
          ch.DetachChildren();
          ch.parent = par;
          if (ch.tag == "Run")
            ch.renderer.enabled = true;
        }
      }
      spa = false;
    }

    if (owl && Fo2D == true)
    {
      count++;
      if (count < w1)
      {
        audio.clip = connect;
        audio.Play();
      }
      par = ForJoin28.Mo2D.parent;
      Transform[] Child = ForJoin28.Ho2D.transform.GetComponentsInChildren<Transform>();
      foreach (Transform ch in Child)
      {
        if (ch.name != ForJoin28.Ho2D.transform.name)
        {
          ch.DetachChildren();
          ch.parent = par;
          if (ch.tag == "Run")
            ch.renderer.enabled = true;
        }
      }
      owl = false;
    }

    if (cra && FrD == true)
    {
      count++;
      if (count < w1)
      {
        audio.clip = connect;
        audio.Play();
      }
      par = ForJoin28.MrD.parent;
      Transform[] Child = ForJoin28.HrD.transform.GetComponentsInChildren<Transform>();
      foreach (Transform ch in Child)
      {
        if (ch.name != ForJoin28.HrD.transform.name)
        {
          ch.DetachChildren();
          ch.parent = par;
          if (ch.tag == "Run")
            ch.renderer.enabled = true;
        }
      }
      cra = false;
    }


    // Completion block, run once because of music. It turns off pinch zoom and the on-screen
    // controls, plays success, starts all four emitters, moves par's descendants under mid,
    // recentres mid and plane at x = y = 0, sets the camera size to 12 and sets over so Update
    // starts its timer.
    if (!(dov || bat || woo || kin || duc || spa || cra || owl) && music == true)
    {
      pinch = GetComponent<PinchZoom>();
      pinch.enabled = false;
      music = false;
      back.renderer.enabled = false;
      back.collider.enabled = false;
      hcoin.renderer.enabled = false;
      rajmudra.renderer.enabled = false;
      rajmudra.collider.enabled = false;
      bulb.renderer.enabled = false;
      bulb.collider.enabled = false;
      gameObject.GetComponent<BackClick>().enabled = false;
      audio.clip = success;
      audio.Play();

      p.enabled = true;
      p.renderer.enabled = true;
      p1.enabled = true;
      p1.renderer.enabled = true;
      p2.enabled = true;
      p2.renderer.enabled = true;
      p3.enabled = true;
      p3.renderer.enabled = true;
      {
        // par here is the M parent of the last group merged in this call, or plane if none merged.
        Transform[] Child = par.transform.GetComponentsInChildren<Transform>();
        foreach (Transform ch in Child)
        {
          if (ch.name != mid.name)
          {
            ch.DetachChildren();
            ch.parent = mid;
          }
        }
      }
      mid.position = new Vector3(0, 0, mid.position.z);

      camera.orthographicSize = 12;
      plane.position = new Vector3(0, 0, plane.position.z);
      light.SetBool("on", true);
      over = true;
      levelno = (Application.loadedLevel + 1);
       // Same test as Update's reward block: dowork is set only when this level has not yet been
       // counted in LevelCount.
       if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
      {
        soldavik_demo.dowork = true;
      }
      // Logs an event named "Level " followed by the loaded level index stored in lno.
      FlurryManager.logEvent("Level " + lno);
      // Finds the table row whose user_name matches the signed-in user's username.
      ParseQuery<ParseObject> query1 = ParseObject.GetQuery("UserDataTable")
       .WhereEqualTo("user_name", ParseUser.CurrentUser.Username);


      // Totals are read here on the main thread rather than in the continuation, which may run on
      // another thread.
      int totalCoins = PlayerPrefs.GetInt("coins");
      int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
      // If the query task faulted, reading t.Result rethrows inside the continuation and the save
      // is never started. The SaveAsync result is not awaited or checked.
      query1.FirstAsync().ContinueWith(t =>
      {
        ParseObject obj = t.Result;
        obj["total_coin_count"] = (totalCoins);
        obj["total_hint_used_count"] = totalHints;

        obj.SaveAsync();
      });

    }
  }

  int lno;
  int coin;
  public AudioClip connect, success;
  GameObject back, hcoin, bulb, rajmudra;
  /// <summary>
  /// Assigning flag for the each and every Joining object.
  /// </summary>
  void JoiningFlag()
  {
    // For each group still pending, a link is true only if three things hold: its ForJoin28 value
    // is below 0.6, the H object's collider has the expected name, and the collider's position
    // exactly equals the M object's on x (D links) or y (R links). Exact equality relies on
    // ObjEnded rounding positions to whole numbers. Flags of groups already merged are left
    // unchanged.
    if (duc == true)
    {
      // Example: DcD = 0.4, a collider named "k", and both x positions equal to 3 set FcD true.
      // With DcD = 0.7, FcD is false whatever the positions are.
      if (ForJoin28.DcD < .6 && ForJoin28.HcD.collider.name == "k")
      {
        if (ForJoin28.HcD.collider.transform.position.x == ForJoin28.McD.position.x)
        {
          FcD = true;

        }
        else
          FcD = false;
      }
      else
        FcD = false;
    }

    if (spa == true)
    {
      if (ForJoin28.DpD < .6 && ForJoin28.HpD.collider.name == "a")
      {
        if (ForJoin28.HpD.collider.transform.position.x == ForJoin28.MpD.position.x)
        {
          FpD = true;

        }
        else
          FpD = false;
      }
      else
        FpD = false;

      if (ForJoin28.DaD < .6 && ForJoin28.HaD.collider.name == "r1")
      {
        if (ForJoin28.HaD.collider.transform.position.x == ForJoin28.MaD.position.x)
        {
          FaD = true;

        }
        else
          FaD = false;
      }
      else
        FaD = false;

      if (ForJoin28.Do1D < .6 && ForJoin28.Ho1D.collider.name == "w")
      {
        if (ForJoin28.Ho1D.collider.transform.position.x == ForJoin28.Mo1D.position.x)
        {
          Fo1D = true;

        }
        else
          Fo1D = false;
      }
      else
        Fo1D = false;
    }
    if (owl == true)
    {
      if (ForJoin28.Do2D < .6 && ForJoin28.Ho2D.collider.name == "w1")
      {
        if (ForJoin28.Ho2D.collider.transform.position.x == ForJoin28.Mo2D.position.x)
        {
          Fo2D = true;

        }
        else
          Fo2D = false;
      }
      else
        Fo2D = false;
    }
    if (cra == true)
    {
      if (ForJoin28.DrD < .6 && ForJoin28.HrD.collider.name == "a1")
      {
        if (ForJoin28.HrD.collider.transform.position.x == ForJoin28.MrD.position.x)
        {
          FrD = true;

        }
        else
          FrD = false;
      }
      else
        FrD = false;
    }
    // R links compare y rather than x; otherwise they follow the same three-part test as the D
    // links above.
    if (dov == true)
    {
      if (ForJoin28.DoR < .6 && ForJoin28.HoR.collider.name == "v")
      {
        if (ForJoin28.HoR.collider.transform.position.y == ForJoin28.MoR.position.y)
        {
          FoR = true;

        }
        else
          FoR = false;
      }
      else
        FoR = false;
    }
    if (kin == true)
    {
      if (ForJoin28.DiR < .6 && ForJoin28.HiR.collider.name == "n")
      {
        if (ForJoin28.HiR.collider.transform.position.y == ForJoin28.MiR.position.y)
        {
          FiR = true;

        }
        else
          FiR = false;
      }
      else
        FiR = false;

      if (ForJoin28.DgR < .6 && ForJoin28.HgR.collider.name == "f")
      {
        if (ForJoin28.HgR.collider.transform.position.y == ForJoin28.MgR.position.y)
        {
          FgR = true;

        }
        else
          FgR = false;
      }
      else
        FgR = false;

      if (ForJoin28.DsR < .6 && ForJoin28.HsR.collider.name == "h")
      {
        if (ForJoin28.HsR.collider.transform.position.y == ForJoin28.MsR.position.y)
        {
          FsR = true;

        }
        else
          FsR = false;
      }
      else
        FsR = false;
    }
    if (bat == true)
    {
      if (ForJoin28.DaR < .6 && ForJoin28.HaR.collider.name == "t")
      {
        if (ForJoin28.HaR.collider.transform.position.y == ForJoin28.MaR.position.y)
        {
          FaR = true;

        }
        else
          FaR = false;
      }
      else
        FaR = false;
    }
    // The woo group has three links, and Join merges it only when Fo2R, Fd1R and Fc2R are all true
    // in the same refresh.
    if (woo == true)
    {
      if (ForJoin28.Do2R < .6 && ForJoin28.Ho2R.collider.name == "o3")
      {
        if (ForJoin28.Ho2R.collider.transform.position.y == ForJoin28.Mo2R.position.y)
        {
          Fo2R = true;

        }
        else
          Fo2R = false;
      }
      else
        Fo2R = false;

      if (ForJoin28.Dd1R < .6 && ForJoin28.Hd1R.collider.name == "p1")
      {
        if (ForJoin28.Hd1R.collider.transform.position.y == ForJoin28.Md1R.position.y)
        {
          Fd1R = true;

        }
        else
          Fd1R = false;
      }
      else
        Fd1R = false;

      if (ForJoin28.Dc2R < .6 && ForJoin28.Hc2R.collider.name == "k1")
      {
        if (ForJoin28.Hc2R.collider.transform.position.y == ForJoin28.Mc2R.position.y)
        {
          Fc2R = true;

        }
        else
          Fc2R = false;
      }
      else
        Fc2R = false;
    }

  }

  static Action<Task<ParseObject>> rt;
}
