/*
 * Level manager on the main camera. Counts cas_hry in whole seconds from the level start until the
 * well-done or failed panel comes in. zavolaj_well_done (from ciel_skript) brings in
 * hlavicka/Canvas/well_done and writes the progress that _menu reads: the next level opens when the
 * finished one was the reached one, and the level's entry of pole_hviezdy gains the star for
 * finishing (1st char) and for finishing within the well-done object's time limit (2nd char).
 * A whole-stage run (the 7th level, _menu.whole_stage_level 1..6) loads the scene again at the next
 * sub-level instead; after the 6th the stage's progress is written without stars, since the menu
 * shows gems on the 7th button (nothing collects gems, so pole_gems is left as it is).
 * failed_prid brings in hlavicka/Canvas/failed. ukaz_napovedu shows a hint in Canvas/napoveda_txt
 * for 2 s. Both panels' menu buttons call menu_btn_click.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class _game : MonoBehaviour
{
	public static int cas_hry = 0;
	public static bool well_done_vybehlo = false;
	public static bool failed_vybehlo = false;

	// The part of a second not yet added to cas_hry, so a reset of cas_hry from outside just works.
	float zlomok;
	TextMeshProUGUI napoveda;

	void Awake()
	{
		well_done_vybehlo = false;
		failed_vybehlo = false;
	}

	void Update()
	{
		if (well_done_vybehlo || failed_vybehlo) return;

		zlomok += Time.deltaTime;
		while (zlomok >= 1)
		{
			zlomok -= 1;
			cas_hry++;
		}
	}

	/// <summary>
	/// Lives back to the full count of the reached level, with no restore time pending.
	/// </summary>
	public static void dopln_zivoty()
	{
		_menu.zivoty = _menu.zivoty_max[_menu.levelka - 1];
		_menu.restore_epoch_time = 0;
	}

	public void zavolaj_well_done()
	{
		if (well_done_vybehlo || failed_vybehlo) return;
		well_done_vybehlo = true;

		if (_menu.is_whole_stage() && _menu.whole_stage_level < 6)
		{
			_menu.whole_stage_level++;
			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
			return;
		}

		well_done_skript wds = panel_prid("well_done").GetComponent<well_done_skript>();

		int lev = _menu.hrana_levelka;

		// The grid opens on the page of a newly opened level that starts a page of 7, else on the
		// page last shown.
		_menu.prave_odomknuta_nova_strana = lev == _menu.levelka && lev % 7 == 0;
		if (lev == _menu.levelka)
		{
			_menu.levelka = lev + 1;
		}

		if (_menu.is_whole_stage()) { _menu.uloz_hru(); return; }

		char[] h = _menu.pole_hviezdy[lev - 1].ToCharArray();
		h[0] = '1';
		if (cas_hry <= wds.cas_limit()) { h[1] = '1'; }
		_menu.pole_hviezdy[lev - 1] = new string(h);

		_menu.uloz_hru();
	}

	public void failed_prid()
	{
		failed_vybehlo = true;
		panel_prid("failed");
	}

	/// <summary>
	/// Activates the panel under hlavicka/Canvas (Transform.Find also finds it inactive) and
	/// slides it to Y 0.
	/// </summary>
	GameObject panel_prid(string meno)
	{
		Transform panel = GameObject.Find("hlavicka/Canvas").transform.Find(meno);
		panel.gameObject.SetActive(true);
		LeanTween.moveY((RectTransform)panel, 0f, 0.5f).setEase(LeanTweenType.easeOutQuad);
		return panel.gameObject;
	}

	public void ukaz_napovedu(string text)
	{
		if (napoveda == null)
		{
			napoveda = GameObject.Find("Canvas/napoveda_txt").GetComponent<TextMeshProUGUI>();
		}
		LeanTween.cancel(napoveda.gameObject);
		napoveda.text = text;
		napoveda.alpha = 1;
		LeanTween.value(napoveda.gameObject, 1f, 0f, 0.5f).setDelay(2f).setOnUpdate((float a) => { napoveda.alpha = a; });
	}

	/// <summary>
	/// The menu button of the well-done and failed panels: back to the menu with the grid shown.
	/// </summary>
	public void menu_btn_click()
	{
		_menu.ukaz_hned_levelky = true;
		SceneManager.LoadScene("_menu");
	}
}
