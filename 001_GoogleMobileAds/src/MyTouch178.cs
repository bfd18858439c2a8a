/// <summary>
/// Runs a drag-and-join letter puzzle: a single touch raycasts into the scene, drags the parent of
/// the hit collider while keeping the finger's starting offset, and snaps it to whole-number
/// coordinates on release. Six frames after each release, Join refreshes per-piece alignment flags
/// through JoiningFlag, which reads distances and transforms from ForJoin178. When every piece of a
/// group is aligned, Join merges that group's pieces under one parent and clears the group's static
/// flag. When all five group flags are false, Join plays the success clip, shows particles and the
/// light, centres the result under mid, and saves progress locally and remotely. In Update, once
/// over is set, a frame timer shows the LevelComplete animation after 180 frames.
/// </summary>
public class MyTouch178 : UnityEngine.MonoBehaviour {
    /// <summary>
    /// Five static group flags, reset to true by Start. Join clears each one once its pieces line
    /// up, and Update ignores touches once all five are false. They are public and static, so other
    /// scripts can read or change them, and they keep their values until the next Start runs.
    /// </summary>
    public static bool sca;
    public static bool bea;
    public static bool spr;
    public static bool mas;
    public static bool rul;
    /// <summary>
    /// Per-piece alignment flags, written only by JoiningFlag and read by Join. Fs1R and FaR belong
    /// to sca; Fe1R, Fb2R and Fn2R to bea; FrD, FgD, FaD and Fa1D to spr; Fa4D to mas; Fl3D to rul.
    /// </summary>
    private bool Fs1R;
    private bool FaR;
    private bool Fe1R;
    private bool Fb2R;
    private bool Fn2R;
    private bool FrD;
    private bool FgD;
    private bool FaD;
    private bool Fa1D;
    private bool Fa4D;
    private bool Fl3D;
    /// <summary>
    /// i is the index of the last drag position stored in pos, and -1 means none is stored yet. j
    /// copies i after each recorded move, and ObjEnded counts it down to step the piece back
    /// through that history.
    /// </summary>
    private int i = -1;
    private int j;
    /// <summary>
    /// Guards the completion block in Join so that it runs at most once per scene; it is cleared
    /// inside that block.
    /// </summary>
    private bool music;
    private bool isdown;
    /// <summary>
    /// scanPos is the dragged transform's position at touch Began. ObjEnded falls back to it when
    /// stepping back runs out of recorded positions (j reaches -1).
    /// </summary>
    private UnityEngine.Vector3 scanPos;
    /// <summary>
    /// offset is the world-space gap between the piece and the finger at Began. Adding it back in
    /// ObjMove stops the piece from jumping so its origin sits under the finger.
    /// </summary>
    private UnityEngine.Vector3 offset;
    private UnityEngine.Vector3 screenPoint;
    private UnityEngine.Vector3 TempPos;
    private UnityEngine.Vector3 q;
    private UnityEngine.Vector3 Border;
    private float l;
    private UnityEngine.Transform t;
    /// <summary>
    /// mov is false while two or more fingers are down, so a pinch never drags a piece. It becomes
    /// true again only once every finger has lifted, not when one of two lifts.
    /// </summary>
    private bool mov;
    private UnityEngine.ParticleEmitter p;
    private UnityEngine.ParticleEmitter p1;
    private UnityEngine.ParticleEmitter p2;
    private UnityEngine.ParticleEmitter p3;
    private UnityEngine.Transform level;
    private UnityEngine.Transform plane;
    private PinchZoom pinch;
    /// <summary>
    /// g is the collider object hit at Began, or null when the ray missed. Later phases of the same
    /// touch reuse it, together with t.
    /// </summary>
    private UnityEngine.GameObject g;
    private float dist;
    public static bool over;
    public static bool work;
    /// <summary>
    /// Counts frames after over is set. Past 180 frames, which is about three seconds at 60 frames
    /// a second, Update shows LevelComplete.
    /// </summary>
    private int timer;
    private UnityEngine.Animator light;
    /// <summary>
    /// Assigned in the Inspector. At completion every transform under the last joined group's
    /// parent is moved under mid, and mid is then centred.
    /// </summary>
    public UnityEngine.Transform mid;
    public static int levelno;
    /// <summary>
    /// Each successful group join increments count. The connect clip plays only while count &lt; w1
    /// (5), so joins 1 to 4 play it. With five groups the fifth join is the last one; it plays no
    /// connect clip, and if it completes the level the success clip plays instead.
    /// </summary>
    private int count;
    /// <summary>
    /// w is raised on touch Ended. wait then counts frames until it exceeds 5, at which point Join
    /// runs and both are reset.
    /// </summary>
    private int wait;
    private bool w;
    public UnityEngine.AudioClip connect;
    public UnityEngine.AudioClip success;
    private int w1 = 5;
    private UnityEngine.GameObject back;
    private UnityEngine.GameObject hcoin;
    private UnityEngine.GameObject bulb;
    private UnityEngine.GameObject rajmudra;
    /// <summary>
    /// Drag history for the current non-board piece. An entry is appended only when the position
    /// differs from the previous one, so stationary frames take no slots.
    /// </summary>
    private UnityEngine.Vector3[] pos = new UnityEngine.Vector3[5000];
    /// <summary>
    /// Holds the loaded scene index; it is printed at Start and used in the Flurry event name.
    /// </summary>
    private int lno;
    private int coin;

