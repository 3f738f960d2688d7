/*
 * Shows _game.cas_hry on the child TextMeshPro. The text pulses each time the value changes and
 * turns the cervena colour the first time the value exceeds max. max starts at 999. Two seconds
 * after Start it is replaced by a number read from the info menu text just before the word
 * "seconds".
 */
using UnityEngine;
using TMPro;

public class stopky_skript : MonoBehaviour
{
	TextMeshPro txt;
	int cas;
	int cas_zaloha;
	Vector2 original;

	well_done_skript wds;

	int max = 999;
	bool color_zmenena = false;
	Color cervena;

	// Start is called before the first frame update
	void Start()
    {
		original = transform.localScale;

		txt = transform.Find("txt").GetComponent<TextMeshPro>();

		// The work in zisti_max runs inside a 2 s delayed call, so wds, which is assigned on the
		// next line, is set by the time it is used.
		zisti_max();

		wds = GameObject.Find("hlavicka/Canvas").transform.Find("well_done").GetComponent<well_done_skript>();


		ColorUtility.TryParseHtmlString("#FF0085FF", out cervena);
	}


    void Update()
    {
		cas_zaloha = cas;
		cas = _game.cas_hry;


		if (cas != cas_zaloha)
		{
			// Jumps straight to 1.2 times the original scale, then tweens back over 1 s.
			LeanTween.scale(this.gameObject, original*1.2f, 0);
			LeanTween.scale(this.gameObject, original, 1);
			txt.text = _game.cas_hry.ToString();

			// color_zmenena lets the colour tween run only once.
			if (cas > max && color_zmenena == false)
			{
				color_zmenena = true;

				LeanTween.color(this.gameObject, cervena, 0);
			}
		}
	}



	void zisti_max ()
	{
		LeanTween.delayedCall(2,()=>{
			wds.iba_vypis_info_menu();
			string ulohy_text = GameObject.Find("Canvas/info_menu/ulohy2_txt").GetComponent<TMPro.TextMeshProUGUI>().text;

			if (ulohy_text.IndexOf("seconds") != -1)
			{
				// Takes two characters starting three before "seconds". For example, "in 45
				// seconds" gives "45". Only a two-character value is read.
				string ulohy_substring = ulohy_text.Substring(ulohy_text.IndexOf("seconds")-3, 2);

				max = System.Int32.Parse(ulohy_substring);
				print("<color=yellow>max: " + max + "</color>");				
			}
		});
	}

}//----------Skript koniec-------
