/*
 * Moves the camera up and down through the earth as a singleton. Update turns arrow keys or a
 * one-finger drag into a speed v, lets v decay toward zero, moves the camera, passes the new y to
 * MinerManagement, and clamps y between 20 and the bottom of the current depth. A short history of
 * recent y values sets the fling speed when a touch ends, so the setters that jump the camera
 * refill that history. scrollingDisable freezes Update and every setter except setPoisitionForce.
 */
using UnityEngine;
using ENUM;

//이 스크립트를 카메라에 넣어야한다.
public class Scrolling : MonoBehaviour {
    public const float x_position = 5.496788f;

    private const float max_sensitive = 0.25f;
    private const float min_sensitive = 0.05f;
    private float t = 0.5f;
    /// <summary>
    /// Converts touch movement into speed. adjustSensitive keeps it between 0.05 and 0.25, and the
    /// 0.15 default matches ratio 0.5.
    /// </summary>
    private float sensitive = 0.15f;

    public GameObject clickDisabled_collider;
    private Earth earth;
    private static Scrolling instance;
    private bool able = true;
    Touch touch;
    float prePos;

    /// <summary>
    /// Speed in world units per frame. A positive value moves the camera down because Update
    /// translates by -v.
    /// </summary>
    private float v;
    /// <summary>
    /// before through bbbbbefore hold past y values, newest first, and shift by one each Update.
    /// </summary>
    private float before;
    private float bbefore;
    private float bbbefore;
    private float bbbbefore;
    private float bbbbbefore;
    private float bbbbbbefore;

    void Start() {
        earth = Earth.getInstance();
    }

    public void save()
    {
    }

    void load()
    {
    }
    void Awake() {
        Camera.main.depthTextureMode = DepthTextureMode.Depth;

        // Set in Awake so other scripts can reach it through getInstance from their Start.
        instance = this;
        FileManager.getInstance().addSaveFucns(save);   //저장함수 세이브매니저에 등록
        load();
    }

    public static Scrolling getInstance() {
        return instance;
    }

    public void setPoisition(float y) {
        if (able == false) {
            return;
        }
        // Filling the history with the new y stops a later touch release from flinging back toward
        // the old position.
        transform.position = new Vector3(x_position, y, transform.position.z);
        before = transform.position.y;
        bbefore = before;
        bbbefore = bbefore;
        bbbbefore = bbbefore;
        bbbbbefore = bbbbefore;
        v = 0f;
    }

    /// <summary>
    /// Same as setPoisition, but it also works while scrolling is disabled.
    /// </summary>
    public void setPoisitionForce(float y) {

        transform.position = new Vector3(x_position, y, transform.position.z);
        before = transform.position.y;
        bbefore = before;
        bbbefore = bbefore;
        bbbbefore = bbbefore;
        bbbbbefore = bbbbefore;
        v = 0f;
    }

    /// <summary>
    /// Keeps the current x, while the other setters snap x to x_position.
    /// </summary>
    public void setpositionIgnoreX(float y) {
        if (able == false) {
            return;
        }
        transform.position = new Vector3(transform.position.x, y, transform.position.z);
        before = transform.position.y;
        bbefore = before;
        bbbefore = bbefore;
        bbbbefore = bbbefore;
        bbbbbefore = bbbbefore;
        v = 0f;
    }

    public void setPositionBottom() {
        if (able == false) {
            return;
        }
        v = 0f;

        // Up to depth 550 the camera goes straight to the bottom row. For example, depth 100 gives
        // y = -99 * 3 = -297.
        if (earth.getdepth() <= 550) {
            transform.position = new Vector3(x_position, -(earth.getdepth() - 1) * Unit.DEPTHUNIT, transform.position.z);
        }
        else if (earth.getdepth() > 550 && earth.getdepth() <= 3300) {
            // Deeper earths stop just below -1500 first, and only a call made from below that line
            // reaches the bottom.
            if (transform.position.y > -1500f) {
                transform.position = new Vector3(x_position, -1503f, transform.position.z);
            }
            else {
                transform.position = new Vector3(x_position, -(earth.getdepth() - 1) * Unit.DEPTHUNIT, transform.position.z);
            }
        }
        else {
            // Past depth 3300 there are stops at -1506 and -9000 before the bottom, one per call.
            if (transform.position.y < -8997f) {
                transform.position = new Vector3(x_position, -(earth.getdepth() - 1) * Unit.DEPTHUNIT, transform.position.z);
            }
            else if (transform.position.y < -1500f) {
                transform.position = new Vector3(x_position, -9000f, transform.position.z);
            }
            else if (transform.position.y > -1500f) {
                transform.position = new Vector3(x_position, -1506f, transform.position.z);
            }
        }
    }

    public void setPositionTop() {
        if (able == false) {
            return;
        }
        transform.position = new Vector3(x_position, 5f, transform.position.z);
        before = transform.position.y;
        bbefore = before;
        bbbefore = bbefore;
        bbbbefore = bbbefore;
        bbbbbefore = bbbbefore;
        v = 0f;
    }

    void Update() {

        if (able == false) {
            return;
        }
        // Arrow keys only work off Android, and each held frame adds or removes 0.03 of speed.
        if (Application.platform != RuntimePlatform.Android) {
            if (Input.GetKey(KeyCode.DownArrow)) {
                v += 0.03f;
            }
            if (Input.GetKey(KeyCode.UpArrow)) {
                v -= 0.03f;
            }
        }

        if (Input.touchCount > 0) {
            touch = Input.touches[0];
            // While a finger is down, the speed is replaced by that frame's drag instead of being
            // added to it.
            v = touch.deltaPosition.y * sensitive;
            
            if (touch.phase == TouchPhase.Ended) {
                // On release the speed comes from the distance back to the oldest stored y. For
                // example, from -100 to -110 with sensitive 0.15 gives v = 10 * 0.15 * 1.5 = 2.25,
                // so the camera keeps moving down.
                v = (bbbbbefore - transform.position.y) * sensitive * 1.5f;
            }
        }
        // Speed shrinks by the frame time divided by timeScale, so time scaling does not change
        // the decay. Within ±0.01 it snaps to zero.
        if (v > 0.01) {
            v -= Time.deltaTime / Time.timeScale;
        }
        else if (v < -0.01) {
            v += Time.deltaTime / Time.timeScale;
        }
        else {
            v = 0;
        }
        bbbbbefore = bbbbefore;
        bbbbefore = bbbefore;
        bbbefore = bbefore;
        bbefore = before;
        before = transform.position.y;

        transform.Translate(0f, -v, 0f);
        MinerManagement.getInstance().setMinerGroupPosition(transform.position.y);

        // Depth d lets y go down to -(d - 1) * 3, so depth 10 stops at -27. Hitting either limit
        // also stops the motion.
        if (transform.position.y < -((earth.getdepth() - 1) * Unit.DEPTHUNIT)) {
            v = 0f;
            transform.position = new Vector3(transform.position.x, -((earth.getdepth() - 1) * Unit.DEPTHUNIT), transform.position.z);
        }
        if (transform.position.y > 20f) {
            v = 0f;
            transform.position = new Vector3(transform.position.x, 20f, transform.position.z);
        }
    }

    /// <summary>
    /// Sets sensitive to 0.05 + 0.2 * ratio, so 0.25 gives 0.1. ratio is not clamped.
    /// </summary>
    public void adjustSensitive(float ratio) {
        float range = 0.2f;
        float sensitive_gap = range * ratio;
        sensitive = min_sensitive + sensitive_gap;
    }

    public void scrollingDisable() {
        able = false;
    }
    public void scrollingAble() {
        able = true;
    }
}