    /// <summary>
    /// Caches scene objects by name; GameObject.Find returns null for a missing name, so the
    /// GetComponent calls that follow would then throw. Because the group flags and over/work are
    /// static, Start must reset them here, or values from an earlier play would carry into this
    /// scene.
    /// </summary>
    private void Start() {
        this.back = UnityEngine.GameObject.Find("previous");
        this.hcoin = UnityEngine.GameObject.Find("hcoin");
        this.bulb = UnityEngine.GameObject.Find("bulb");
        this.rajmudra = UnityEngine.GameObject.Find("hrajmudra");
        this.level = UnityEngine.GameObject.Find("LevelComplete").GetComponent<UnityEngine.Transform>();
        this.plane = UnityEngine.GameObject.Find("GameObject").GetComponent<UnityEngine.Transform>();
        this.p = UnityEngine.GameObject.Find("sha_end").GetComponent<UnityEngine.ParticleEmitter>();
        this.p1 = UnityEngine.GameObject.Find("de_end").GetComponent<UnityEngine.ParticleEmitter>();
        this.p2 = UnityEngine.GameObject.Find("ko_end").GetComponent<UnityEngine.ParticleEmitter>();
        this.p3 = UnityEngine.GameObject.Find("bda_end").GetComponent<UnityEngine.ParticleEmitter>();
        this.light = UnityEngine.GameObject.Find("Blob Light Projector").GetComponent<UnityEngine.Animator>();
        // All five groups start unjoined; Join clears them one at a time.
        bool pending = true;
        MyTouch178.rul = pending;
        MyTouch178.mas = pending;
        MyTouch178.spr = pending;
        MyTouch178.bea = pending;
        MyTouch178.sca = pending;
        // All piece flags start false until JoiningFlag has measured alignment.
        this.Fs1R = this.FaR = this.Fe1R = this.Fb2R = this.Fn2R = this.FrD = this.FgD = this.FaD = this.Fa1D = this.Fa4D = this.Fl3D = false;
        this.music = true;
        this.lno = UnityEngine.Application.loadedLevel;
        UnityEngine.MonoBehaviour.print(this.lno);
        // Completion particles stay stopped and invisible until Join turns them on.
        this.p.enabled = false;
        this.p.renderer.enabled = false;
        this.p1.enabled = false;
        this.p1.renderer.enabled = false;
        this.p2.enabled = false;
        this.p2.renderer.enabled = false;
        this.p3.enabled = false;
        this.p3.renderer.enabled = false;
        this.count = 0;
        this.mov = true;
        this.light.SetBool("on", false);
        MyTouch178.over = false;
        this.timer = 0;
        // work enables dragging; Update clears it once the LevelComplete animation is shown.
        MyTouch178.work = true;
    }

