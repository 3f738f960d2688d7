/*
 * Plays hover and click sounds for a UI element through EventTrigger callbacks, and switches the
 * cursor through the camera's set_cursor on enter and exit. Both sounds are on unless an attached
 * moj_btn_vlastnosti turns them off at Start.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class moj_btn_skript : EventTrigger {
    PlaySound ps;
    set_cursor sc;
    bool zvuk_over = true;
    bool zvuk_click = true;

    private void Start()
    {
        // The object "Canvas/gramec" with a PlaySound is required. If GameObject.Find finds
        // nothing, this line throws.
        ps = GameObject.Find("Canvas/gramec").GetComponent<PlaySound>();
        sc = Camera.main.GetComponent<set_cursor>();

        if (GetComponent<moj_btn_vlastnosti>() != null)
        {
            zvuk_over = GetComponent<moj_btn_vlastnosti>().zvuk_over;
            zvuk_click = GetComponent<moj_btn_vlastnosti>().zvuk_click;
        }
    }

    public override void OnPointerEnter(PointerEventData data)
    {
        if (zvuk_over) { ps.zahraj_shot("button_over"); }
        // The cursor switch runs even when the hover sound is off.
        sc.OnMouseEnter();
    }

    public override void OnPointerExit(PointerEventData data)
    {
        sc.OnMouseExit();
    }

    public override void OnPointerClick(PointerEventData data)
    {
        if(zvuk_click) { ps.zahraj_shot("button_click"); }
    }

}
