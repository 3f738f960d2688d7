/*
 * The on-screen controls (Canvas/ovladanie, with pose_btn/obr/vypln and pose_btn/particles_pose,
 * which the rides light up). joystick01_vec gives the move input: the arrows (the Horizontal and
 * Vertical axes); while the tilt controls are on (bike, cart), the held tilt buttons tilt forward
 * (right, +y) or back (left, -y). jump_down (Up arrow) and pose_down (Space) are set while the key
 * is down and cleared when it goes up; the callers also clear them once used.
 */
using UnityEngine;

public class _ovladanie : MonoBehaviour
{
    public static bool pose_btn_vyfarbeny; //pose button svieti: je co nasadnut/vysadnut
    public static bool tilt_left_down;
    public static bool tilt_right_down;

    public bool jump_down;
    public bool pose_down;
    private bool ovladanie_tilt;

    void Awake()
    {
        pose_btn_vyfarbeny = false;
        tilt_left_down = false;
        tilt_right_down = false;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.UpArrow)) { jump_down = true; }
        if (Input.GetKeyUp(KeyCode.UpArrow)) { jump_down = false; }
        if (Input.GetKeyDown(KeyCode.Space)) { pose_down = true; }
        if (Input.GetKeyUp(KeyCode.Space)) { pose_down = false; }
    }

    public Vector2 joystick01_vec()
    {
        Vector2 v = new Vector2(Input.GetAxisRaw("Horizontal"), Input.GetAxisRaw("Vertical"));
        if (ovladanie_tilt)
        {
            if (tilt_right_down) { v.y = 1; }
            if (tilt_left_down) { v.y = -1; }
        }
        return v;
    }

    public void zapni_ovladanie_tilt(bool zapni)
    {
        ovladanie_tilt = zapni;
    }
}
