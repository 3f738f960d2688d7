/*
 * On the menu's level buttons. While the pointer is over an active button (aktivovane, cleared by
 * _menu.nastav_levelky for locked levels) the cursor turns to the hand through the camera's
 * set_cursor, as moj_btn_skript does for other buttons.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class zmen_kurzor : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
	public bool aktivovane = true;

	public void OnPointerEnter(PointerEventData data)
	{
		if (aktivovane) { Camera.main.GetComponent<set_cursor>().OnMouseEnter(); }
	}

	public void OnPointerExit(PointerEventData data)
	{
		if (aktivovane) { Camera.main.GetComponent<set_cursor>().OnMouseExit(); }
	}
}
