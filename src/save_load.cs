/*
 * On the editor's editacia. info_load_prid shows an info message in the editor's
 * Canvas/info_load_txt for 2 s, then fades it out.
 */
using UnityEngine;
using TMPro;

public class save_load : MonoBehaviour
{
	TextMeshProUGUI info_txt;

	void Start()
	{
		info_txt = GameObject.Find("Canvas/info_load_txt").GetComponent<TextMeshProUGUI>();
		info_txt.alpha = 0;
	}

	public void info_load_prid(string text)
	{
		LeanTween.cancel(info_txt.gameObject);
		info_txt.text = text;
		info_txt.alpha = 1;
		LeanTween.value(info_txt.gameObject, 1f, 0f, 0.5f).setDelay(2f).setOnUpdate((float a) => { info_txt.alpha = a; });
	}
}
