/*
 * In _scene_medzi, which _menu loads in the background and releases once the cover is opaque.
 * Loads the target that _menu stored in scena_po_medziscene ("levelNNN", "level_editor", or
 * "chyba" after the saved progress was deleted).
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class scena_medzi_skript : MonoBehaviour
{
	void Start()
	{
		print("nacitavam: " + _menu.scena_po_medziscene);
		SceneManager.LoadScene(_menu.scena_po_medziscene);
	}
}
