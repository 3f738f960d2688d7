/*
 * Swipe gestures from mouse drags (on a phone Unity turns touches into the mouse). direction holds
 * the gesture of this frame and is None otherwise: a press and release in place is a Tap, a short
 * sideways drag a MiniLeft or MiniRight (the move controller turns the character around), a
 * longer drag one of the eight directions.
 */
using UnityEngine;

public class SwipeManager : MonoBehaviour
{
    public static Swipes direction;
    public float min_dlzka = 20; //kratsie v pixeloch je tap
    public float mini_dlzka = 150; //kratsie do strany je mini swipe

    private Vector2 zaciatok;

    void Update()
    {
        direction = Swipes.None;

        if (Input.GetMouseButtonDown(0))
        {
            zaciatok = Input.mousePosition;
        }

        if (Input.GetMouseButtonUp(0))
        {
            Vector2 d = (Vector2)Input.mousePosition - zaciatok;
            if (d.magnitude < min_dlzka)
            {
                direction = Swipes.Tap;
            }
            else if (d.magnitude < mini_dlzka && Mathf.Abs(d.x) > Mathf.Abs(d.y))
            {
                direction = d.x < 0 ? Swipes.MiniLeft : Swipes.MiniRight;
            }
            else
            {
                // osem smerov po 45 stupnoch, od dolava proti smeru hodin
                Swipes[] smery = { Swipes.Left, Swipes.BottomLeft, Swipes.Down, Swipes.BottomRight, Swipes.Right,
                    Swipes.TopRight, Swipes.Up, Swipes.TopLeft, Swipes.Left };
                direction = smery[Mathf.RoundToInt(Mathf.Atan2(d.y, d.x) * Mathf.Rad2Deg / 45) + 4];
            }
        }
    }
}
