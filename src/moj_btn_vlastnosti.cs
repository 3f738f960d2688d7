/*
 * Per-button switches that moj_btn_skript reads once, at Start.
 */
using UnityEngine;

public class moj_btn_vlastnosti : MonoBehaviour {
    public bool zvuk_over = true;
    public bool zvuk_click = true;

}