    private void Update() {
        // Another script raises soldavik_demo.incr_coin. This block awards 5 coins and advances
        // LevelCount only when the saved LevelCount is at or below the current scene index.
        // Example: on scene 3 with LevelCount 3, coins rise by 5 and LevelCount becomes 4;
        // replaying scene 3 later, 4 > 3, so nothing is awarded. The flag is cleared either way,
        // so each raise is handled once.
        if (soldavik_demo.incr_coin) {
            MyTouch178.levelno = UnityEngine.Application.loadedLevel + 1;
            this.coin = UnityEngine.PlayerPrefs.GetInt("coins");
            if (UnityEngine.PlayerPrefs.GetInt("LevelCount") <= UnityEngine.Application.loadedLevel) {
                this.coin = this.coin + 5;
                UnityEngine.PlayerPrefs.SetInt("LevelCount", MyTouch178.levelno);
                UnityEngine.PlayerPrefs.SetInt("coins", this.coin);
                UnityEngine.PlayerPrefs.Save();
                level_select.go = true;
            }
            soldavik_demo.incr_coin = false;
        }
        if (this.w) {
            this.wait++;
        }
        // Join runs on the sixth Update after the release frame, after ObjEnded has already
        // snapped the piece.
        if (this.wait > 5) {
            this.Join();
            this.wait = 0;
            this.w = false;
        }
        if (MyTouch178.over) {
            this.timer++;
        }
        // Once the threshold is passed, over is cleared and timer stops growing, so this block
        // repeats every later frame with the same values.
        if (this.timer > 180) {
            MyTouch178.over = false;
            MyTouch178.work = false;
            this.level.GetComponent<UnityEngine.Animator>().SetBool("on", true);
            onhit.isadd = true;
        }
        int touchCount = UnityEngine.Input.touchCount;
        if (touchCount == 0) {
            this.mov = true;
        }
        // Only a change of touch count matters here; a second finger cancels dragging for the rest
        // of that gesture.
        if (touchCount >= 2) {
            this.mov = false;
        }
        // Once every group is joined, touches are ignored entirely, although the coin, Join-delay
        // and timer logic above still run.
        if (!MyTouch178.sca && !MyTouch178.bea && !MyTouch178.spr && !MyTouch178.mas && !MyTouch178.rul) {
            return;
        }
        if (this.mov && MyTouch178.work && touchCount == 1) {
            UnityEngine.Touch touch = UnityEngine.Input.GetTouch(0);
            // A new touch re-picks its target; g is cleared first so that a miss leaves nothing to
            // drag.
            if (touch.phase == UnityEngine.TouchPhase.Began) {
                UnityEngine.Ray ray = UnityEngine.Camera.main.ScreenPointToRay(touch.position);
                UnityEngine.RaycastHit hit;
                this.g = null;
                if (UnityEngine.Physics.Raycast(ray, out hit)) {
                    this.g = hit.collider.gameObject;
                    // Hits on the board ("Plane") and on these named objects do not start a piece
                    // drag. Plane is handled separately below; the rest are left to other scripts.
                    if (this.g.name != "Plane" && this.g.name != "L" && this.g.name != "B" && this.g.name != "U" && this.g.name != "R" && this.g.name != "levels" && this.g.name != "next" && this.g.name != "replay" && this.g.name != "play") {
                        // The collider sits on a child, so the parent transform is what moves.
                        this.t = this.g.transform.parent;
                        // A fresh piece drag starts with an empty history; the Plane branch below
                        // does not reset it.
                        this.i = this.j = -1;
                        UnityEngine.MonoBehaviour.print(this.t.name);
                        // Parents with these names are left in place: their position is reassigned
                        // unchanged and no drag starts.
                        if (this.t.name == "Pause" || this.t.name == "LevelComplete" || this.t.name == "Camera" || this.t.name == "Question" || this.t.name == "Coins" || this.t.name == "Hint" || this.t.name == "ref" || this.t.name == "loading") {
                            this.t.position = new UnityEngine.Vector3(this.t.position.x, this.t.position.y, this.t.position.z);
                        } else {
                            // z = -2 lifts the piece in front while held; ObjEnded sets it to -1
                            // on release.
                            this.t.position = new UnityEngine.Vector3(this.t.position.x, this.t.position.y, -2f);
                            this.ObjBegan(this.t);
                        }
                    }
                    // A hit on Plane drags Plane's parent. When that parent is named "GameObject",
                    // ObjMove clamps it by zoom instead of recording history.
                    if (this.g.name == "Plane") {
                        this.t = this.g.transform.parent;
                        this.ObjBegan(this.t);
                    }
                }
            }
            if (this.g != null && touch.phase == UnityEngine.TouchPhase.Moved) {
                // Moved and Stationary both keep the piece under the finger. g and t come from the
                // Began hit, so a touch whose Began frame missed every collider (g null) is
                // skipped.
                if (this.g.name != "Plane" && this.g.name != "L" && this.g.name != "B" && this.g.name != "U" && this.g.name != "R" && this.g.name != "levels" && this.g.name != "next" && this.g.name != "replay" && this.g.name != "play") {
                    if (this.t.name == "Pause" || this.t.name == "LevelComplete" || this.t.name == "Camera" || this.t.name == "Question" || this.t.name == "Coins" || this.t.name == "Hint" || this.t.name == "ref" || this.t.name == "loading") {
                        this.t.position = new UnityEngine.Vector3(this.t.position.x, this.t.position.y, this.t.position.z);
                    } else {
                        this.t.position = new UnityEngine.Vector3(this.t.position.x, this.t.position.y, -2f);
                        this.ObjMove(this.t);
                    }
                }
                if (this.g.name == "Plane") {
                    this.ObjMove(this.t);
                }
            }
            if (this.g != null && touch.phase == UnityEngine.TouchPhase.Stationary) {
                if (this.g.name != "Plane" && this.g.name != "L" && this.g.name != "B" && this.g.name != "U" && this.g.name != "R" && this.g.name != "levels" && this.g.name != "next" && this.g.name != "replay" && this.g.name != "play") {
                    if (this.t.name == "Pause" || this.t.name == "LevelComplete" || this.t.name == "Camera" || this.t.name == "Question" || this.t.name == "Coins" || this.t.name == "Hint" || this.t.name == "ref" || this.t.name == "loading") {
                        this.t.position = new UnityEngine.Vector3(this.t.position.x, this.t.position.y, this.t.position.z);
                    } else {
                        this.t.position = new UnityEngine.Vector3(this.t.position.x, this.t.position.y, -2f);
                        this.ObjMove(this.t);
                    }
                }
                if (this.g.name == "Plane") {
                    this.ObjMove(this.t);
                }
            }
            // Release either snaps the piece or steps it back (ObjEnded), then arms the delayed
            // Join.
            if (this.g != null && touch.phase == UnityEngine.TouchPhase.Ended) {
                if (this.g.name != "Plane" && this.g.name != "L" && this.g.name != "B" && this.g.name != "U" && this.g.name != "R" && this.g.name != "levels" && this.g.name != "next" && this.g.name != "replay" && this.g.name != "play") {
                    if (this.t.name == "Pause" || this.t.name == "LevelComplete" || this.t.name == "Camera" || this.t.name == "Question" || this.t.name == "Coins" || this.t.name == "Hint" || this.t.name == "ref" || this.t.name == "loading") {
                        this.t.position = new UnityEngine.Vector3(this.t.position.x, this.t.position.y, this.t.position.z);
                    } else {
                        this.t.position = new UnityEngine.Vector3(this.t.position.x, this.t.position.y, -2f);
                        this.ObjEnded(this.t);
                    }
                }
                if (this.g.name == "Plane") {
                    this.ObjEnded(this.t);
                }
                // Set for any release that began on a collider, including the excluded names, so
                // Join also runs after taps on those objects.
                this.w = true;
            }
        }
    }

