/*
 * Switches the system cursor to cursorTexture on OnMouseEnter and back on OnMouseExit; ruka
 * records which one is showing.
 */
using UnityEngine;






public class set_cursor : MonoBehaviour
{

    public Texture2D cursorTexture;
    public CursorMode cursorMode = CursorMode.Auto;
    public Vector2 hotSpot = Vector2.zero;
    public bool ruka = false; //od OnMouseEnter do OnMouseExit

    public void OnMouseEnter()
    {
        Cursor.SetCursor(cursorTexture, hotSpot, cursorMode);
        ruka = true;
    }

    public void OnMouseExit()
    {
        // A null texture restores the default system cursor.
        Cursor.SetCursor(null, Vector2.zero, cursorMode);
        ruka = false;
    }
}
