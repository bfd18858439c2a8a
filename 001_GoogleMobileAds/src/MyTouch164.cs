/*
 * Drives a single-touch drag-and-join puzzle level in Unity. Update reads the first touch and
 * raycasts at touch start to pick a piece (the parent of the hit collider) or the board. It then
 * routes the Began, Moved/Stationary and Ended phases to ObjBegan, ObjMove and ObjEnded. While a
 * piece is dragged its free positions are recorded, so ObjEnded can step it back when NewRay.flag
 * is set or else snap it to whole coordinates. Six frames after a release, Join asks JoiningFlag
 * which pieces line up with their fixed partners in ForJoin164 and reparents each completed group
 * under the fixed partner's parent; once all eight group flags are cleared it runs the level-end
 * sequence.
 */
using System;
using Parse;
using UnityEngine;

public class MyTouch164 : MonoBehaviour {
  /// <summary>
  /// Indices into pos: i is the slot of the newest recorded free position during a drag and j the
  /// slot ObjEnded steps back from; both are reset to -1 when a piece is picked up, meaning nothing
  /// is recorded yet.
  /// </summary>
  private int i = -1, j;
  /// <summary>
  /// Per-piece alignment results written by JoiningFlag and read by Join; a group joins only when
  /// every one of its flags is true, for example ske needs both Fk1R and Fl1R.
  /// </summary>
  private bool FuR, FyR, Fk1R, Fl1R, Fe3R, Ft1R, Fi2R, FvR, FaD, Fu1D, Fr1D, FtD, Fi1D, Fa1D;
  /// <summary>
  /// One flag per piece group, true while that group is still unjoined; Start sets all eight true,
  /// Join clears each as its group joins, and once all are false Update stops handling touches.
  /// </summary>
  public static bool cur, cry, ske, pet, cov, cac, supe, dra;
  /// <summary>
  /// Run-once guard for the level-end block in Join: starts true and is cleared the first time that
  /// block runs.
  /// </summary>
  private bool music;
  /// <summary>
  /// scanPos is where the dragged object was when the touch began, offset keeps the grab point
  /// under the finger, and TempPos is the last recorded free position, or the start position if
  /// none was recorded.
  /// </summary>
  private Vector3 scanPos, offset, TempPos, q, Border;
  private bool isdown;
  private float l;
  /// <summary>
  /// Screen-space position of the dragged object at touch start; its z is reused as the depth for
  /// every ScreenToWorldPoint during the drag so the object stays at the same depth.
  /// </summary>
  private Vector3 screenPoint;
  /// <summary>
  /// Object handled by the current touch: the parent of the collider hit at touch start.
  /// </summary>
  private Transform t;
  /// <summary>
  /// False once two or more fingers are down, so a pinch does not also drag; set true again only
  /// when no finger touches the screen.
  /// </summary>
  private bool mov;
  /// <summary>
  /// Path of distinct free positions for the current drag, filled from slot 0 by ObjMove; it has
  /// room for 5000 entries.
  /// </summary>
  private Vector3[] pos = new Vector3[5000];
  /// <summary>
  /// Four end-of-level particle emitters, hidden in Start and shown together by Join when the level
  /// is finished.
  /// </summary>
  private ParticleEmitter p, p1, p2, p3;
  /// <summary>
  /// level is the LevelComplete object whose Animator Update switches on; plane is the object named
  /// GameObject, recentred at level end.
  /// </summary>
  private Transform level, plane;
  private PinchZoom pinch;
  /// <summary>
  /// Collider object hit at touch start; it stays null when the ray hits nothing, and then the
  /// later touch phases do nothing.
  /// </summary>
  private GameObject g;
  private float dist;

  /// <summary>
  /// over starts the end-of-level frame counter; work gates all touch handling and is cleared when
  /// the LevelComplete animation is started.
  /// </summary>
  public static bool over, work;
  /// <summary>
  /// Frames counted since over was set.
  /// </summary>
  private int timer;
  private Animator light;
  /// <summary>
  /// Assigned in the Inspector; at level end every descendant of the last joined parent is moved
  /// under it and it is centred at x = 0, y = 0.
  /// </summary>
  public Transform mid;
  /// <summary>
  /// Scene index of the next level, written in Update and Join.
  /// </summary>
  public static int levelno;

  /// <summary>
  /// Number of groups joined so far; the connect clip plays only while it is below w1.
  /// </summary>
  private int count;
  /// <summary>
  /// Frames elapsed since a touch ended, counted while w is true; Join runs once it exceeds 5, that
  /// is on the sixth Update after the release.
  /// </summary>
  private int wait = 0;
  private bool w;

