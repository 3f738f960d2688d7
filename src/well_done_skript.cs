/*
 * On hlavicka/Canvas/well_done. Holds the time limit of each sub-level (set in the scene) and writes
 * the level's tasks into Canvas/info_menu: ulohy1_txt (finish) and ulohy2_txt ("finish in NN
 * seconds", the two digits before "seconds" that stopky_skript reads back as its limit).
 * novy_hero_odomknuty shows the hint arrow on the menu's hero button; heroes are unlocked only by
 * purchase (Purchaser), so nothing in a level sets it.
 */
using UnityEngine;
using TMPro;

public class well_done_skript : MonoBehaviour
{
	public static bool novy_hero_odomknuty = false;

	[Tooltip("seconds for the time star, one per sub-level 1..6")]
	public int[] limity = { 45, 45, 45, 45, 45, 45 };

	/// <summary>
	/// The limit of the sub-level that vytvor_panka_skript spawned the hero in.
	/// </summary>
	public int cas_limit()
	{
		return limity[vytvor_panka_skript.aktualna_podlevelka - 1];
	}

	public void iba_vypis_info_menu()
	{
		Transform info = GameObject.Find("Canvas/info_menu").transform;
		info.Find("ulohy1_txt").GetComponent<TextMeshProUGUI>().text = "finish the level";
		// Always two digits, since only two characters are read back.
		info.Find("ulohy2_txt").GetComponent<TextMeshProUGUI>().text = "finish in " + cas_limit().ToString("00") + " seconds";
	}
}
