/*
 * Runs the main menu: it restores saved progress from PlayerPrefs, shows the title buttons, level
 * grid, hero picker and options, help and cheat panels by tweening RectTransforms with LeanTween,
 * and starts levels. Progress is held in public static fields and arrays, so it lives on across
 * scene loads, and uloz_hru writes it back. Start finds the UI objects by name; 0.1 s later it
 * begins loading "_scene_medzi" in the background with activation held back, and loads or seeds
 * the save and fills the totals. Picking a level stores the target scene name in
 * scena_po_medziscene, and spusti_nacitanu_scenu fades a cover to opaque before it releases the
 * held scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.Purchasing;
using System;

public class _menu : MonoBehaviour
{
    /// <summary>
    /// Set to false the first time nastav_levelky runs. Because it is static, it stays false for
    /// the rest of the process, even after the menu scene reloads.
    /// </summary>
    public static bool prve_spustenie_hry_pre_stranu = true;

    /// <summary>
    /// Set true by uloz_hru and reset to false in Start.
    /// </summary>
    public static bool hra_ulozena = false;

    /// <summary>
    /// When true, Start skips the title buttons and shows the level grid at once, without a slide.
    /// </summary>
    public static bool ukaz_hned_levelky = false;

    public static float zmena_decibelov_sound_fx=-4;
    public static float zmena_decibelov_music=0;

    /// <summary>
    /// The 1-based number of the level last started from the grid or with the Space key.
    /// </summary>
    public static int hrana_levelka = 0; 
    /// <summary>
    /// Set true by levelky_prid and false by levelky_odid and Start; Update lets Space start a
    /// level only while it is true.
    /// </summary>
    public static bool levelky_ukazane = false; //predchadza bugy s nastavovanim hviezdiciek

    /// <summary>
    /// Set to 1 when the started level is a multiple of 7; Start resets it to 0, and is_whole_stage
    /// reports any nonzero value as true.
    /// </summary>
    public static int whole_stage_level = 0;
    public static int pocet_gems = 0;

    /// <summary>
    /// The page of the level scroller that nastav_levelky shows when prave_odomknuta_nova_strana is
    /// false.
    /// </summary>
    public static int naposledy_ukazana_strana = 0;
    public static bool prave_odomknuta_nova_strana = false; 

    /// <summary>
    /// A time in seconds since the Unix epoch; restore_deltatime counts down to it.
    /// </summary>
    public static int restore_epoch_time=0;

    /// <summary>
    /// Start resets this to 9999 before the save is read, and nacitaj_hru leaves it unchanged.
    /// </summary>
    public static int zivoty = 9999;
    /// <summary>
    /// The sum of pole_score, rebuilt by spocitaj_score.
    /// </summary>
    public static int score = 0;

    /// <summary>
    /// The count of characters other than '0' across all entries of pole_hviezdy, rebuilt by
    /// spocitaj_score.
    /// </summary>
    public static int stars = 0;

    private PlaySound ps;

    /// <summary>
    /// The title and its buttons, slid vertically by menu_prid and menu_odid.
    /// </summary>
    private RectTransform tit1;
    private RectTransform play1;
    private RectTransform editor1;
    private RectTransform options1;
    private RectTransform how1;
    /// <summary>
    /// A full-screen cover that is faded in and out around scene changes.
    /// </summary>
    private RectTransform zakrytie;

    private RectTransform levelky;
    private RectTransform hero_menu;

    private RectTransform options_menu;
    private RectTransform options_poz;
    private RectTransform how_menu;
    private RectTransform how_poz;

    /// <summary>
    /// The hero arrows are hidden at the ends of the hero range 1..6.
    /// </summary>
    private GameObject left_hero_btn;
    private GameObject right_hero_btn;

    TextMeshProUGUI total_score_txt;
    TextMeshProUGUI total_stars_txt;
    TextMeshProUGUI total_stars2_txt;
    TextMeshProUGUI zivoty_txt;

    /// <summary>
    /// The highest level reached, 1-based. Grid slots 0..levelka-1 are unlocked, so levelka 5
    /// unlocks levels 1 to 5.
    /// </summary>
    public static int levelka = 1;
    /// <summary>
    /// The selected hero, 1..6. Hero 1 is always usable; heroes 2 to 6 need the PlayerPrefs keys
    /// "hero02" to "hero06".
    /// </summary>
    public static int typ = 1;

    private GameObject panko;
    private move_controller_script mcs;

    /// <summary>
    /// Three '0' characters, one for each star slot of a level.
    /// </summary>
    private static string bez_hviezd = "000";
    /// <summary>
    /// 160 entries, one per level index (level minus 1). Each character marks one star, and any
    /// character other than '0' counts as earned: "101" shows stars 1 and 3 and adds 2 to stars.
    /// </summary>
    public static string[] pole_hviezdy = { bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,
        bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,
        bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,
        bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,
        bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,
        bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,
        bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,
        bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,
        bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,
        bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,
        bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,
        bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,
        bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,
        bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,
        bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,
        bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd,bez_hviezd};
    /// <summary>
    /// The score for each level, indexed like pole_hviezdy and summed into score.
    /// </summary>
    public static int[] pole_score = new int[160];
    public static int[] zivoty_max = { 5, 5,5,5,5,5,5,5,5,5,
        5,5,5,5,5,5,5,5,5,5,
        5,5,5,5,5,5,5,5,5,5,
        5,5,5,5,5,5,5,5,5,5,
        5,5,5,5,5,5,5,5,5,5,
        5,5,5,5,5,5,5,5,5,5,
        5,5,5,5,5,5,5,5,5,5,
        5,5,5,5,5,5,5,5,5,5,
        5,5,5,5,5,5,5,5,5,5,
        5,5,5,5,5,5,5,5,5,5,
        5,5,5,5,5,5,5,5,5,5,
        5,5,5,5,5,5,5,5,5,5,
        5,5,5,5,5,5,5,5,5,5,
        5,5,5,5,5,5,5,5,5,5,
        5,5,5,5,5,5,5,5,5,5,
        5,5,5,5,5,5,5,5,5,5 };

    /// <summary>
    /// One gem count per stage of 7 levels. It is shown as "n/6" on each stage's seventh button.
    /// </summary>
    public static int [] pole_gems = new int[40];
    public static int[] pole_gems_min = { 4,4,4,4,4,4,4,4,4,4,
        4,4,4,4,4,4,4,4,4,4,
        4,4,4,4,4,4,4,4,4,4,
        4,4,4,4,4,4,4,4};

    /// <summary>
    /// Writes the progress ints with PlayerPrefs and the arrays with PlayerPrefsX under fixed keys,
    /// then calls PlayerPrefs.Save so the data reaches storage at once rather than at quit.
    /// </summary>
    public static void uloz_hru()
    {
        PlayerPrefs.SetInt("restore_epoch_time", restore_epoch_time);
        PlayerPrefs.SetInt("zivoty", zivoty);
        PlayerPrefs.SetInt("levelka", levelka);

        PlayerPrefs.SetInt("typ", typ);
        PlayerPrefsX.SetStringArray("pole_hviezdy", pole_hviezdy);
        PlayerPrefsX.SetIntArray("pole_score", pole_score);
        PlayerPrefsX.SetIntArray("pole_gems", pole_gems);
        // Totals are not stored; they are derived again from the arrays whenever progress is saved
        // or loaded.
        spocitaj_score();
        PlayerPrefs.Save();
        print("hra ulozena.............");
        hra_ulozena = true;
    }

    /// <summary>
    /// Reads back the keys that uloz_hru writes. The arrays replace the static ones whole, so their
    /// length is whatever was saved, and a missing int key gives 0. prve_nacitanie makes sure the
    /// keys exist before this is called.
    /// </summary>
    public static void nacitaj_hru()
    {
        restore_epoch_time = PlayerPrefs.GetInt("restore_epoch_time");
        levelka = PlayerPrefs.GetInt("levelka");
        typ = PlayerPrefs.GetInt("typ");
        pole_hviezdy = PlayerPrefsX.GetStringArray("pole_hviezdy");
        pole_score = PlayerPrefsX.GetIntArray("pole_score");
        pole_gems = PlayerPrefsX.GetIntArray("pole_gems");
        spocitaj_score();

        print("hra nacitana.............");
    }

    /// <summary>
    /// Sums pole_score into score and counts earned star characters into stars. For example,
    /// {"110","001","000"} gives 3 stars.
    /// </summary>
    public static void spocitaj_score()
    {
        score = 0;
        foreach (int c in pole_score)
        {
            score = score + c;
        }

        stars = 0;
        foreach (string _v in pole_hviezdy)
        {
            foreach (char _c in _v)
            {
                // Each character is compared as a string, so any character other than '0', not
                // just '1', counts as a star.
                if (_c.ToString() != "0")
                {
                    stars++;
                }
            }
        }
    }


    /// <summary>
    /// The "levelka" key marks an existing save. Without it, lives are refilled and the default
    /// statics are saved and then read back, so the static state always comes from PlayerPrefs
    /// afterwards.
    /// </summary>
    public void prve_nacitanie()
    {
        if (!PlayerPrefs.HasKey("levelka"))
        {
            _game.dopln_zivoty();

            uloz_hru();
            nacitaj_hru();
        }
        else
        {
            nacitaj_hru();
        }
    }

    /// <summary>
    /// Wipes every PlayerPrefs key and then runs the usual transition with "chyba" as the target
    /// name. Like every launch, it relies on ao having been set by the background load that Start
    /// begins.
    /// </summary>
    public void delete_playerprefs()
    {
        PlayerPrefs.DeleteAll();
        print("!!!POZOR!!!!   - mazem PlayerPrefs");

        scena_po_medziscene = "chyba";
        spusti_nacitanu_scenu();
    }

    /// <summary>
    /// Sets the reached level to 70, saves, and reloads the active scene so the grid is rebuilt
    /// from the new value.
    /// </summary>
    public void unlock_all_levels()
    {
        levelka = 70;
        print("levelka = 40;//20");
        uloz_hru();
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Resets the per-visit statics and finds UI objects by hierarchy path. Renaming any of them
    /// makes Find return null, and the later GetComponent or tween calls then fail.
    /// </summary>
    void Start()
    {
        _menu.levelky_ukazane = false;

        zivoty = 9999;
        whole_stage_level = 0;
        pocet_gems = 0;
        hra_ulozena = false;

        //pre zvuk
        ps = GameObject.Find("Canvas/gramec").GetComponent<PlaySound>();
        //pre zvuk

        tit1 = GameObject.Find("titulok").GetComponent<RectTransform>();
        play1 = GameObject.Find("play_btn").GetComponent<RectTransform>();
        editor1 = GameObject.Find("editor_btn").GetComponent<RectTransform>();
        options1 = GameObject.Find("options_btn").GetComponent<RectTransform>();
        how1 = GameObject.Find("how_btn").GetComponent<RectTransform>();

        options_menu = GameObject.Find("options_menu").GetComponent<RectTransform>();
        options_poz = GameObject.Find("options_pozadie").GetComponent<RectTransform>();

        how_menu = GameObject.Find("how_menu").GetComponent<RectTransform>();
        how_poz = GameObject.Find("how_pozadie").GetComponent<RectTransform>();

        levelky = GameObject.Find("Canvas/levelky").GetComponent<RectTransform>();
        hero_menu = GameObject.Find("Canvas/hero_menu").GetComponent<RectTransform>();


        left_hero_btn = GameObject.Find("hero_menu/left_btn");
        right_hero_btn = GameObject.Find("hero_menu/right_btn");

        cheat_menu = GameObject.Find("Canvas/cheat_menu").GetComponent<RectTransform>();


        total_score_txt = GameObject.Find("levelky/total_score").GetComponent<TextMeshProUGUI>();
        total_stars_txt = GameObject.Find("levelky/total_stars").GetComponent<TextMeshProUGUI>();
        total_stars2_txt = GameObject.Find("hero_menu/total_stars2").GetComponent<TextMeshProUGUI>();
        zivoty_txt = GameObject.Find("levelky/zivoty_txt").GetComponent<TextMeshProUGUI>();
        panko = GameObject.Find("ragdoll_panko");
        mcs = panko.GetComponent<move_controller_script>();
        // Transform.Find also finds an inactive child. The cover is shown fully opaque at once,
        // then fades out over 2 s after 0.2 s and is deactivated when done.
        zakrytie = (RectTransform)GameObject.Find("Canvas_zakrytie").transform.Find("zakrytie");
        zakrytie.gameObject.SetActive(true);
        LeanTween.alpha(zakrytie, 1, 0f);
        LeanTween.alpha(zakrytie, 0, 2f).setDelay(0.20f).setOnComplete(() => {
            zakrytie.gameObject.SetActive(false);
        });

        // This runs 0.1 s after Start. The save is loaded before the texts are filled, so the
        // totals show the stored progress.
        LeanTween.delayedCall(0.1f, () => {
            StartCoroutine(AsynchronousLoad("_scene_medzi"));

            //tu nacitat hru
            prve_nacitanie();
            total_score_txt.text = "TOTAL SCORE\n" + score;
            total_stars_txt.text = "<sprite=13>" + stars;
            total_stars2_txt.text = "<sprite=13>" + stars;
            zivoty_txt.text = "<sprite=3>" + zivoty;
            //end nacitaj                

            if (!ukaz_hned_levelky)
            {
                menu_prid();
                // menu_prid has just set pauza to 0.25, so the melody starts after 0.25 × 4 = 1 s.
                LeanTween.delayedCall(pauza * 4, () => { ps.zahraj("xmelodia1"); });
            }
            else
            {
                levelky_prid();
                ps.zahraj("xmelodia1");
            }
        });

        // GetComponentsInChildren also returns the parent and skips inactive children, so
        // "lev_btns" is filtered out and only active children whose names start with "lev" are
        // kept, in hierarchy order.
        Transform[] levs = (GameObject.Find("levs/lev_btns")).GetComponentsInChildren<RectTransform>();
        foreach (Transform lev in levs)
        {
            if (lev.name.IndexOf("lev") == 0 && lev.name != "lev_btns")
            {
                pole_lev_btns.Add(lev);
            }
        }

        // The hero is applied to the ragdoll 0.3 s later, and only while the "_menu" scene is
        // still active.
        LeanTween.delayedCall(0.3f, () => { if (SceneManager.GetActiveScene().name == "_menu") { mcs.nastav_typ(); } });

        admobdemo.nacitaj_reklamu();


    }

    private AsyncOperation ao;
    /// <summary>
    /// Waits one frame, then starts the async load with activation off. Unity then holds progress
    /// at 0.9 and isDone stays false, so the loop yields every frame until spusti_nacitanu_scenu
    /// sets allowSceneActivation.
    /// </summary>
    private IEnumerator AsynchronousLoad(string scene)
    {
        yield return null;
        ao = SceneManager.LoadSceneAsync(scene);
        ao.allowSceneActivation = false;

        while (!ao.isDone)
        {
            // [0, 0.9] > [0, 1]
            if (ao.progress == 0.9f)
            {
            }
            yield return null;
        }
    }
    /// <summary>
    /// Resets the cover to transparent, shows it, and fades it to opaque over 0.5 s; only then is
    /// the held scene allowed to activate. The scene that loads is always the one started in Start,
    /// and the chosen target travels only in scena_po_medziscene.
    /// </summary>
    public void spusti_nacitanu_scenu()
    {
        LeanTween.alpha(zakrytie, 0, 0f);
        zakrytie.gameObject.SetActive(true);
        LeanTween.alpha(zakrytie, 1, 0.5f).setOnComplete(() => { ao.allowSceneActivation = true; });
    }
    /// <summary>
    /// The fifth tap and every later one slide the cheat menu in. The counter is an instance field,
    /// so it starts from 0 after each menu load.
    /// </summary>
    public void cheat_click()
    {
        cheat_clicked++;
        if (cheat_clicked > 4) { cheat_menu_prid(); }
    }

    /// <summary>
    /// Escape, which Android also sends for the back key, or P toggles the options panel, with
    /// options_menu_prislo tracking whether it is open.
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.P))
        {            
            if (!options_menu_prislo)
            {
                options_menu_prid();
            }
            else
            {
                options_menu_odid();
            }            
        }

        if(Input.GetKeyDown(KeyCode.Space) && levelky_ukazane)
        {
            space_btn_goto_level();
        }
    }

    /// <summary>
    /// The delay base for the melody in Start. menu_prid overwrites it with 0.25.
    /// </summary>
    float pauza = 0.35f;

    public void menu_prid()
    {
        pauza = 0.25f;
        LeanTween.moveY(tit1, 0f, pauza).setEase(LeanTweenType.easeInQuad).setDelay(0);
        LeanTween.moveY(play1, -100f, pauza).setEase(LeanTweenType.easeInQuad).setDelay(pauza * 0);
        LeanTween.moveY(options1, 160f, pauza).setEase(LeanTweenType.easeInQuad).setDelay(pauza * 0);
        LeanTween.moveY(how1, 160f, pauza).setEase(LeanTweenType.easeInQuad).setDelay(pauza * 0);
    }

    /// <summary>
    /// The local pauza hides the field, so closing the menu does not change the melody delay.
    /// </summary>
    public void menu_odid()
    {
        float pauza = 0.25f;
        LeanTween.moveY(play1, -1300f, pauza).setEase(LeanTweenType.easeInQuad).setDelay(pauza * 0);
        LeanTween.moveY(options1, -600f, pauza).setEase(LeanTweenType.easeInQuad).setDelay(pauza * 0);
        LeanTween.moveY(how1, -600f, pauza).setEase(LeanTweenType.easeInQuad).setDelay(pauza * 0);
        LeanTween.moveY(tit1, 600f, pauza).setEase(LeanTweenType.easeInQuad).setDelay(0);
    }


    bool options_menu_prislo = false;

    /// <summary>
    /// The help panel is closed first so the two panels do not overlap. The backdrop restarts at
    /// alpha 0 and rises to 0.5 after 0.4 s while the panel slides to X 0.
    /// </summary>
    public void options_menu_prid()
    {
        how_menu_odid();
        options_menu_prislo = true;
        LeanTween.alpha(options_poz, 0, 0f);
        LeanTween.alpha(options_poz, 0.5f, 0.5f).setDelay(0.4f);
        LeanTween.moveX(options_menu, 0f, 0.5f).setEase(LeanTweenType.linear).setDelay(0);
    }
    /// <summary>
    /// Only the panel slides off to X -1600; the backdrop alpha stays where it is.
    /// </summary>
    public void options_menu_odid()
    {
        options_menu_prislo = false;
        LeanTween.moveX(options_menu, -1600, 0.5f).setEase(LeanTweenType.easeInQuad).setDelay(0);
    }


    public void how_menu_prid()
    {
        LeanTween.alpha(how_poz, 0, 0f);
        LeanTween.alpha(how_poz, 0.5f, 0.5f).setDelay(0.4f);
        LeanTween.moveX(how_menu, 0f, 0.5f).setEase(LeanTweenType.linear).setDelay(0);
    }
    /// <summary>
    /// Help slides further off, to X -3200.
    /// </summary>
    public void how_menu_odid()
    {
        LeanTween.moveX(how_menu, -3200, 0.5f).setEase(LeanTweenType.easeInQuad).setDelay(0);
    }

    /// <summary>
    /// Button states are rebuilt before the grid slides in; the slide is instant when
    /// ukaz_hned_levelky is set. The banner appears only once the reached level is above 3.
    /// </summary>
    public void levelky_prid()
    {
        levelky_ukazane = true;
        nastav_levelky();
        nastav_sipky_hero();
        if(!ukaz_hned_levelky)
        {
            LeanTween.moveY(levelky, 0f, 0.5f).setEase(LeanTweenType.easeInQuad).setDelay(0);                   
        }
        else
        {
            LeanTween.moveY(levelky, 0f, 0f);
        }
        if(levelka > 3) { admobdemo.ukaz_banner(); }
    }
    /// <summary>
    /// Clearing the flag stops Space from starting a level while the grid is away.
    /// </summary>
    public void levelky_odid()
    {
        levelky_ukazane = false;
        LeanTween.moveY(levelky, 2600f, 0.5f).setEase(LeanTweenType.easeInQuad).setDelay(0);

    }


    /// <summary>
    /// Clears the new-hero flag so nastav_hviezdy_hero hides the hint arrow. The camera size eases
    /// from its current value to 3 and offset.x to -0.07 over 2 s, while the panel snaps into place
    /// at once.
    /// </summary>
    public void hero_menu_prid()
    {
        well_done_skript.novy_hero_odomknuty = false;

        nastav_sipky_hero();
        LeanTween.value(this.gameObject,Camera.main.GetComponent<Awesome2DCamera>().velkost, 3, 2f).setEase(LeanTweenType.easeOutQuad)
            .setOnUpdate((float val) =>
            {
                Camera.main.GetComponent<Awesome2DCamera>().velkost = val;
            });

        LeanTween.value(this.gameObject, Camera.main.GetComponent<Awesome2DCamera>().offset.x, -0.07f, 2f).setEase(LeanTweenType.easeOutQuad)
            .setOnUpdate((float val) =>
            {
                Camera.main.GetComponent<Awesome2DCamera>().offset.x = val;
            });

        LeanTween.moveY(hero_menu, 0f, 0f).setEase(LeanTweenType.easeInQuad).setDelay(0);
    }
    /// <summary>
    /// Reverses the hero-menu camera move, to size 4 over 1.6 s and offset.x -0.05 over 2 s, and
    /// snaps the panel off to Y 1800.
    /// </summary>
    public void hero_menu_odid()
    {
        LeanTween.value(this.gameObject, Camera.main.GetComponent<Awesome2DCamera>().velkost, 4, 1.6f)                      
                    .setOnUpdate((float val) =>
                    {
                        Camera.main.GetComponent<Awesome2DCamera>().velkost = val;
                    });

        LeanTween.value(this.gameObject, Camera.main.GetComponent<Awesome2DCamera>().offset.x, -0.05f, 2f)
                    .setOnUpdate((float val) =>
                    {
                        Camera.main.GetComponent<Awesome2DCamera>().offset.x = val;
                    });
        LeanTween.moveY(hero_menu, 1800, 0f).setEase(LeanTweenType.easeInQuad).setDelay(0);
    }

    /// <summary>
    /// The grid comes in after 0.25 s, the length of the title exit tweens.
    /// </summary>
    public void play_btn_click()
    {
        menu_odid();
        LeanTween.delayedCall(0.25f, () => { levelky_prid(); });
    }
    public void editor_btn_click()
    {
        goto_level_editor();
    }
    public void back_btn_click()
    {
        levelky_odid();
        menu_prid();
    }

    public void hero_btn_click()
    {
        levelky_odid();
        hero_menu_prid();        
    }

    /// <summary>
    /// The arrows can select a locked hero, so on leaving, a hero without its "heroNN" key falls
    /// back to 1 before it is applied and saved. For example, typ 4 without "hero04" becomes 1.
    /// </summary>
    public void back_btn_hero_click()
    {
        hero_menu_odid();
        LeanTween.delayedCall(0.25f, () => { levelky_prid(); });
        spocitaj_score();
        if (typ == 2 && PlayerPrefs.HasKey("hero02")) { typ = 2; }
        else if(typ == 3 && PlayerPrefs.HasKey("hero03")) { typ = 3; }
        else if (typ == 4 && PlayerPrefs.HasKey("hero04")) { typ = 4; }
        else if (typ == 5 && PlayerPrefs.HasKey("hero05")) { typ = 5; }
        else if (typ == 6 && PlayerPrefs.HasKey("hero06")) { typ = 6; }
        else   {  typ = 1; }
        mcs.nastav_typ();
        nastav_sipky_hero();
        uloz_hru();
    }

    /// <summary>
    /// Clamps at 6; prev_hero clamps at 1. Locked heroes can be browsed; only the choose button
    /// depends on the unlock key.
    /// </summary>
    public void next_hero()
    {
        if (typ < 6)
        {
            typ++;
            mcs.nastav_typ();
        }
        nastav_sipky_hero();
    }

    public void prev_hero()
    {
        if (typ > 1)
        {
            typ--;
            mcs.nastav_typ();
        }
        nastav_sipky_hero();
    }

    public void nastav_sipky_hero()
    {
        if (typ == 1) { left_hero_btn.SetActive(false); } else { left_hero_btn.SetActive(true); }
        if (typ == 6) { right_hero_btn.SetActive(false); } else { right_hero_btn.SetActive(true); }
        nastav_hviezdy_hero();
    }

    /// <summary>
    /// Static, and it finds its objects by path on every call. It shows choose_btn for a usable
    /// hero and you_need otherwise, and shows the hint arrow on the grid's hero button only while
    /// novy_hero_odomknuty is set.
    /// </summary>
    public static void nastav_hviezdy_hero()
    {        
        Transform ch_b = GameObject.Find("Canvas/hero_menu").transform.Find("choose_btn");
        Transform yn = GameObject.Find("Canvas/hero_menu").transform.Find("you_need");
        Transform sipka = GameObject.Find("Canvas/levelky/hero_btn").transform.Find("sipka01");
        if (typ == 1
            || (typ == 2 && PlayerPrefs.HasKey("hero02")) 
            || (typ == 3 && PlayerPrefs.HasKey("hero03"))
            || (typ == 4 && PlayerPrefs.HasKey("hero04"))
            || (typ == 5 && PlayerPrefs.HasKey("hero05"))
            || (typ == 6 && PlayerPrefs.HasKey("hero06"))
            )
        { ch_b.gameObject.SetActive(true);  yn.gameObject.SetActive(false); }
        else
        { ch_b.gameObject.SetActive(false); yn.gameObject.SetActive(true); }

        if (well_done_skript.novy_hero_odomknuty) { sipka.gameObject.SetActive(true); }
        else { sipka.gameObject.SetActive(false); }
    }

    /// <summary>
    /// The button name must be "lev" followed by three digits, or int.Parse throws: "lev014" gives
    /// 14. The scene comes from the stage, not the level: 14 gives stage 2 and "level002".
    /// </summary>
    public void lev_btn_click(GameObject go)
    {        
        int k = int.Parse(go.name.Substring(3, 3));

        hrana_levelka = k;
        print("kliknuty_button: "+k);

        // The seventh level of a stage, such as 14, starts a whole-stage run with the gem counter
        // cleared.
        if (hrana_levelka %7 == 0)
        {
            whole_stage_level = 1; 
            pocet_gems = 0;
        }

        

        scena_po_medziscene = stage(k).ToString();       
        while (scena_po_medziscene.Length < 3) { scena_po_medziscene = "0" + scena_po_medziscene; }
        scena_po_medziscene = "level" + scena_po_medziscene;
        spusti_nacitanu_scenu();
    }

    /// <summary>
    /// Does the same as lev_btn_click for the reached level, started with the Space key.
    /// </summary>
    public void space_btn_goto_level()
    {
        hrana_levelka = levelka;

        if (hrana_levelka % 7 == 0)
        {
            whole_stage_level = 1;
            pocet_gems = 0;
        }

        scena_po_medziscene = stage(levelka).ToString();
        while (scena_po_medziscene.Length < 3) { scena_po_medziscene = "0" + scena_po_medziscene; }
        scena_po_medziscene = "level" + scena_po_medziscene;
        spusti_nacitanu_scenu();
    }

    public void goto_level_editor()
    {
        scena_po_medziscene = "level_editor";
        print("scena_po_medziscene: " + scena_po_medziscene);
        spusti_nacitanu_scenu();
    }

    /// <summary>
    /// Hides the premium button once "no_ads" exists, picks the scroller page, and then sets lock,
    /// star and gem state on each collected button.
    /// </summary>
    public void nastav_levelky()
    {
        if (PlayerPrefs.HasKey("no_ads"))
        {
            GameObject.Find("Canvas/levelky").transform.Find("premium_btn2").gameObject.SetActive(false);
        }

        ScrollSnapRect snap = GameObject.Find("Canvas/levelky/levs").GetComponent<ScrollSnapRect>();
        // Integer division gives the page: levelka 15 → (15-1)/7 = 2. The two checks below can
        // override it, and the later one wins.
        int strana = Mathf.CeilToInt((levelka - 1) / 7);
        if (prve_spustenie_hry_pre_stranu) { prve_spustenie_hry_pre_stranu = false; strana = 0;}
        if (prave_odomknuta_nova_strana == false) { strana = naposledy_ukazana_strana; }
        snap.SetPage(strana);
        snap.nastav_sipky();

        // pocitadlo is the 0-based slot, and slot + 1 is the level number, so the button order in
        // pole_lev_btns decides which level each button stands for.
        int pocitadlo = 0;
        foreach (Transform t in pole_lev_btns)
        {
            if (PlayerPrefs.HasKey("no_ads") && t.Find("premium_obr")!=null)
            {
                t.Find("premium_obr").gameObject.SetActive(false);
            }
            


            // Every seventh slot (6, 13, …) is a stage button with a gem count instead of stars.
            if ((pocitadlo + 1) % 7 != 0)
            {
                // With levelka 5, slots 0 to 4 are unlocked and slot 5 (level 6) is locked.
                if (pocitadlo > levelka - 1)
                {
                    t.Find("hviezdy").gameObject.SetActive(false);
                    t.GetComponent<Button>().interactable = false;
                    t.GetComponent<zmen_kurzor>().aktivovane = false;
                }
                else
                {
                    t.Find("zamok").gameObject.SetActive(false);
                    // pole_hviezdy needs an entry of at least three characters for each unlocked
                    // slot.
                    if (pole_hviezdy[pocitadlo].Substring(0, 1) == "0") { t.Find("hviezdy/hviezda01").gameObject.SetActive(false); }
                    if (pole_hviezdy[pocitadlo].Substring(1, 1) == "0") { t.Find("hviezdy/hviezda02").gameObject.SetActive(false); }
                    if (pole_hviezdy[pocitadlo].Substring(2, 1) == "0") { t.Find("hviezdy/hviezda03").gameObject.SetActive(false); }
                    
                }
            }
            else
            {
                if (pocitadlo > levelka - 1)
                {
                    t.GetComponent<Button>().interactable = false;
                    t.GetComponent<zmen_kurzor>().aktivovane = false;
                }
                else
                {
                    t.GetComponent<Button>().interactable = true;
                    t.GetComponent<zmen_kurzor>().aktivovane = true;
                    t.Find("zamok").gameObject.SetActive(false);
                    // Gem index (slot + 1) / 7 - 1: slot 6 reads entry 0 and slot 13 reads entry
                    // 1.
                    t.Find("gems_txt").GetComponent<TextMeshProUGUI>().text = "<sprite=4>" + pole_gems[(((pocitadlo + 1) / 7)-1)] + "/6";
                }
                // The arrow marks the stage button only when it is exactly the reached level.
                if (pocitadlo == levelka - 1) { t.Find("sipka02").gameObject.SetActive(true); }
            }
            pocitadlo++;
        }
    }

    /// <summary>
    /// Plays a one-shot effect through the PlaySound found in Start.
    /// </summary>
    private void rachot()
    {
        ps.zahraj_shot("svih3");
    }

    private void rachot2()
    {
        ps.zahraj_shot("vybuch_big");
    }

    /// <summary>
    /// Passes the duration and strength to the main camera's Awesome2DCamera fields.
    /// </summary>
    public static void zemetrasenie(float trvanie, float sila)
    {
        Camera.main.GetComponent<Awesome2DCamera>().shakeDuration = trvanie;
        Camera.main.GetComponent<Awesome2DCamera>().shakeAmount = sila;
    }

    /// <summary>
    /// The cheat panel slides between X 0 and X -1600.
    /// </summary>
    private RectTransform cheat_menu;
    int cheat_clicked = 0;
    public void cheat_menu_prid()
    {
        LeanTween.moveX(cheat_menu, 0f, 0.5f).setEase(LeanTweenType.linear).setDelay(0);
    }
    public void cheat_menu_odid()
    {
        LeanTween.moveX(cheat_menu, -1600, 0.5f).setEase(LeanTweenType.easeInQuad).setDelay(0);
    }

    /// <summary>
    /// Forwards to the static exituj2. Application.Quit has no effect in the Unity Editor.
    /// </summary>
    public void exituj()
    {
        exituj2();
    }

    public static void exituj2()
    {
        print("exitujem");
        Application.Quit();
    }

    /// <summary>
    /// The 1-based stage of 7 levels. The integer division happens before RoundToInt: levels 1 to 7
    /// give 1, and 8 gives 2.
    /// </summary>
    public static int stage(int lev)
    {
        return Mathf.RoundToInt((lev - 1)/7) + 1;
    }

    /// <summary>
    /// The position 1..7 within a stage: 14 gives 7 and 15 gives 1.
    /// </summary>
    public static int podlevelka(int lev)
    {
        int st = lev%7;
        if(st == 0) { st = 7; }
        return st;
    }

    /// <summary>
    /// Left-pads the number to three digits: 5 gives "level005". Longer numbers are kept as they
    /// are.
    /// </summary>
    public string nazov_sceny_podla_cisla(int c)
    {
        string cislo = c.ToString();
        while(cislo.Length < 3) { cislo = "0" + cislo; }
        cislo = "level" + cislo;
        return cislo;
    }

    public static bool is_whole_stage()
    {
        bool je_cely_stage = false;
        if(whole_stage_level != 0)
        {
            je_cely_stage = true;
        }
        return je_cely_stage;
    }

    /// <summary>
    /// Whole seconds since 1970-01-01 UTC, truncated to int.
    /// </summary>
    public static int current_epoch_time()
    {
        System.DateTime epochStart = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
        return (int)(System.DateTime.UtcNow - epochStart).TotalSeconds;
    }

    /// <summary>
    /// The seconds left until restore_epoch_time, never negative: a past time gives 0.
    /// </summary>
    public static int restore_deltatime()
    {
        var dt = restore_epoch_time - current_epoch_time();
        if (dt < 0) { dt = 0; }

        return dt;
    }

    public void watch_btn_click()
    {
        watch_btn_click_static();
    }

    /// <summary>
    /// Shows a rewarded ad only when "moj_singleton/admob" exists; otherwise it does nothing.
    /// </summary>
    public static void watch_btn_click_static()
    {
        if (GameObject.Find("moj_singleton/admob") != null)
        {
            GameObject.Find("moj_singleton/admob").GetComponent<admobdemo>().ukaz_rewarded();
        }
    }
    /// <summary>
    /// Flips the shared log flag and logs its new state.
    /// </summary>
    public void switch_logicko()
    {
        _moje.ukaz_log_txt = !_moje.ukaz_log_txt;
        if(_moje.ukaz_log_txt)
        {
            _moje.log("switch_logicko.............ON ");
        }
        else
        {
            _moje.log("switch_logicko.............OFF ");
        }
    }

    public void ukaz_reklamu_click()
    {
        admobdemo.ukaz_reklamu();
    }
    public void ukaz_rewarded_click()
    {
        watch_btn_click_static();
    }

    /// <summary>
    /// The target set before each transition: "levelNNN", "level_editor" or "chyba".
    /// </summary>
    [HideInInspector]
    public static string scena_po_medziscene;

    public static AsyncOperation ao2, ao3;


    /// <summary>
    /// Filled once in Start. Its list position is taken as the level index in nastav_levelky.
    /// </summary>
    private List<Transform> pole_lev_btns = new List<Transform>();

}