    /// <summary>
    /// Called once per drag at Began. Example: piece at (2, 3) with the finger mapping to (2.5,
    /// 3.2) gives offset (-0.5, -0.2); moving the finger to (4.5, 3.2) later puts the piece at (4,
    /// 3).
    /// </summary>
    private void ObjBegan(UnityEngine.Transform t1) {
        this.scanPos = t1.position;
        // The screen-space z is the piece's depth, reused so that the finger converts back to
        // world space at the piece's own depth.
        this.screenPoint = UnityEngine.Camera.main.WorldToScreenPoint(this.scanPos);
        this.offset = this.scanPos - UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(UnityEngine.Input.GetTouch(0).position.x, UnityEngine.Input.GetTouch(0).position.y, this.screenPoint.z));
        this.TempPos = t1.position;
    }

    /// <summary>
    /// Each Moved or Stationary frame turns the finger position back into world space at the stored
    /// depth and adds the Began offset.
    /// </summary>
    private void ObjMove(UnityEngine.Transform t1) {
        UnityEngine.Vector3 touchPoint = new UnityEngine.Vector3(UnityEngine.Input.GetTouch(0).position.x, UnityEngine.Input.GetTouch(0).position.y, this.screenPoint.z);
        UnityEngine.Vector3 target = UnityEngine.Camera.main.ScreenToWorldPoint(touchPoint) + this.offset;
        // The board may pan only within a box that widens as the camera zooms in (smaller
        // orthographicSize). Example: size 10.5 falls in [10, 11), so x is clamped to [-4, 4] and
        // y to [-5, 5]. At sizes above 14.4 up to 15 it is pinned to (0, 0). Outside 8 to 15 no
        // band matches, and the board does not move.
        if (t1.name == "GameObject") {
            if (base.camera.orthographicSize > 14.4 && base.camera.orthographicSize <= 15f) {
                if (target.x > 0f) {
                    target.x = 0f;
                }
                if (target.x < -0f) {
                    target.x = -0f;
                }
                if (target.y > 0f) {
                    target.y = 0f;
                }
                if (target.y < -0f) {
                    target.y = -0f;
                }
                t1.position = target;
            }
            // 14.4 exactly belongs to this band only, because the band above requires strictly
            // more than 14.4.
            if (base.camera.orthographicSize >= 14f && base.camera.orthographicSize <= 14.4) {
                if (target.x > 1f) {
                    target.x = 1f;
                }
                if (target.x < -1f) {
                    target.x = -1f;
                }
                if (target.y > 1f) {
                    target.y = 1f;
                }
                if (target.y < -1f) {
                    target.y = -1f;
                }
                t1.position = target;
            }
            if (base.camera.orthographicSize >= 13f && base.camera.orthographicSize < 14f) {
                if (target.x > 2f) {
                    target.x = 2f;
                }
                if (target.x < -2f) {
                    target.x = -2f;
                }
                if (target.y > 2f) {
                    target.y = 2f;
                }
                if (target.y < -2f) {
                    target.y = -2f;
                }
                t1.position = target;
            }
            if (base.camera.orthographicSize >= 12f && base.camera.orthographicSize < 13f) {
                if (target.x > 3f) {
                    target.x = 3f;
                }
                if (target.x < -3f) {
                    target.x = -3f;
                }
                if (target.y > 3f) {
                    target.y = 3f;
                }
                if (target.y < -3f) {
                    target.y = -3f;
                }
                t1.position = target;
            }
            if (base.camera.orthographicSize >= 11f && base.camera.orthographicSize < 12f) {
                if (target.x > 3f) {
                    target.x = 3f;
                }
                if (target.x < -3f) {
                    target.x = -3f;
                }
                if (target.y > 4f) {
                    target.y = 4f;
                }
                if (target.y < -4f) {
                    target.y = -4f;
                }
                t1.position = target;
            }
            if (base.camera.orthographicSize >= 10f && base.camera.orthographicSize < 11f) {
                if (target.x > 4f) {
                    target.x = 4f;
                }
                if (target.x < -4f) {
                    target.x = -4f;
                }
                if (target.y > 5f) {
                    target.y = 5f;
                }
                if (target.y < -5f) {
                    target.y = -5f;
                }
                t1.position = target;
            }
            if (base.camera.orthographicSize >= 9f && base.camera.orthographicSize < 10f) {
                if (target.x > 4f) {
                    target.x = 4f;
                }
                if (target.x < -4f) {
                    target.x = -4f;
                }
                if (target.y > 6f) {
                    target.y = 6f;
                }
                if (target.y < -6f) {
                    target.y = -6f;
                }
                t1.position = target;
            }
            if (base.camera.orthographicSize >= 8f && base.camera.orthographicSize < 9f) {
                if (target.x > 5f) {
                    target.x = 5f;
                }
                if (target.x < -5f) {
                    target.x = -5f;
                }
                if (target.y > 7f) {
                    target.y = 7f;
                }
                if (target.y < -7f) {
                    target.y = -7f;
                }
                t1.position = target;
            }
        } else {
            // Pieces follow the finger without clamping.
            t1.position = target;
            // While NewRay.flag is set, the history is frozen, so ObjEnded can step back to
            // positions reached before it was raised.
            if (!NewRay.flag) {
                if (this.i == -1) {
                    this.i++;
                    this.TempPos = t1.position;
                    this.pos[this.i] = this.TempPos;
                } else if (t1.position != this.TempPos) {
                    this.i++;
                    this.TempPos = t1.position;
                    this.pos[this.i] = this.TempPos;
                }
                this.j = this.i;
            }
            // Alignment flags are refreshed on every drag frame, not only at release.
            this.JoiningFlag();
        }
    }

    /// <summary>
    /// In every call from Update, t1 and this.t are the same transform. Mathf.Round sends halves to
    /// the even integer, so 2.5 becomes 2 and 3.5 becomes 4.
    /// </summary>
    private void ObjEnded(UnityEngine.Transform t1) {
        float roundedX = UnityEngine.Mathf.Round(t1.position.x);
        float roundedY = UnityEngine.Mathf.Round(t1.position.y);
        // The board snaps to whole units and keeps its depth.
        if (t1.name == "GameObject") {
            t1.position = new UnityEngine.Vector3(roundedX, roundedY, t1.position.z);
        }
        if (t1.name != "GameObject") {
            // With NewRay.flag set, a piece goes back to its last recorded position, rounded; with
            // no history (j == -1) it goes to TempPos. Without the flag it snaps in place at z =
            // -2. The block below then overrides this position.
            if (NewRay.flag) {
                if (this.j == -1) {
                    t1.position = this.TempPos;
                } else {
                    t1.position = new UnityEngine.Vector3(UnityEngine.Mathf.Round(this.pos[this.j].x), UnityEngine.Mathf.Round(this.pos[this.j].y), -2f);
                }
            } else {
                t1.position = new UnityEngine.Vector3(roundedX, roundedY, -2f);
            }
            // With the flag set and history present, j is decremented up to twice, so the piece
            // lands two recorded positions back, or at scanPos once j reaches -1. Example: with
            // pos[0..3] recorded and j = 3, it ends at rounded pos[1]; with j = 1 it passes
            // through pos[0] and ends at scanPos. The final z is -1.
            if (NewRay.flag) {
                if (this.j == -1) {
                    t1.position = new UnityEngine.Vector3(this.TempPos.x, this.TempPos.y, -1f);
                    // doray is cleared on every non-board release, on each of the three paths.
                    NewRay.doray = false;
                } else {
                    this.j--;
                    t1.position = this.j == -1 ? new UnityEngine.Vector3(this.scanPos.x, this.scanPos.y, -1f) : new UnityEngine.Vector3(UnityEngine.Mathf.Round(this.pos[this.j].x), UnityEngine.Mathf.Round(this.pos[this.j].y), -1f);
                    if (NewRay.flag) {
                        if (this.j == -1) {
                            t1.position = new UnityEngine.Vector3(this.scanPos.x, this.scanPos.y, -1f);
                        } else {
                            this.j--;
                            t1.position = this.j == -1 ? new UnityEngine.Vector3(this.scanPos.x, this.scanPos.y, -1f) : new UnityEngine.Vector3(UnityEngine.Mathf.Round(this.pos[this.j].x), UnityEngine.Mathf.Round(this.pos[this.j].y), -1f);
                        }
                    }
                    NewRay.doray = false;
                }
            } else {
                // Keeps the snapped x and y from the block above and drops the piece to z = -1.
                t1.position = new UnityEngine.Vector3(t1.position.x, this.t.position.y, -1f);
                NewRay.doray = false;
            }
        }
    }

    /// <summary>
    /// newParent stays the board transform unless a group joins in this call; the completion block
    /// uses it. JoiningFlag runs before any group is tested, so the flags reflect the snapped
    /// positions.
    /// </summary>
    private void Join() {
        UnityEngine.Transform newParent = this.plane;
        this.JoiningFlag();
        this.JoiningFlag();
        // GetComponentsInChildren returns the root too, so it is skipped by name; any descendant
        // sharing the root's name is skipped as well. The array is taken before the loop, so
        // detaching and reparenting inside the loop does not change what is visited.
        // DetachChildren first makes each descendant move on its own, flattening the hierarchy
        // under newParent.
        if (MyTouch178.sca && this.Fs1R && this.FaR) {
            this.count++;
            if (this.count < this.w1) {
                base.audio.clip = this.connect;
                base.audio.Play();
            }
            newParent = ForJoin178.Ms1R.parent;
            UnityEngine.Transform[] children = ForJoin178.Hs1R.transform.GetComponentsInChildren<UnityEngine.Transform>();
            UnityEngine.Transform[] childArray = children;
            for (int i = 0; i < childArray.Length; i++) {
                UnityEngine.Transform child = childArray[i];
                if (child.name != ForJoin178.Hs1R.transform.name) {
                    child.DetachChildren();
                    child.parent = newParent;
                    // Only descendants with this group's tag get their renderer turned on; sca's
                    // first piece uses "RunR", rul uses "RunD", and the others use "Run".
                    if (child.tag == "RunR") {
                        child.renderer.enabled = true;
                    }
                }
            }
            children = ForJoin178.HaR.transform.GetComponentsInChildren<UnityEngine.Transform>();
            childArray = children;
            for (int i = 0; i < childArray.Length; i++) {
                UnityEngine.Transform child = childArray[i];
                if (child.name != ForJoin178.HaR.transform.name) {
                    child.DetachChildren();
                    child.parent = newParent;
                    if (child.tag == "Run") {
                        child.renderer.enabled = true;
                    }
                }
            }
            // Clearing the flag stops this group from joining again and stops JoiningFlag from
            // updating its piece flags.
            MyTouch178.sca = false;
        }
        // Same merge for bea, which needs all three of its pieces aligned; the merged pieces go
        // under Me1R's parent.
        if (MyTouch178.bea && this.Fe1R && this.Fb2R && this.Fn2R) {
            this.count++;
            if (this.count < this.w1) {
                base.audio.clip = this.connect;
                base.audio.Play();
            }
            newParent = ForJoin178.Me1R.parent;
            UnityEngine.Transform[] children = ForJoin178.He1R.transform.GetComponentsInChildren<UnityEngine.Transform>();
            UnityEngine.Transform[] childArray = children;
            for (int i = 0; i < childArray.Length; i++) {
                UnityEngine.Transform child = childArray[i];
                if (child.name != ForJoin178.He1R.transform.name) {
                    child.DetachChildren();
                    child.parent = newParent;
                    if (child.tag == "Run") {
                        child.renderer.enabled = true;
                    }
                }
            }
            children = ForJoin178.Hb2R.transform.GetComponentsInChildren<UnityEngine.Transform>();
            childArray = children;
            for (int i = 0; i < childArray.Length; i++) {
                UnityEngine.Transform child = childArray[i];
                if (child.name != ForJoin178.Hb2R.transform.name) {
                    child.DetachChildren();
                    child.parent = newParent;
                    if (child.tag == "Run") {
                        child.renderer.enabled = true;
                    }
                }
            }
            children = ForJoin178.Hn2R.transform.GetComponentsInChildren<UnityEngine.Transform>();
            childArray = children;
            for (int i = 0; i < childArray.Length; i++) {
                UnityEngine.Transform child = childArray[i];
                if (child.name != ForJoin178.Hn2R.transform.name) {
                    child.DetachChildren();
                    child.parent = newParent;
                    if (child.tag == "Run") {
                        child.renderer.enabled = true;
                    }
                }
            }
            MyTouch178.bea = false;
        }
        // Same merge for spr, which needs four pieces; the merged pieces go under MrD's parent.
        if (MyTouch178.spr && this.FrD && this.FgD && this.FaD && this.Fa1D) {
            this.count++;
            if (this.count < this.w1) {
                base.audio.clip = this.connect;
                base.audio.Play();
            }
            newParent = ForJoin178.MrD.parent;
            UnityEngine.Transform[] children = ForJoin178.HrD.transform.GetComponentsInChildren<UnityEngine.Transform>();
            UnityEngine.Transform[] childArray = children;
            for (int i = 0; i < childArray.Length; i++) {
                UnityEngine.Transform child = childArray[i];
                if (child.name != ForJoin178.HrD.transform.name) {
                    child.DetachChildren();
                    child.parent = newParent;
                    if (child.tag == "Run") {
                        child.renderer.enabled = true;
                    }
                }
            }
            children = ForJoin178.HgD.transform.GetComponentsInChildren<UnityEngine.Transform>();
            childArray = children;
            for (int i = 0; i < childArray.Length; i++) {
                UnityEngine.Transform child = childArray[i];
                if (child.name != ForJoin178.HgD.transform.name) {
                    child.DetachChildren();
                    child.parent = newParent;
                    if (child.tag == "Run") {
                        child.renderer.enabled = true;
                    }
                }
            }
            children = ForJoin178.HaD.transform.GetComponentsInChildren<UnityEngine.Transform>();
            childArray = children;
            for (int i = 0; i < childArray.Length; i++) {
                UnityEngine.Transform child = childArray[i];
                if (child.name != ForJoin178.HaD.transform.name) {
                    child.DetachChildren();
                    child.parent = newParent;
                    if (child.tag == "Run") {
                        child.renderer.enabled = true;
                    }
                }
            }
            children = ForJoin178.Ha1D.transform.GetComponentsInChildren<UnityEngine.Transform>();
            childArray = children;
            for (int i = 0; i < childArray.Length; i++) {
                UnityEngine.Transform child = childArray[i];
                if (child.name != ForJoin178.Ha1D.transform.name) {
                    child.DetachChildren();
                    child.parent = newParent;
                    if (child.tag == "Run") {
                        child.renderer.enabled = true;
                    }
                }
            }
            MyTouch178.spr = false;
        }
        // mas and rul each need a single aligned piece.
        if (MyTouch178.mas && this.Fa4D) {
            this.count++;
            if (this.count < this.w1) {
                base.audio.clip = this.connect;
                base.audio.Play();
            }
            newParent = ForJoin178.Ma4D.parent;
            UnityEngine.Transform[] children = ForJoin178.Ha4D.transform.GetComponentsInChildren<UnityEngine.Transform>();
            UnityEngine.Transform[] childArray = children;
            for (int i = 0; i < childArray.Length; i++) {
                UnityEngine.Transform child = childArray[i];
                if (child.name != ForJoin178.Ha4D.transform.name) {
                    child.DetachChildren();
                    child.parent = newParent;
                    if (child.tag == "Run") {
                        child.renderer.enabled = true;
                    }
                }
            }
            MyTouch178.mas = false;
        }
        if (MyTouch178.rul && this.Fl3D) {
            this.count++;
            if (this.count < this.w1) {
                base.audio.clip = this.connect;
                base.audio.Play();
            }
            newParent = ForJoin178.Ml3D.parent;
            UnityEngine.Transform[] children = ForJoin178.Hl3D.transform.GetComponentsInChildren<UnityEngine.Transform>();
            UnityEngine.Transform[] childArray = children;
            for (int i = 0; i < childArray.Length; i++) {
                UnityEngine.Transform child = childArray[i];
                if (child.name != ForJoin178.Hl3D.transform.name) {
                    child.DetachChildren();
                    child.parent = newParent;
                    if (child.tag == "RunD") {
                        child.renderer.enabled = true;
                    }
                }
            }
            MyTouch178.rul = false;
        }
        // Runs once, in the Join call that clears the last group. If several groups join in that
        // call, newParent is the parent chosen by the last of them.
        if (!MyTouch178.sca && !MyTouch178.bea && !MyTouch178.spr && !MyTouch178.mas && !MyTouch178.rul && this.music) {
            // Turns off pinch zoom, the back, coin, hint and other buttons and their colliders,
            // and BackClick, so no further input reaches the puzzle.
            this.pinch = base.GetComponent<PinchZoom>();
            this.pinch.enabled = false;
            this.music = false;
            this.back.renderer.enabled = false;
            this.back.collider.enabled = false;
            this.hcoin.renderer.enabled = false;
            this.rajmudra.renderer.enabled = false;
            this.rajmudra.collider.enabled = false;
            this.bulb.renderer.enabled = false;
            this.bulb.collider.enabled = false;
            base.gameObject.GetComponent<BackClick>().enabled = false;
            base.audio.clip = this.success;
            base.audio.Play();
            this.p.enabled = true;
            this.p.renderer.enabled = true;
            this.p1.enabled = true;
            this.p1.renderer.enabled = true;
            this.p2.enabled = true;
            this.p2.renderer.enabled = true;
            this.p3.enabled = true;
            this.p3.renderer.enabled = true;
            // newParent itself is in this array and is moved under mid too, unless its name equals
            // mid's name.
            UnityEngine.Transform[] children = newParent.transform.GetComponentsInChildren<UnityEngine.Transform>();
            UnityEngine.Transform[] childArray = children;
            for (int i = 0; i < childArray.Length; i++) {
                UnityEngine.Transform child = childArray[i];
                if (child.name != this.mid.name) {
                    child.DetachChildren();
                    child.parent = this.mid;
                }
            }
            // Centres the finished word, resets zoom to 12 (the [12, 13) pan band) and re-centres
            // the board.
            this.mid.position = new UnityEngine.Vector3(0f, 0f, this.mid.position.z);
            base.camera.orthographicSize = 12f;
            this.plane.position = new UnityEngine.Vector3(0f, 0f, this.plane.position.z);
            this.light.SetBool("on", true);
            // Setting over starts the 180-frame countdown in Update.
            MyTouch178.over = true;
            MyTouch178.levelno = UnityEngine.Application.loadedLevel + 1;
            // Same first-completion test as the coin award in Update; dowork is raised only when
            // this level has not been passed before.
            if (UnityEngine.PlayerPrefs.GetInt("LevelCount") <= UnityEngine.Application.loadedLevel) {
                soldavik_demo.dowork = true;
            }
            FlurryManager.logEvent("Level " + this.lno);
            // The totals are read here because Unity's PlayerPrefs must be used on the main
            // thread, while the ContinueWith callback runs on a thread-pool thread. The callback
            // updates the current user's row in UserDataTable. If the query failed, reading
            // task.Result throws inside the callback and nothing is saved.
            Parse.ParseQuery<Parse.ParseObject> query = Parse.ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", Parse.ParseUser.CurrentUser.Username);
            int totalCoins = UnityEngine.PlayerPrefs.GetInt("coins");
            int totalHints = UnityEngine.PlayerPrefs.GetInt("total_hint_used_count");
            query.FirstAsync().ContinueWith(delegate(System.Threading.Tasks.Task<Parse.ParseObject> task) {
                Parse.ParseObject result = task.Result;
                result["total_coin_count"] = totalCoins;
                result["total_hint_used_count"] = totalHints;
                result.SaveAsync();
            });
        }
    }

    /// <summary>
    /// For each group still unjoined, a piece's flag is true only when its ForJoin178 distance is
    /// below 0.6, the hit collider has the expected name, and a coordinate matches the target
    /// transform exactly. spr, mas and rul compare x; sca and bea compare y. The comparison is
    /// exact float equality, which rounded positions from ObjEnded can satisfy. Example: DrD = 0.4,
    /// collider "i", and x equal to 3 on both gives FrD true; x of 3 against 4 gives false.
    /// </summary>
    private void JoiningFlag() {
        if (MyTouch178.spr) {
            if (ForJoin178.DrD < 0.6 && ForJoin178.HrD.collider.name == "i") {
                if (ForJoin178.HrD.collider.transform.position.x == ForJoin178.MrD.position.x) {
                    this.FrD = true;
                } else {
                    this.FrD = false;
                }
            } else {
                this.FrD = false;
            }
            if (ForJoin178.DgD < 0.6 && ForJoin178.HgD.collider.name == "b") {
                if (ForJoin178.HgD.collider.transform.position.x == ForJoin178.MgD.position.x) {
                    this.FgD = true;
                } else {
                    this.FgD = false;
                }
            } else {
                this.FgD = false;
            }
            if (ForJoin178.DaD < 0.6 && ForJoin178.HaD.collider.name == "l1") {
                if (ForJoin178.HaD.collider.transform.position.x == ForJoin178.MaD.position.x) {
                    this.FaD = true;
                } else {
                    this.FaD = false;
                }
            } else {
                this.FaD = false;
            }
            if (ForJoin178.Da1D < 0.6 && ForJoin178.Ha1D.collider.name == "n1") {
                if (ForJoin178.Ha1D.collider.transform.position.x == ForJoin178.Ma1D.position.x) {
                    this.Fa1D = true;
                } else {
                    this.Fa1D = false;
                }
            } else {
                this.Fa1D = false;
            }
        }
        // Flags of groups already joined are not touched and keep their last values.
        if (MyTouch178.mas) {
            if (ForJoin178.Da4D < 0.6 && ForJoin178.Ha4D.collider.name == "s2") {
                if (ForJoin178.Ha4D.collider.transform.position.x == ForJoin178.Ma4D.position.x) {
                    this.Fa4D = true;
                } else {
                    this.Fa4D = false;
                }
            } else {
                this.Fa4D = false;
            }
        }
        if (MyTouch178.rul) {
            if (ForJoin178.Dl3D < 0.6 && ForJoin178.Hl3D.collider.name == "e2") {
                if (ForJoin178.Hl3D.collider.transform.position.x == ForJoin178.Ml3D.position.x) {
                    this.Fl3D = true;
                } else {
                    this.Fl3D = false;
                }
            } else {
                this.Fl3D = false;
            }
        }
        // The sca and bea pieces are tested on y rather than x.
        if (MyTouch178.sca) {
            if (ForJoin178.Ds1R < 0.6 && ForJoin178.Hs1R.collider.name == "c") {
                if (ForJoin178.Hs1R.collider.transform.position.y == ForJoin178.Ms1R.position.y) {
                    this.Fs1R = true;
                } else {
                    this.Fs1R = false;
                }
            } else {
                this.Fs1R = false;
            }
            if (ForJoin178.DaR < 0.6 && ForJoin178.HaR.collider.name == "l") {
                if (ForJoin178.HaR.collider.transform.position.y == ForJoin178.MaR.position.y) {
                    this.FaR = true;
                } else {
                    this.FaR = false;
                }
            } else {
                this.FaR = false;
            }
        }
        if (MyTouch178.bea) {
            if (ForJoin178.De1R < 0.6 && ForJoin178.He1R.collider.name == "a2") {
                if (ForJoin178.He1R.collider.transform.position.y == ForJoin178.Me1R.position.y) {
                    this.Fe1R = true;
                } else {
                    this.Fe1R = false;
                }
            } else {
                this.Fe1R = false;
            }
            if (ForJoin178.Db2R < 0.6 && ForJoin178.Hb2R.collider.name == "a3") {
                if (ForJoin178.Hb2R.collider.transform.position.y == ForJoin178.Mb2R.position.y) {
                    this.Fb2R = true;
                } else {
                    this.Fb2R = false;
                }
            } else {
                this.Fb2R = false;
            }
            if (ForJoin178.Dn2R < 0.6 && ForJoin178.Hn2R.collider.name == "c2") {
                if (ForJoin178.Hn2R.collider.transform.position.y == ForJoin178.Mn2R.position.y) {
                    this.Fn2R = true;
                } else {
                    this.Fn2R = false;
                }
            } else {
                this.Fn2R = false;
            }
        }
    }
}