  public AudioClip connect, success;
  private GameObject back, hcoin, bulb, rajmudra;
  private int lno, coin;

  /// <summary>
  /// With count compared as count &lt; w1, the connect clip plays for joins 1 to 7; the eighth join
  /// reaches count 8 and plays none.
  /// </summary>
  private int w1 = 8;

  /// <summary>
  /// Caches scene objects by name and resets every flag; GameObject.Find returns null for a missing
  /// name, so the GetComponent chains below throw if any of these objects is absent from the scene.
  /// </summary>
  private void Start() {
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
    cur = true;
    cry = true;
    ske = true;
    pet = true;
    cov = true;
    cac = true;
    supe = true;
    dra = true;
    // Nothing is aligned yet, so Join cannot join any group until JoiningFlag sets these.
    FuR = FyR = Fk1R = Fl1R = Fe3R = Ft1R = Fi2R = FvR = FaD = Fu1D = Fr1D =
        FtD = Fi1D = Fa1D = false;
    music = true;
    // lno keeps the scene index for the analytics event sent at level end.
    lno = Application.loadedLevel;
    print(lno);
    // The end-of-level effects stay hidden, both emitter and renderer, until Join switches all
    // four on.
    p.enabled = false;

    p.GetComponent<Renderer>().enabled = false;
    p1.enabled = false;

    p1.GetComponent<Renderer>().enabled = false;
    p2.enabled = false;

    p2.GetComponent<Renderer>().enabled = false;
    p3.enabled = false;

    p3.GetComponent<Renderer>().enabled = false;
    count = 0;
    mov = true;
    light.SetBool("on", false);
    // over false and timer 0 keep the level-complete animation from starting; work true lets
    // Update handle touches.
    over = false;
    timer = 0;
    work = true;
  }

  /// <summary>
  /// Runs each frame: applies a pending coin award, fires Join a few frames after a release, counts
  /// toward the level-complete animation, then handles one-finger picking and dragging.
  /// </summary>
  private void Update() {
    // Coins are awarded only when the stored LevelCount is not past this scene index. Example: in
    // scene 3 with LevelCount 3, coins rise by 5 and LevelCount becomes 4, so a replay of scene 3
    // adds nothing and level_select.go is not set.
    if (soldavik_demo.incr_coin) {
      levelno = Application.loadedLevel + 1;

      coin = PlayerPrefs.GetInt("coins");
      if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel) {
        coin = coin + 5;
        PlayerPrefs.SetInt("LevelCount", levelno);
        PlayerPrefs.SetInt("coins", coin);
        PlayerPrefs.Save();
        level_select.go = true;
      }

      soldavik_demo.incr_coin = false;
    }

    // w is set at the end of a touch; wait then counts frames so Join runs a few frames after the
    // release rather than in the same frame.
    if (w) {
      wait++;
    }

    if (wait > 5) {
      Join();
      wait = 0;
      w = false;
    }

    if (over) {
      timer++;
    }

    // Once more than 180 frames have been counted since the level ended, touches are disabled and
    // the LevelComplete animation starts; timer is not reset here, so this branch also runs on
    // every later frame.
    if (timer > 180) {
      over = false;
      work = false;
      level.GetComponent<Animator>().SetBool("on", true);
      onhit.isadd = true;
    }

    // The finger count decides whether dragging is allowed; see mov.
    int touchlength = Input.touchCount;
    if (touchlength == 0) {
      mov = true;
    }

    if (touchlength >= 2) {
      mov = false;
    }

