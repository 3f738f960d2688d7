/*
 * Pages of the menu's level grid, on Canvas/levelky/levs. The level buttons in lev_btns make pages
 * of 7; SetPage slides lev_btns to a page (sirka_strany wide) and keeps it in
 * _menu.naposledy_ukazana_strana. The arrows left_btn and right_btn (children of levs, wired to
 * predosla_strana and dalsia_strana) show only where there is a page to go to.
 */
using UnityEngine;

public class ScrollSnapRect : MonoBehaviour
{
	public float sirka_strany = 1600;
	public float trvanie = 0.3f;

	RectTransform lev_btns;
	GameObject left_btn;
	GameObject right_btn;
	int strana;

	void Awake()
	{
		lev_btns = (RectTransform)transform.Find("lev_btns");
		left_btn = transform.Find("left_btn").gameObject;
		right_btn = transform.Find("right_btn").gameObject;
	}

	int pocet_stran()
	{
		return Mathf.CeilToInt(lev_btns.childCount / 7f);
	}

	/// <summary>
	/// Shows page n (0-based) at once.
	/// </summary>
	public void SetPage(int n)
	{
		chod_na(n, 0);
	}

	void chod_na(int n, float cas)
	{
		strana = Mathf.Clamp(n, 0, pocet_stran() - 1);
		_menu.naposledy_ukazana_strana = strana;
		LeanTween.cancel(lev_btns);
		LeanTween.moveX(lev_btns, -strana * sirka_strany, cas).setEase(LeanTweenType.easeOutQuad);
		nastav_sipky();
	}

	public void nastav_sipky()
	{
		left_btn.SetActive(strana > 0);
		right_btn.SetActive(strana < pocet_stran() - 1);
	}

	public void dalsia_strana()
	{
		chod_na(strana + 1, trvanie);
	}

	public void predosla_strana()
	{
		chod_na(strana - 1, trvanie);
	}
}
