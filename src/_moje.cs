/*
 * Static Unity helpers used across scenes: copying a pose, inclusive random ints, euler angles as
 * signed values, sorting layers, reading a level number from the active scene name, testing
 * whether a point is inside an orthographic camera view, and appending lines to an on-screen UI
 * Text. The only shared state is log_txt and ukaz_log_txt, which both log overloads read on every
 * call.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;

public class _moje
{

	/// <summary>
	/// Set by the first log call, which looks up "log_txt" under the "Canvas" object and clears its
	/// text; later calls reuse it, so the lookup and the clearing happen once.
	/// </summary>
	public static GameObject log_txt = null;
    /// <summary>
    /// Read on every log call: false hides the log object and true shows it, and the text is
    /// appended either way.
    /// </summary>
    public static bool ukaz_log_txt = false;

    public static void kopiruj_transform(GameObject obj, GameObject kam)
    {
        obj.transform.position = kam.transform.position;
        obj.transform.rotation = kam.transform.rotation;
    }

    /// <summary>
    /// Unity's int Range excludes its upper bound, so adding 1 makes do_vratane reachable; (1, 6)
    /// calls Range(1, 7) and returns 1 to 6.
    /// </summary>
    public static int random_range(int od_vratane, int do_vratane)
    {
        return UnityEngine.Random.Range(od_vratane, do_vratane+1);
    }

    /// <summary>
    /// eulerAngles come back in 0..360, and each component above 180 has 360 taken off, so 270
    /// becomes -90 and 90 stays 90.
    /// </summary>
    public static Vector3 uhol_inspector(GameObject go)
    {
        float x = go.transform.rotation.eulerAngles[0];

        if (x > 180) x -= 360;
        if (x < -180) x += 360;

        float y = go.transform.rotation.eulerAngles[1];

        if (y > 180) y -= 360;
        if (y < -180) y += 360;

        float z = go.transform.rotation.eulerAngles[2];

        if (z > 180) z -= 360;
        if (z < -180) z += 360;


        return new Vector3(x, y, z);
    }

    /// <summary>
    /// With vratane_deti true, every Renderer on obj and its descendants gets the layer. With
    /// false, only obj's own Renderer is set, so obj must have one.
    /// </summary>
    public static void nastav_sorting_layer(GameObject obj, string hladina,bool vratane_deti)
    {
        if (vratane_deti)
        {
            Renderer[] vsetko = obj.GetComponentsInChildren<Renderer>();
            foreach (Renderer r in vsetko)
            {
                r.sortingLayerName = hladina;
            }
        }

        if (vratane_deti == false) obj.GetComponent<Renderer>().sortingLayerName = hladina;
    }

    /// <summary>
    /// A scene name starting with "level" must have three digits at positions 5 to 7, so "level012"
    /// gives 12. Any other name gives 0, and a shorter or non-numeric tail makes Substring or Parse
    /// throw.
    /// </summary>
    public static int levelka_podla_sceny()
    {
        int r = 0;
        string s = SceneManager.GetActiveScene().name;

        if (s.IndexOf("level") == 0)
        { r = int.Parse(s.Substring(5, 3)); }

        return r;
    }

    /// <summary>
    /// The view is 2 × orthographicSize high and that times aspect wide, centred on the camera. A
    /// positive offset widens the box. With size 5, aspect 2 and the camera at x 0, the right edge
    /// is at 10, so a target at x 9.5 with offset 1 gets a right distance of 1.5. A target exactly
    /// on an edge with offset 0 counts as off screen, because the tests are strict.
    /// </summary>
    public static bool on_screen(Transform target, float offset)
    {
        float camHeight = 2f * Camera.main.orthographicSize;
        float camWidth = camHeight * Camera.main.aspect;

        float camX = Camera.main.transform.position.x;
        float camY = Camera.main.transform.position.y;
        float camRightBorder = camX + (camWidth * 0.5f);
        float camLeftBorder = camX - (camWidth * 0.5f);
        float camTopBorder = camY + (camHeight * 0.5f);
        float camBottomBorder = camY - (camHeight * 0.5f);

        float camRightDistance = camRightBorder - target.position.x + offset;
        float camLeftDistance = target.position.x - camLeftBorder + offset;
        float camTopDistance = camTopBorder - target.position.y + offset;
        float camBottomDistance = target.position.y - camBottomBorder + offset;

        bool istota_je_na_obrazovke = false;
        if (camRightDistance > 0f && camLeftDistance > 0 && camTopDistance > 0 && camBottomDistance>0 )
        {
            istota_je_na_obrazovke = true;
        }

        return istota_je_na_obrazovke;

    }



    /// <summary>
    /// When vymaz_stare is true, the old text is cleared before s and a newline are appended.
    /// </summary>
    public static void log(string s, bool vymaz_stare)
    {
        if (log_txt == null)
        {
            log_txt = GameObject.Find("Canvas").transform.Find("log_txt").gameObject;
            log_txt.GetComponent<Text>().text = string.Empty;
        }

        if (ukaz_log_txt == false) log_txt.SetActive(false);
        else log_txt.SetActive(true);

        if (vymaz_stare == true) log_txt.GetComponent<Text>().text = string.Empty;


        Text p_text = log_txt.GetComponent<Text>();
        p_text.text = p_text.text + s + "\n";
    }

    /// <summary>
    /// Works like the other overload with vymaz_stare false: the text keeps growing by s plus a
    /// newline.
    /// </summary>
    public static void log(string s)
    {
        if (log_txt == null)
        {
            log_txt = GameObject.Find("Canvas").transform.Find("log_txt").gameObject;
            log_txt.GetComponent<Text>().text = string.Empty;
        }

        if (ukaz_log_txt == false) log_txt.SetActive(false);
        else log_txt.SetActive(true);

        Text p_text = log_txt.GetComponent<Text>();
        p_text.text = p_text.text + s + "\n";
    }

}