    // With every group joined, input is ignored; otherwise only a single finger drives picking and
    // dragging.
    if (!cur && !cry && !ske && !pet && !cov && !cac && !supe && !dra) {
    } else if (mov && work && touchlength == 1) {
      Touch touch = Input.GetTouch(0);
      if (touch.phase == TouchPhase.Began) {
        // On a new touch, a ray from the camera through the finger picks the object; g is cleared
        // first so a miss leaves nothing selected.
        Ray ray = Camera.main.ScreenPointToRay(touch.position);
        RaycastHit hit;
        g = null;
        if (Physics.Raycast(ray, out hit)) {
          g = hit.collider.gameObject;
          // Hits on the board plane and on the named button and border colliders are not dragged
          // by this branch; any other hit acts on its parent.
          if (g.name != "Plane" && g.name != "L" && g.name != "B" &&
              g.name != "U" && g.name != "R" && g.name != "levels" &&
              g.name != "next" && g.name != "replay" && g.name != "play") {
            t = g.transform.parent;
            i = j = -1; // initialize both the flags to check the movement objects.
            print(t.name);
            // Parents that are UI panels keep their position and are not dragged; any other parent
            // is a puzzle piece, lifted to z = -2 while held.
            if (t.name == "Pause" || t.name == "LevelComplete" ||
                t.name == "Camera" || t.name == "Question" || t.name == "Coins" ||
                t.name == "Hint" || t.name == "ref" || t.name == "loading") {
              t.position = new Vector3(t.position.x, t.position.y, t.position.z);
            } else {
              t.position = new Vector3(t.position.x, t.position.y, -2);
              ObjBegan(t);
            }
          }

          // Touching the board plane drags its parent, the board itself.
          if (g.name == "Plane") {
            t = g.transform.parent;

            ObjBegan(t);
          }
        }
      }

      // Moved and Stationary both call ObjMove, so the piece follows the finger on every frame it
      // is down; this keeps using the g and t chosen at touch start.
      if (g != null && touch.phase == TouchPhase.Moved) {
        if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" &&
            g.name != "R" && g.name != "levels" && g.name != "next" &&
            g.name != "replay" && g.name != "play") {

          if (t.name == "Pause" || t.name == "LevelComplete" ||
              t.name == "Camera" || t.name == "Question" ||
              t.name == "Coins" || t.name == "Hint" || t.name == "ref" ||
              t.name == "loading") {
            t.position = new Vector3(t.position.x, t.position.y, t.position.z);
          } else {
            t.position = new Vector3(t.position.x, t.position.y, -2);
            ObjMove(t);
          }
        }

        if (g.name == "Plane") {
          ObjMove(t);
        }
      }

      if (g != null && touch.phase == TouchPhase.Stationary) {
        if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" &&
            g.name != "R" && g.name != "levels" && g.name != "next" &&
            g.name != "replay" && g.name != "play") {
          if (t.name == "Pause" || t.name == "LevelComplete" ||
              t.name == "Camera" || t.name == "Question" ||
              t.name == "Coins" || t.name == "Hint" || t.name == "ref" ||
              t.name == "loading") {
            t.position = new Vector3(t.position.x, t.position.y, t.position.z);
          } else {
            t.position = new Vector3(t.position.x, t.position.y, -2);
            ObjMove(t);
          }
        }

        if (g.name == "Plane") {
          ObjMove(t);
        }
      }

      // On release the piece is snapped or sent back by ObjEnded, and w arms the delayed Join.
      if (g != null && touch.phase == TouchPhase.Ended) {
        if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" &&
            g.name != "R" && g.name != "levels" && g.name != "next" &&
            g.name != "replay" && g.name != "play") {
          if (t.name == "Pause" || t.name == "LevelComplete" ||
              t.name == "Camera" || t.name == "Question" ||
              t.name == "Coins" || t.name == "Hint" || t.name == "ref" ||
              t.name == "loading") {
            t.position = new Vector3(t.position.x, t.position.y, t.position.z);
          } else {
            t.position = new Vector3(t.position.x, t.position.y, -2);
            ObjEnded(t);
          }
        }

        if (g.name == "Plane") {
          ObjEnded(t);
        }

        w = true;
      }
    }
  }

  /// <summary>
  /// Records the start position and the offset between the object and the finger's world point at
  /// the object's screen depth, so ObjMove keeps the same grab point. Example: object at (2,3) and
  /// finger mapping to (1.5,3.2) give an x,y offset of (0.5,-0.2).
  /// </summary>
  private void ObjBegan(Transform t1) {
    scanPos = t1.position;

    screenPoint =
        Camera.main.WorldToScreenPoint(scanPos);

    offset = scanPos - Camera.main.ScreenToWorldPoint(
      new Vector3(
        Input.GetTouch(0).position.x,
        Input.GetTouch(0).position.y,
        screenPoint.z));
    // TempPos starts as the start position, which ObjEnded falls back to when no free position
    // gets recorded.
    TempPos = t1.position;
  }


  /// <summary>
  /// Moves the held object to the finger position plus the grab offset. The board is clamped to a
  /// range that depends on the camera size; pieces move freely and record their path for ObjEnded.
  /// </summary>
  private void ObjMove(Transform t1) {
    Vector3 rec_pos = new Vector3(
      Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);

    Vector3 cur_pos = Camera.main.ScreenToWorldPoint(rec_pos) + offset;

    // camera is the Camera on this GameObject; a smaller orthographicSize is a closer view and
    // gets a wider pan range. Example: size 10.5 uses ±4 on x and ±5 on y, so a target of (6,-2)
    // becomes (4,-2). Outside sizes 8 to 15 no branch matches and the board does not move.
    if (t1.name == "GameObject") {
      // Above 14.4 up to 15 the range is zero, so the board stays at the origin.
      if (camera.orthographicSize > 14.4 && camera.orthographicSize <= 15) {
        if (cur_pos.x > 0) {
          cur_pos.x = 0;
        }

        if (cur_pos.x < -0) {
          cur_pos.x = -0;
        }

        if (cur_pos.y > 0) {
          cur_pos.y = 0;
        }

        if (cur_pos.y < -0) {
          cur_pos.y = -0;
        }

        t1.position = cur_pos;
      }

      if (camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4) {
        if (cur_pos.x > 1) {
          cur_pos.x = 1;
        }

        if (cur_pos.x < -1) {
          cur_pos.x = -1;
        }

        if (cur_pos.y > 1) {
          cur_pos.y = 1;
        }

        if (cur_pos.y < -1) {
          cur_pos.y = -1;
        }

        t1.position = cur_pos;
      }

      if (camera.orthographicSize >= 13 && camera.orthographicSize < 14) {
        if (cur_pos.x > 2) {
          cur_pos.x = 2;
        }

        if (cur_pos.x < -2) {
          cur_pos.x = -2;
        }

        if (cur_pos.y > 2) {
          cur_pos.y = 2;
        }

        if (cur_pos.y < -2) {
          cur_pos.y = -2;
        }

        t1.position = cur_pos;
      }

      if (camera.orthographicSize >= 12 && camera.orthographicSize < 13) {
        if (cur_pos.x > 3) {
          cur_pos.x = 3;
        }

        if (cur_pos.x < -3) {
          cur_pos.x = -3;
        }

        if (cur_pos.y > 3) {
          cur_pos.y = 3;
        }

        if (cur_pos.y < -3) {
          cur_pos.y = -3;
        }

        t1.position = cur_pos;
      }

      if (camera.orthographicSize >= 11 && camera.orthographicSize < 12) {
        if (cur_pos.x > 3) {
          cur_pos.x = 3;
        }

        if (cur_pos.x < -3) {
          cur_pos.x = -3;
        }

        if (cur_pos.y > 4) {
          cur_pos.y = 4;
        }

        if (cur_pos.y < -4) {
          cur_pos.y = -4;
        }

        t1.position = cur_pos;
      }

      if (camera.orthographicSize >= 10 && camera.orthographicSize < 11) {
        if (cur_pos.x > 4) {
          cur_pos.x = 4;
        }

        if (cur_pos.x < -4) {
          cur_pos.x = -4;
        }

        if (cur_pos.y > 5) {
          cur_pos.y = 5;
        }

        if (cur_pos.y < -5) {
          cur_pos.y = -5;
        }

        t1.position = cur_pos;
      }

      if (camera.orthographicSize >= 9 && camera.orthographicSize < 10) {
        if (cur_pos.x > 4) {
          cur_pos.x = 4;
        }

        if (cur_pos.x < -4) {
          cur_pos.x = -4;
        }

        if (cur_pos.y > 6) {
          cur_pos.y = 6;
        }

        if (cur_pos.y < -6) {
          cur_pos.y = -6;
        }

        t1.position = cur_pos;
      }

      if (camera.orthographicSize >= 8 && camera.orthographicSize < 9) {
        if (cur_pos.x > 5) {
          cur_pos.x = 5;
        }

        if (cur_pos.x < -5) {
          cur_pos.x = -5;
        }

        if (cur_pos.y > 7) {
          cur_pos.y = 7;
        }

        if (cur_pos.y < -7) {
          cur_pos.y = -7;
        }

        t1.position = cur_pos;
      }
    } else {
      // A piece follows the finger with no clamp.
      t1.position = cur_pos;

      // Positions are recorded only while NewRay.flag is false and only when the piece has moved
      // since the last record, so pos holds distinct spots reached while that flag was clear; j
      // tracks the newest one.
      if (NewRay.flag == false) {
        if (i == -1) {
          i = i + 1;
          TempPos = t1.position;
          pos[i] = TempPos;
        } else {
          if (t1.position != TempPos) {
            i = i + 1;
            TempPos = t1.position;
            pos[i] = TempPos;
          }
        }

        j = i;
      }

      // Alignment is re-checked on every move, so the F flags reflect the current drag before Join
      // runs.
      JoiningFlag();
    }
  }


  /// <summary>
  /// Finishes a drag. The board snaps to whole x and y. A piece snaps to whole coordinates when
  /// NewRay.flag is clear; when it is set, the piece is sent back along the recorded path instead,
  /// and in both cases its z ends at -1.
  /// </summary>
  private void ObjEnded(Transform t1) {
    float tempx = Mathf.Round(t1.position.x), tempy = Mathf.Round(t1.position.y);
    if (t1.name == "GameObject") {
      t1.position = new Vector3(tempx, tempy, t1.position.z);
    }

    if (t1.name != "GameObject") {
      // First pass: with nothing recorded the piece returns to TempPos, otherwise to the rounded
      // newest recorded position.
      if (NewRay.flag == true) {
        if (j == -1) {
          t1.position = TempPos;
        } else {
          t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y),
                                    -2);
        }
      } else {
        t1.position = new Vector3(tempx, tempy, -2);
      }

      // Second pass, overriding the first when NewRay.flag is set: steps back two entries in pos,
      // falling back to scanPos when the path runs out. Example: with A, B, C recorded and j = 2
      // the piece ends on rounded A with j = 0; with only A, B it ends on scanPos.
      if (NewRay.flag == true) {
        if (j == -1) {
          t1.position = new Vector3(TempPos.x, TempPos.y, -1);
          // NewRay.doray is cleared at the end of every piece release, whichever branch runs.
          NewRay.doray = false;
        } else {
          j--;
          t1.position =
              j == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);

          if (NewRay.flag == true) {
            if (j == -1) {
              t1.position = new Vector3(scanPos.x, scanPos.y, -1);
            } else {
              j--;
              t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);
            }
          }

          NewRay.doray = false;
        }
      } else {
        // Keeps the snapped x and y and drops the piece to z = -1.
        t1.position = new Vector3(t1.position.x, t.position.y, -1);
        NewRay.doray = false;
      }
    }
  }

  /// <summary>
  /// Joins every open group whose pieces all line up with their fixed partners: the moving pieces'
  /// descendants are reparented under the fixed partner's parent, tagged renderers are shown, and
  /// the group flag is cleared so the group is not joined twice. If no group is left open, it runs
  /// the level-end sequence once.
  /// </summary>
  private void Join() {
    // parent ends as the fixed parent of the last group joined in this call, and stays plane when
    // none joins; the level-end block moves its descendants under mid.
    Transform parent = plane;
    // Refreshes the F flags from the current ForJoin164 values before they are tested.
    JoiningFlag();
    JoiningFlag();
    if (cur && FuR) {
      count++;
      if (count < w1) {
        audio.clip = connect;
        audio.Play();
      }

      parent = ForJoin164.MuR.parent; // recieve parent of the Fixed object.
      Transform[] childList =
          ForJoin164.HuR.transform
              .GetComponentsInChildren<Transform>(); // Get all The particles
                                                     // from the Moving Object.
      foreach (Transform child in childList) {
        // GetComponentsInChildren also returns the moving root itself; the name test skips it, and
        // any descendant with the same name, so only the other descendants move.
        if (child.name != ForJoin164.HuR.transform.name) {
          child.DetachChildren(); // Seperate the children from parent.
          child.parent = parent; // Attach it to new parent.
          if (child.tag == "Run") {
            child.GetComponent<Renderer>().enabled = true;
          }
        }
      }

      cur = false;
    }

    if (cry && FyR) {
      count++;
      if (count < w1) {
        audio.clip = connect;
        audio.Play();
      }

      parent = ForJoin164.MyR.parent;

      Transform[] childList =
          ForJoin164.HyR.transform.GetComponentsInChildren<Transform>();
      foreach (Transform child in childList) {
        if (child.name != ForJoin164.HyR.transform.name) {
          child.DetachChildren();

          child.parent = parent;
          if (child.tag == "Run") {
            child.GetComponent<Renderer>().enabled = true;
          }
        }
      }

      cry = false;
    }

    // Groups with several moving pieces join only when every piece is aligned, and all of them go
    // under the first fixed partner's parent.
    if (ske && Fk1R && Fl1R) {
      count++;
      if (count < w1) {
        audio.clip = connect;
        audio.Play();
      }

      parent = ForJoin164.Mk1R.parent;

      Transform[] childList =
          ForJoin164.Hk1R.transform.GetComponentsInChildren<Transform>();
      foreach (Transform child in childList) {
        if (child.name != ForJoin164.Hk1R.transform.name) {
          child.DetachChildren();

          child.parent = parent;
          if (child.tag == "Run") {
            child.GetComponent<Renderer>().enabled = true;
          }
        }
      }

      childList = ForJoin164.Hl1R.transform.GetComponentsInChildren<Transform>();
      foreach (Transform child in childList) {
        if (child.name != ForJoin164.Hl1R.transform.name) {
          child.DetachChildren();

          child.parent = parent;
          if (child.tag == "Run") {
            child.GetComponent<Renderer>().enabled = true;
          }
        }
      }

      ske = false;
    }

    if (pet && Fe3R && Ft1R && Fi2R) {
      count++;
      if (count < w1) {
        audio.clip = connect;
        audio.Play();
      }

      parent = ForJoin164.Me3R.parent;

      Transform[] childList =
          ForJoin164.He3R.transform.GetComponentsInChildren<Transform>();
      foreach (Transform child in childList) {
        if (child.name != ForJoin164.He3R.transform.name) {
          child.DetachChildren();

          child.parent = parent;
          // This piece shows children tagged RunR, not Run.
          if (child.tag == "RunR") {
            child.GetComponent<Renderer>().enabled = true;
          }
        }
      }

      childList = ForJoin164.Ht1R.transform.GetComponentsInChildren<Transform>();
      foreach (Transform child in childList) {
        if (child.name != ForJoin164.Ht1R.transform.name) {
          child.DetachChildren();

          child.parent = parent;
          if (child.tag == "Run") {
            child.GetComponent<Renderer>().enabled = true;
          }
        }
      }

      childList = ForJoin164.Hi2R.transform.GetComponentsInChildren<Transform>();
      foreach (Transform child in childList) {
        if (child.name != ForJoin164.Hi2R.transform.name) {
          child.DetachChildren();

          child.parent = parent;
          if (child.tag == "Run") {
            child.GetComponent<Renderer>().enabled = true;
          }
        }
      }

      pet = false;
    }

    if (cov && FvR) {
      count++;
      if (count < w1) {
        audio.clip = connect;
        audio.Play();
      }

      parent = ForJoin164.MvR.parent;
      Transform[] childList =
          ForJoin164.HvR.transform.GetComponentsInChildren<Transform>();

      foreach (Transform child in childList) {
        if (child.name != ForJoin164.HvR.transform.name) {
          child.DetachChildren();

          child.parent = parent;
          if (child.tag == "Run") {
            child.GetComponent<Renderer>().enabled = true;
          }
        }
      }

      cov = false;
    }

    if (cac && FaD) {
      count++;

      if (count < w1) {
        audio.clip = connect;
        audio.Play();
      }

      parent = ForJoin164.MaD.parent;
      Transform[] childList =
          ForJoin164.HaD.transform.GetComponentsInChildren<Transform>();

      foreach (Transform child in childList) {
        if (child.name != ForJoin164.HaD.transform.name) {
          child.DetachChildren();

          child.parent = parent;
          if (child.tag == "Run") {
            child.GetComponent<Renderer>().enabled = true;
          }
        }
      }

      cac = false;
    }

    if (supe && Fu1D && Fr1D && FtD && Fi1D) {
      count++;
      if (count < w1) {
        audio.clip = connect;
        audio.Play();
      }

      parent = ForJoin164.Mu1D.parent;
      Transform[] childList =
          ForJoin164.Hu1D.transform.GetComponentsInChildren<Transform>();
      foreach (Transform child in childList) {
        if (child.name != ForJoin164.Hu1D.transform.name) {
          child.DetachChildren();

          child.parent = parent;
          if (child.tag == "Run") {
            child.GetComponent<Renderer>().enabled = true;
          }
        }
      }

      childList = ForJoin164.Hr1D.transform.GetComponentsInChildren<Transform>();
      foreach (Transform child in childList) {
        if (child.name != ForJoin164.Hr1D.transform.name) {
          child.DetachChildren();

          child.parent = parent;
          if (child.tag == "Run") {
            child.GetComponent<Renderer>().enabled = true;
          }
        }
      }

      childList = ForJoin164.HtD.transform.GetComponentsInChildren<Transform>();
      foreach (Transform child in childList) {
        if (child.name != ForJoin164.HtD.transform.name) {
          child.DetachChildren();

          child.parent = parent;
          if (child.tag == "Run") {
            child.GetComponent<Renderer>().enabled = true;
          }
        }
      }

      childList = ForJoin164.Hi1D.transform.GetComponentsInChildren<Transform>();
      foreach (Transform child in childList) {
        if (child.name != ForJoin164.Hi1D.transform.name) {
          child.DetachChildren();

          child.parent = parent;
          if (child.tag == "Run") {
            child.GetComponent<Renderer>().enabled = true;
          }
        }
      }

      supe = false;
    }

    if (dra && Fa1D) {
      count++;
      if (count < w1) {
        audio.clip = connect;
        audio.Play();
      }

      parent = ForJoin164.Ma1D.parent;
      Transform[] childList =
          ForJoin164.Ha1D.transform.GetComponentsInChildren<Transform>();
      foreach (Transform child in childList) {
        if (child.name != ForJoin164.Ha1D.transform.name) {
          child.DetachChildren();

          child.parent = parent;
          // This group shows children tagged RunD.
          if (child.tag == "RunD") {
            child.GetComponent<Renderer>().enabled = true;
          }
        }
      }

      dra = false;
    }

    // Level end: all eight groups joined and music still set, so this block runs once.
    if (!cur && !cry && !ske && !pet && !cov && !cac && !supe && !dra &&
        music) {
      pinch = GetComponent<PinchZoom>();
      pinch.enabled = false;
      music = false;

      back.GetComponent<Renderer>().enabled = false;
      back.GetComponent<Collider>().enabled = false;
      hcoin.GetComponent<Renderer>().enabled = false;
      rajmudra.GetComponent<Renderer>().enabled = false;
      rajmudra.GetComponent<Collider>().enabled = false;
      bulb.GetComponent<Renderer>().enabled = false;
      bulb.GetComponent<Collider>().enabled = false;
      GetComponent<BackClick>().enabled = false;
      audio.clip = success;
      audio.Play();

      p.enabled = true;
      p.GetComponent<Renderer>().enabled = true;

      p1.enabled = true;
      p1.GetComponent<Renderer>().enabled = true;

      p2.enabled = true;
      p2.GetComponent<Renderer>().enabled = true;

      p3.enabled = true;
      p3.GetComponent<Renderer>().enabled = true;
      // Moves every descendant of parent under mid; mid itself is skipped by name.
      Transform[] childList = parent.transform.GetComponentsInChildren<Transform>();
      foreach (Transform child in childList) {
        if (child.name != mid.name) {
          child.DetachChildren();
          child.parent = mid;
        }
      }

      // Recentres mid and the board, sets the camera size to 12 and turns the light on; over
      // starts the 180-frame count in Update before the LevelComplete animation.
      mid.position = new Vector3(0, 0, mid.position.z);
      camera.orthographicSize = 12;
      plane.position = new Vector3(0, 0, plane.position.z);
      light.SetBool("on", true);
      over = true;
      levelno = Application.loadedLevel + 1;

      // This mirrors the check in Update that awards coins. The soldavik_demo.dowork flag is set only
      // when this level has not been counted yet, i.e. LevelCount is at most the current scene
      // index.
      if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel) {
        soldavik_demo.dowork = true;
      }

      // lno is the scene index captured in Start.
      FlurryManager.logEvent("Level " + lno);
      // Looks up the Parse row whose user_name matches the current user; ParseUser.CurrentUser is
      // dereferenced here, so a user must be logged in.
      var query = ParseObject.GetQuery("UserDataTable")
                      .WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
      // Totals are read from PlayerPrefs now, before the query, so the continuation only uses
      // these captured ints.
      int totalCoins = PlayerPrefs.GetInt("coins");
      int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
      // The lambda's t is the query task, not the field t; its Result is the first matching row,
      // whose coin and hint totals are overwritten and saved without waiting for the save to
      // finish.
      query.FirstAsync().ContinueWith(t => {
        ParseObject user = t.Result;
        user["total_coin_count"] = totalCoins;
        user["total_hint_used_count"] = totalHints;
        user.SaveAsync();
        return;
      });
    }
  }


  // Called by Join()
  private void JoiningFlag() {
    // Recomputes the F flags for every open group; closed groups keep their last values. A flag is
    // true only when its D value is under 0.6, the hit collider has the expected name, and that
    // collider's position matches the fixed partner exactly on one axis: x for the cac, supe and
    // dra groups, y for the rest.
    if (cac) {
      if (ForJoin164.DaD < 0.6 &&
          ForJoin164.HaD.collider.name == "c1") // Ray movment of both the objects
      {
        // Exact float equality with no tolerance, so the two x values must be identical.
        if (ForJoin164.HaD.collider.transform.position.x == ForJoin164.MaD.position.x) {
          FaD = true;
        } else {
          FaD = false;
        }
      } else {
        FaD = false;
      }
    }

    if (supe) {
      if (ForJoin164.Du1D < 0.6 &&
          ForJoin164.Hu1D.collider.name == "p") // Ray movment of both the objects
      {
        if (ForJoin164.Hu1D.collider.transform.position.x == ForJoin164.Mu1D.position.x) {
          Fu1D = true;
        } else {
          Fu1D = false;
        }
      } else {
        Fu1D = false;
      }

      if (ForJoin164.Dr1D < 0.6 &&
          ForJoin164.Hr1D.collider.name == "s1") // Ray movment of both the objects
      {
        if (ForJoin164.Hr1D.collider.transform.position.x == ForJoin164.Mr1D.position.x) {
          Fr1D = true;
        } else {
          Fr1D = false;
        }
      } else {
        Fr1D = false;
      }

      if (ForJoin164.DtD < 0.6 &&
          ForJoin164.HtD.collider.name == "i") // Ray movment of both the objects
      {
        if (ForJoin164.HtD.collider.transform.position.x == ForJoin164.MtD.position.x) {
          FtD = true;
        } else {
          FtD = false;
        }
      } else {
        FtD = false;
      }

      if (ForJoin164.Di1D < 0.6 &&
          ForJoin164.Hi1D.collider.name == "o") // Ray movment of both the objects
      {
        if (ForJoin164.Hi1D.collider.transform.position.x == ForJoin164.Mi1D.position.x) {
          Fi1D = true;
        } else {
          Fi1D = false;
        }
      } else {
        Fi1D = false;
      }
    }

    if (dra) {
      if (ForJoin164.Da1D < 0.6 &&
          ForJoin164.Ha1D.collider.name == "c4") // Ray movment of both the objects
      {
        if (ForJoin164.Ha1D.collider.transform.position.x == ForJoin164.Ma1D.position.x) {
          Fa1D = true;
        } else {
          Fa1D = false;
        }
      } else {
        Fa1D = false;
      }
    }

    // The remaining groups compare y instead of x.
    if (cur) {
      if (ForJoin164.DuR < 0.6 &&
          ForJoin164.HuR.collider.name == "r") // Ray movment of both the objects
      {
        if (ForJoin164.HuR.collider.transform.position.y == ForJoin164.MuR.position.y) {
          FuR = true;
        } else {
          FuR = false;
        }
      } else {
        FuR = false;
      }
    }

    if (cry) {
      if (ForJoin164.DyR < 0.6 &&
          ForJoin164.HyR.collider.name == "p2") // Ray movment of both the objects
      {
        if (ForJoin164.HyR.collider.transform.position.y == ForJoin164.MyR.position.y) {
          FyR = true;
        } else {
          FyR = false;
        }
      } else {
        FyR = false;
      }
    }

    if (ske) {
      if (ForJoin164.Dk1R < 0.6 &&
          ForJoin164.Hk1R.collider.name == "e4") // Ray movment of both the objects
      {
        if (ForJoin164.Hk1R.collider.transform.position.y ==
            ForJoin164.Mk1R.position.y) {
          Fk1R = true;
        } else {
          Fk1R = false;
        }
      } else {
        Fk1R = false;
      }

      if (ForJoin164.Dl1R < 0.6 &&
          ForJoin164.Hl1R.collider.name == "e5") // Ray movment of both the objects
      {
        if (ForJoin164.Hl1R.collider.transform.position.y ==
            ForJoin164.Ml1R.position.y) {
          Fl1R = true;
        } else {
          Fl1R = false;
        }
      } else {
        Fl1R = false;
      }
    }

    if (pet) {
      if (ForJoin164.De3R < 0.6 &&
          ForJoin164.He3R.collider.name == "t1") // Ray movment of both the objects
      {
        if (ForJoin164.He3R.collider.transform.position.y ==
            ForJoin164.Me3R.position.y) {
          Fe3R = true;
        } else {
          Fe3R = false;
        }
      } else {
        Fe3R = false;
      }

      if (ForJoin164.Dt1R < 0.6 &&
          ForJoin164.Ht1R.collider.name == "r3") // Ray movment of both the objects
      {
        if (ForJoin164.Ht1R.collider.transform.position.y ==
            ForJoin164.Mt1R.position.y) {
          Ft1R = true;
        } else {
          Ft1R = false;
        }
      } else {
        Ft1R = false;
      }

      if (ForJoin164.Di2R < 0.6 &&
          ForJoin164.Hi2R.collider.name == "f") // Ray movment of both the objects
      {
        if (ForJoin164.Hi2R.collider.transform.position.y ==
            ForJoin164.Mi2R.position.y) {
          Fi2R = true;
        } else {
          Fi2R = false;
        }
      } else {
        Fi2R = false;
      }
    }

    if (cov) {
      if (ForJoin164.DvR < 0.6 &&
          ForJoin164.HvR.collider.name == "e6") // Ray movment of both the objects
      {
        if (ForJoin164.HvR.collider.transform.position.y == ForJoin164.MvR.position.y) {
          FvR = true;
        } else {
          FvR = false;
        }
      } else {
        FvR = false;
      }
    }
  }
}
