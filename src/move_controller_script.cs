/*
 * Drives a ragdoll character in a Unity scene whose bodies are held to the z = 0 plane. Update
 * reads the on-screen joystick and jump button into move, move_y and vertical and handles jumping,
 * crawl toggling and hanging input. FixedUpdate turns that state into forces on the root body rb,
 * the torso and cupacik. Static flags (padanie, spadnuty, vstavanie, vysenie, cupenie) plus the
 * per-instance mrtvy form a state machine: detekcia_spadnutia and detekcia_padania make the body
 * limp, detekcia_vstavania waits for the torso to rest and then tweens it upright or into the
 * crawl pose, and chyt_sa, pusti_sa and vysplhaj_sa enter and leave hanging from
 * dotyk_konzola.konzola_go. Most pose changes are LeanTween tweens owned by trans.gameObject, so
 * cancelling that object aborts any pending pose change, while joint-spring tweens are owned by
 * imaginac. Awake must run first, since it caches every scene object by name and resets the
 * statics.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class move_controller_script : MonoBehaviour
{

    /// <summary>
    /// Torso health; detekcia_smrti_od_torsa sets mrtvy once it is 0 or below, and nothing here
    /// raises it again. It is hidden in the Inspector but other components can write it.
    /// </summary>
    [HideInInspector]
    public float torso_zivot = 100;
    public GameObject torso_rag;
    public GameObject head_rag;
    public GameObject front_arm_upper_rag;
    public GameObject front_arm_lower_rag;
    public GameObject front_hand_rag;
    public GameObject back_arm_upper_rag;
    public GameObject back_arm_lower_rag;
    public GameObject back_hand_rag;
    public GameObject front_leg_upper_rag;
    public GameObject front_leg_lower_rag;
    /// <summary>
    /// Read by detekcia_spadnutia: if this foot is still attached, its height below the head
    /// decides whether a fall ends kneeling in the crawl pose.
    /// </summary>
    public GameObject front_foot_rag;
    public GameObject back_leg_upper_rag;
    public GameObject back_leg_lower_rag;
    public GameObject back_foot_rag;

    /// <summary>
    /// When false, Update skips crawl toggling, jumping, the landing sound and the jump cooldown,
    /// and FixedUpdate skips facing flips.
    /// </summary>
    [HideInInspector]
    public bool moznost_zmenit_facing = true;
    /// <summary>
    /// Joystick dead zone for the vertical axis: below -0.5 asks for the crawl pose, above +0.5
    /// asks to stand.
    /// </summary>
    private float limit_vertical = 0.5f;
    public bool bike;

    /// <summary>
    /// Stays null if the scene has no Canvas/ovladanie object; Update then leaves move, move_y and
    /// vertical at their previous values.
    /// </summary>
    private _ovladanie ovladanie;

    /// <summary>
    /// Set once nastav_typ has run; until then Update retries every frame, waiting for a saved game
    /// or the "levelka" PlayerPrefs key.
    /// </summary>
    private bool typ_nastaveny = false;
    /// <summary>
    /// Edge detector for the jump button: cleared when a press is used for a jump or a head hop,
    /// and set again only once jump_down is false. Holding the button therefore gives one action.
    /// </summary>
    private bool jump_released = true;
    /// <summary>
    /// One-shot flag, so the ragdoll setup in Update runs on the first gameplay frame only.
    /// </summary>
    private bool ragdoll_vyrovnana = false;
    /// <summary>
    /// Static flag set in fall phase 2 when the torso drops faster than 9 units per second; when
    /// the fall ends, detekcia_padania turns it into death.
    /// </summary>
    [HideInInspector]
    public static bool smrt_padom = false;
    private PlaySound ps;
    /// <summary>
    /// Cleared by a jump; the landing sound plays once, when a foot touches down more than 1 s
    /// after the jump, and then this is set again.
    /// </summary>
    private bool zvuk_po_doskoku_uz_zaznel = true;

    /// <summary>
    /// nemam_nohy and mam_iba_jednu_ruku change how much lift and push the movement code applies
    /// and whether cupacik is pushed too.
    /// </summary>
    public bool nemam_nohy;
    public bool mam_iba_jednu_ruku;
    /// <summary>
    /// Set by detekcia_spadnutia when the head is close above the front foot, and consumed in the
    /// same call to switch cupenie to 1.
    /// </summary>
    [HideInInspector]
    public bool do_poklaku = false;
    /// <summary>
    /// External request to fall: detekcia_spadnutia and the crawl branch of FixedUpdate treat it as
    /// an instant fall and clear it.
    /// </summary>
    public bool odpadni = false;
    /// <summary>
    /// Compared against the strings "cupenie", "vlacenie" and "chodenie"; "vlacenie" makes
    /// aktivuj_nohy, aktivuj_chodidla and nastav_cupenie do nothing and doubles the crawl tipping
    /// torque.
    /// </summary>
    public string faza_ochrnutia = "nic";

    /// <summary>
    /// Static flags readable by other scripts and reset in Awake. padanie and spadnuty are set
    /// together when the body goes limp, vstavanie is true while a get-up or crawl tween runs, and
    /// vysenie is true while hanging from a ledge.
    /// </summary>
    public static bool padanie = false;
    public static bool spadnuty = false;
    public static bool vstavanie = false;
    public static bool vysenie = false;

    /// <summary>
    /// Horizontal joystick value, written every frame in Update. nastav_novy_facing and the
    /// level-complete check zero it, and after death it steers a detached head.
    /// </summary>
    public float move;
    /// <summary>
    /// Equals the joystick y like vertical, except that while hanging with the pose button down it
    /// is forced to 1, which FixedUpdate turns into a climbing force.
    /// </summary>
    private float move_y;
    private float vertical;
    /// <summary>
    /// Static; true while limb hinge springs are on. Immediate calls to hj_target_enabled set it at
    /// once, timed calls only when their damper tween completes.
    /// </summary>
    public static bool hj_isenabled = true;

    /// <summary>
    /// Filled in Awake with the four arm segments and four leg parts; aktivuj_ruky and aktivuj_nohy
    /// toggle their colliders between solid and trigger.
    /// </summary>
    public List<GameObject> pole_ruky = new List<GameObject>();
    public List<GameObject> pole_nohy = new List<GameObject>();
    public bool nutene_move;
    private Rigidbody rb;
    private Rigidbody torso_rb;
    private pankoControllerScript panko_script;

    private bool prisavka_predna2;
    private bool prisavka_zadna2;
    private ConstantForce prisavka_predna_force;
    private ConstantForce prisavka_zadna_force;
    private CapsuleCollider kapsula_predna;
    private CapsuleCollider kapsula_zadna;
    /// <summary>
    /// Main capsule on ragdoll_panko. Its center is tweened between (0, -1.88, 0) when standing,
    /// zero when limp or falling, (1.15, 0, 0) during the crawl transition and (0, 0.5, 0) when
    /// grabbing a ledge.
    /// </summary>
    public CapsuleCollider cap;
    /// <summary>
    /// Static array of active objects tagged koncatina, refreshed by refresni_pole_flip; it drives
    /// joint springs, facing constraints and type setup.
    /// </summary>
    public static GameObject[] pole_flip;
    public static GameObject[] pole_bike;
    [HideInInspector]
    public GameObject[] pole_creva;
    /// <summary>
    /// Snapshot of koncatina-tagged objects taken once in Awake. Unlike pole_flip it is never
    /// re-queried, and narovnaj_koncatiny works on it.
    /// </summary>
    private GameObject[] pole_flip_vratane_udov;

    private Transform trans;
    [HideInInspector]
    public Transform torso_trans;
    private float uhol_kapsle;
    /// <summary>
    /// Seconds accumulated in Update since the component started; detekcia_padania ignores the
    /// first 0.5 s.
    /// </summary>
    private float cas;

    /// <summary>
    /// Base horizontal speed. The movement code adds force only while |velocity.x| is below |move *
    /// speed * factor|; for example, 3.5 at full stick while standing.
    /// </summary>
    private float speed = 3.5f;
    private float maxSpeed = 10f;
    private float startTime;
    private float journeyLength;
    /// <summary>
    /// Grows every physics step and is never reset, so after the first 0.5 s narovnaj_koncatiny
    /// runs on every FixedUpdate.
    /// </summary>
    private float casovac_narovnania;

    /// <summary>
    /// Empty object created in Awake that owns only the joint-spring tweens.
    /// LeanTween.cancel(imaginac) stops them without touching the pose tweens on trans.gameObject,
    /// and the reverse also holds.
    /// </summary>
    private GameObject imaginac;
    private Transform front_stehno;
    private Transform back_stehno;
    private Transform front_laket;
    private Transform back_laket;
    [HideInInspector]
    public GameObject front_foot;
    [HideInInspector]
    public GameObject back_foot;

    private float opoz;
    /// <summary>
    /// Time spent with cupenie at 1; after 3 s FixedUpdate starts tipping the body until it falls.
    /// </summary>
    private float casovac_cupenia;

    private float trvanie_troll;
    private bool prisavka_predna = false;
    private bool prisavka_zadna = false;

    public Animator anim;
    /// <summary>
    /// Static pose state that nastav_cupenie clamps to 0 (standing) or 1 (panko01_crawl pose). Some
    /// paths set it directly to 1, leaving detekcia_vstavania to build the crawl pose.
    /// </summary>
    public static int cupenie;
    /// <summary>
    /// Set while the return-to-idle sequence after panko01_pustenie runs; it blocks that sequence
    /// and fall detection from starting again until a 0.8 s delayed call clears it.
    /// </summary>
    public static bool proces_goto_idle;

    public static GameObject front_hand_joint;
    public static GameObject back_hand_joint;
    public static GameObject front_hand;
    public static GameObject back_hand;
    public static GameObject head;
    private move_controller_script mc_script;

    private Transform hlava;
    /// <summary>
    /// Separate body that is active only in the crawl pose. It is cached before being deactivated
    /// because GameObject.Find does not return inactive objects.
    /// </summary>
    public static GameObject cupacik;
    public static Rigidbody cupacik_rb;
    /// <summary>
    /// Hang time accumulated in FixedUpdate and reset to 0 whenever not hanging; climbing up needs
    /// more than 0.5 s.
    /// </summary>
    private float trvanie_vysenia;

    private bool naspatovnik = false;
    public bool mrtvy = false;
    /// <summary>
    /// When true, a head touching the ground during a fall does not switch cupenie to 1.
    /// </summary>
    public static bool zostan_stat = false;
    [HideInInspector]
    public bool pocitaj_napo = true;

    private float move_zaloha;
    private float cas_pohybu;
    /// <summary>
    /// Per-level counters reset in Awake; skok increments pocet_skokov.
    /// </summary>
    public static int pocet_skokov;
    public static int pocet_vybuchov;
    public static int pocet_rozbiti;
    [HideInInspector]
    public static float cas_po_skoku = 1f;

    /// <summary>
    /// Cleared by each fall and restored 5 s after a standing get-up starts. While false, only the
    /// head-touch and odpadni triggers can make the character fall.
    /// </summary>
    private bool pripraveny_k_odpadnutiu = true;
    /// <summary>
    /// Lets the walk-to-idle stop zero horizontal velocity once per transition.
    /// </summary>
    private bool stopka_aplikovatelna = true;
    /// <summary>
    /// Toggled on each step sound, so footstep01 and footstep02 alternate.
    /// </summary>
    private bool krok1 = true;

    /// <summary>
    /// Fall phase: 0 none, 1 once the fall height passes vyska_faza1, 2 once it passes vyska_faza2.
    /// The torso moving upward resets it to 0.
    /// </summary>
    private int faza_fall;
    /// <summary>
    /// Time.time of the latest fall; detekcia_vstavania forces the crawl pose if the body has
    /// stayed down more than 8 s.
    /// </summary>
    public float moment_odpadnutia;
    /// <summary>
    /// Static countdown of how long the torso must rest before getting up; the private copy is the
    /// value it returns to whenever the torso moves again.
    /// </summary>
    public static float trvanie_odpadnutia;
    private float trvanie_odpadnutia_zaloha;
    /// <summary>
    /// LeanTween id of the delayed stiffness reset in skok, cancelled when grabbing a ledge.
    /// </summary>
    private int id_skoku;
    /// <summary>
    /// Id of the 3 s delayed call in nastav_cupenie that makes the legs triggers;
    /// aktivuj_nohy(true) cancels it.
    /// </summary>
    private int id_vypnutia_noh;
    
	// Use this for initialization
	private void Awake ()
    {
        // Statics keep their values across scene loads, so every static counter and flag is reset
        // here for the new level.
        _game.cas_hry = 0;

        pocet_skokov = 0;
        pocet_vybuchov = 0;
        pocet_rozbiti = 0;
        cupenie = 0;
        typ_nastaveny = false;
        smrt_padom = false;

        // The controls object is optional; every other lookup below assumes its object exists and
        // throws on a missing one.
        if (GameObject.Find("Canvas/ovladanie")!=null)
        {
            ovladanie = GameObject.Find("Canvas/ovladanie").GetComponent<_ovladanie>();
        }

        hj_isenabled = true;
        facing_right = true;
        padanie = false;
        spadnuty = false;
        vstavanie = false;
        vysenie = false;
        prisavka_predna_force = GameObject.Find("front_foot_r").GetComponent<ConstantForce>();
        prisavka_zadna_force = GameObject.Find("back_foot_r").GetComponent<ConstantForce>();
        panko_script = GameObject.Find("animacia_panko").GetComponent<pankoControllerScript>();
        kapsula_predna = GameObject.Find("front_foot_r").GetComponent<CapsuleCollider>();
        kapsula_zadna = GameObject.Find("back_foot_r").GetComponent<CapsuleCollider>();
        anim = GameObject.Find("animacia_panko").GetComponent<Animator>();
        // pole_flip and pole_flip_vratane_udov start from the same query, but only pole_flip is
        // refreshed later.
        pole_flip = GameObject.FindGameObjectsWithTag("koncatina");
        pole_bike = GameObject.FindGameObjectsWithTag("bike");
        pole_flip_vratane_udov = GameObject.FindGameObjectsWithTag("koncatina");
        pole_creva = GameObject.FindGameObjectsWithTag("ud");
        // Each ud-tagged object starts with its parent hidden.
        foreach (GameObject crevo in pole_creva)
        {
            crevo.transform.parent.gameObject.SetActive(false);
        }
        torso_trans = GameObject.Find("torso").GetComponent<Transform>();
        torso_rb = GameObject.Find("torso").GetComponent<Rigidbody>();

        // Creates the tween owner for joint springs; it exists for the lifetime of the scene.
        imaginac = new GameObject();
        head = GameObject.Find("ragdoll_panko/head");

        pole_ruky.Add(GameObject.Find("ragdoll_panko/front_arm_lower"));
        pole_ruky.Add(GameObject.Find("ragdoll_panko/front_arm_upper"));
        pole_ruky.Add(GameObject.Find("ragdoll_panko/back_arm_lower"));
        pole_ruky.Add(GameObject.Find("ragdoll_panko/back_arm_upper"));

        pole_nohy.Add(GameObject.Find("ragdoll_panko/front_leg_lower"));
        pole_nohy.Add(GameObject.Find("ragdoll_panko/front_foot_r"));
        pole_nohy.Add(GameObject.Find("ragdoll_panko/back_leg_lower"));
        pole_nohy.Add(GameObject.Find("ragdoll_panko/back_foot_r"));

        front_stehno = GameObject.Find("ragdoll_panko/front_leg_upper").transform;
        back_stehno = GameObject.Find("ragdoll_panko/back_leg_upper").transform;
        front_laket = GameObject.Find("ragdoll_panko/front_arm_lower").transform;
        back_laket = GameObject.Find("ragdoll_panko/back_arm_lower").transform;
        front_foot = GameObject.Find("ragdoll_panko/front_foot_r");
        back_foot = GameObject.Find("ragdoll_panko/back_foot_r");

        // A prefab instance is named "panko(Clone)"; renaming it lets the "panko/ragdoll_panko"
        // path below resolve.
        if (GameObject.Find("panko(Clone)")!=null)
        {
            GameObject.Find("panko(Clone)").name = "panko";
        }
        trans = GameObject.Find("panko/ragdoll_panko").GetComponent<Transform>();
        rb = trans.GetComponent<Rigidbody>();
        cap = trans.GetComponent<CapsuleCollider>();
        hlava = trans.Find("head");
        // ps stays null when the head has no gramec child.
        if (hlava.Find("gramec")!=null)
        {
            ps = hlava.Find("gramec").GetComponent<PlaySound>();
        }

        front_hand = GameObject.Find("ragdoll_panko/front_hand");
        back_hand = GameObject.Find("ragdoll_panko/back_hand");
        front_hand_joint = GameObject.Find("ragdoll_panko/front_hand_joint");
        back_hand_joint = GameObject.Find("ragdoll_panko/back_hand_joint");
        // Hand joints stay inactive until chyt_sa attaches them to a ledge.
        front_hand_joint.SetActive(false);
        back_hand_joint.SetActive(false);

        mc_script = trans.GetComponent<move_controller_script>();

        front_foot = GameObject.Find("ragdoll_panko/front_foot_r");
        back_foot = GameObject.Find("ragdoll_panko/back_foot_r");
        torso_rb = GameObject.Find("torso").GetComponent<Rigidbody>();

        cupacik = GameObject.Find("cupacik");
        cupacik_rb = cupacik.GetComponent<Rigidbody>();
        cupacik.SetActive(false);

        // Starts with limb springs on immediately at 600/40 and hj_isenabled true.
        hj_target_enabled(true, 0, false);
    }

    private void Update()
    {
        // Checks both the current and the next animator state, so the flag also switches during a
        // blend into those animations.
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("panko01_vstavanie") ||
            anim.GetNextAnimatorStateInfo(0).IsName("panko01_vstavanie") ||
            anim.GetCurrentAnimatorStateInfo(0).IsName("panko01_skok") ||
            anim.GetNextAnimatorStateInfo(0).IsName("panko01_skok"))
        {
            pocitaj_napo = false;
        }
        else
        {
            pocitaj_napo = true;
        }
        cas += Time.deltaTime;

        // Retried each frame because the saved-game flag or the PlayerPrefs key may appear after
        // Awake.
        if (!typ_nastaveny)
        {
            if (_menu.hra_ulozena == true || PlayerPrefs.HasKey("levelka"))
            {
                nastav_typ();
            }
        }

        // In the menu scene only pocitaj_napo, cas and the type setup run; the character takes no
        // input.
        if (SceneManager.GetActiveScene().name == "_menu")
        {
            return;
        }

        // Delayed to the first gameplay frame so it also runs after the menu scene is left.
        if (!ragdoll_vyrovnana)
        {
            ragdoll_vyrovnana = true;
            vyrovnaj_ragdoll();
            narovnaj_koncatiny();
        }

        if (ovladanie != null)
        {
            move = ovladanie.joystick01_vec().x;
            move_y = ovladanie.joystick01_vec().y;
            vertical = ovladanie.joystick01_vec().y;
        }
        if (ovladanie != null && ovladanie.jump_down == false)
        {
            jump_released = true;
        }

        // After the level-complete flag is set, a living character gets no input.
        if (_game.well_done_vybehlo && !mrtvy)
        {
            move = 0;
            move_y = 0;
            vertical = 0;
        }

        // Death handling runs before any control code and returns every frame. The first frame,
        // detected by the animator still being enabled, drops mass to 1 and drag to 0, cancels
        // pose tweens, turns off the animator and unfreezes z rotation.
        if (mrtvy)
        {
            cap.enabled = false;
            if (anim.enabled == true)
            {
                rb.mass = 1;
                rb.drag = 0;

                LeanTween.cancel(trans.gameObject);
                anim.enabled = false;
                rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
            }
            return;
        }

        // Grounded controls run only when the character is not limp, falling or getting up.
        if (mrtvy == false && padanie == false && spadnuty == false && vstavanie == false)
        {
            if (!anim.GetCurrentAnimatorStateInfo(0).IsName("panko01_vstavanie") && !vysenie)
            {
                // The animator Speed parameter is 1 only when the stick is past 0.5 and the joints
                // are stiff; otherwise it is 0.
                if (Mathf.Abs(move) > 0.5f && hj_isenabled && vstavanie == false && spadnuty == false && padanie == false)
                {
                    anim.SetFloat("Speed", Mathf.Sign(1) * 1);
                }
                else
                {
                    anim.SetFloat("Speed", 0);
                }

                if (_game.well_done_vybehlo == false)
                {
                    if (moznost_zmenit_facing)
                    {
                        // Down stick raises cupenie only from 0, so holding it calls
                        // nastav_cupenie once.
                        if (vertical < -1 * limit_vertical && cupenie < 1)
                        {
                            cupenie++;
                            nastav_cupenie();
                        }

                        // A jump needs all of: cupenie 0, a foot that has been off the ground less
                        // than 0.5 s, a fresh press and more than 1.5 s since the last jump.
                        // Clearing jump_down consumes the press.
                        if (ovladanie != null && ovladanie.jump_down)
                        {
                            if (cupenie == 0)
                            {
                                if (back_foot.GetComponent<dotyk_koncatina>().cas_nedotyku < 0.5f || front_foot.GetComponent<dotyk_koncatina>().cas_nedotyku < 0.5f)
                                {
                                    if (jump_released)
                                    {
                                        if (cas_po_skoku > 1.5f)
                                        {
                                            ovladanie.jump_down = false;
                                            jump_released = false;
                                            skok();
                                            pocitaj_napo = false;
                                            cas_po_skoku = 0;
                                            zvuk_po_doskoku_uz_zaznel = false;
                                        }
                                    }
                                }
                            }
                        }

                        // The cooldown only advances while this branch runs, so it pauses while
                        // limp, getting up, hanging or when facing changes are disallowed.
                        cas_po_skoku += Time.deltaTime;
                        if (cas_po_skoku > 1)
                        {

                            if (front_foot.GetComponent<dotyk_koncatina>().dotyk || back_foot.GetComponent<dotyk_koncatina>().dotyk)
                            {
                                if (zvuk_po_doskoku_uz_zaznel == false)
                                {
                                    ps.zahraj_shot("telo_hit01");
                                    zvuk_po_doskoku_uz_zaznel = true;
                                }

                            }
                        }

                        // Up stick lowers cupenie every frame it is held. From 1 it goes to 0 and
                        // nastav_cupenie stands the character up; the next frame it goes to -1,
                        // and nastav_cupenie resets it to 0 and returns early, so the stand-up
                        // runs once.
                        if (vertical > limit_vertical && faza_ochrnutia != "cupenie" && faza_ochrnutia != "vlacenie")
                        {
                            cupenie--;
                            print("cupenie: " + cupenie);
                            nastav_cupenie();
                        }
                    }
                }
            }
        }

        // While hanging, the pose button (when _ovladanie.pose_btn_vyfarbeny is false) forces
        // move_y to 1, and a fresh jump press lets go of the ledge.
        if (vysenie)
        {
            if (ovladanie != null && ovladanie.pose_down && !_ovladanie.pose_btn_vyfarbeny)
            {
                move_y = 1;
            }
            if (ovladanie != null && ovladanie.jump_down)
            {
                if (jump_released)
                {
                    pusti_sa();
                }
            }

            // Climbs up once the front hand joint is more than 2 units from the head horizontally,
            // the root's z angle is above 70 and the hang has lasted over 0.5 s. eulerAngles.z is
            // in 0..360, so any angle above 70, such as 290, qualifies.
            float vzd_ruky_x = Mathf.Abs(front_hand_joint.transform.position.x - hlava.position.x);
            if (vzd_ruky_x > 2)
            {
                if (Mathf.Abs(trans.eulerAngles.z) > 70 && trvanie_vysenia>0.5f)
                {
                    vysplhaj_sa();
                }
            }
        }
    }

    private void FixedUpdate()
    {
        // The animation controller raises chytenie_sa; clearing it first makes each request start
        // chyt_sa once.
        if (panko_script.chytenie_sa == true)
        {
            panko_script.chytenie_sa = false;
            chyt_sa();
        }

        // Repeated every physics step after death until _game reports the failed or well-done
        // state; each pass also turns the joints limp and stops the falling sound.
        if (mrtvy && !_game.failed_vybehlo && !_game.well_done_vybehlo)
        {
            Camera.main.GetComponent<_game>().failed_prid();

            hj_target_enabled(false, 0, false);
            zastav_falling();
        }

        if (mrtvy)
        {
            if (cupacik.activeSelf)
            {
                cupacik.SetActive(false);
            }
        }

        anim.SetFloat("Speed_y", rb.velocity.y);

        // After death, a head whose napatie_skript reports it off the body is steered with the
        // stick. For example, move 1 gives torque -12 about z and a push of 5 to the right while
        // its |velocity.x| is under 5.
        if (mrtvy && head.GetComponent<napatie_skript>().mimo_tela)
        {
            hlava.GetComponent<Rigidbody>().AddTorque(new Vector3(0, 0, move * -12));
            if (Mathf.Abs(hlava.GetComponent<Rigidbody>().velocity.x) < 5)
            {
                hlava.GetComponent<Rigidbody>().AddForce(Vector3.right * 5 * move);
            }

            if (ovladanie != null && ovladanie.jump_down)
            {
                if (hlava.GetComponent<dotyk_koncatina>().dotyk)
                {
                    if (jump_released)
                    {
                        jump_released = false;
                        // A fresh jump press hops the head only when it touches something. The
                        // velocity is set to 2 upward, and the queued force is added on top in the
                        // next simulation step.
                        hlava.GetComponent<Rigidbody>().AddForce(Vector3.up * 200);
                        hlava.GetComponent<Rigidbody>().velocity = Vector3.up * 2;
                    }
                }
            }
        }

        // Returns to idle after the release animation when not crawling, the fall height is below
        // phase 1 and no other state is active.
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("panko01_pustenie") && proces_goto_idle == false
            && cupenie == 0 && detektor_padu_skript.vyska_padu < detektor_padu_skript.vyska_faza1 && !spadnuty
             && !padanie && !vstavanie && !vysenie)
        {
            proces_goto_idle = true; // set here so the block runs once; the delayed call below clears it
            naspatovnik = true;
            // Rotation is frozen, and the body straightens to z 0 over 1.2 s while the capsule
            // slides from zero to the standing center over 1.5 s after 0.5 s. At 0.8 s legs and
            // feet become solid again.
            rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
            LeanTween.cancel(trans.gameObject);

            anim.SetTrigger("goto_pustenie_idle");

            LeanTween.cancel(trans.gameObject);
            // The center is zeroed first so the capsule tween starts from zero.
            cap.center = Vector3.zero;
            LeanTween.rotateZ(trans.gameObject, -0f, 1.2f).setDelay(0).setOnComplete(() =>
            {
                naspatovnik = false;
            });
            LeanTween.value(trans.gameObject, cap.center, new Vector3(0, -1.88f, 0), 1.5f).setDelay(0.5f).setOnUpdate((Vector3 val) =>
            {
                cap.center = val;
            }).setOnComplete(() =>
            {
            });

            if (proces_goto_idle)
            {
                LeanTween.delayedCall(0.8f, () =>
                {
                    print("geodude");
                    aktivuj_nohy(true);
                    aktivuj_chodidla(true);
                    rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
                    proces_goto_idle = false;
                });
            }
        }

        if (vysenie)
        {
            trvanie_vysenia += Time.deltaTime;
        }
        else
        {
            trvanie_vysenia = 0;
        }

        // Once past 0.5 s this calls narovnaj_koncatiny every step, keeping all limbs on the z = 0
        // plane.
        casovac_narovnania += Time.deltaTime;
        if (casovac_narovnania > 0.5f)
        {
            narovnaj_koncatiny();
        }

        // Climbing push while hanging, applied only while |rb.velocity.y| < |move_y * speed / 2|.
        // With move_y 1 that limit is 1.75, and the torso gets a local force of (70, 350, 0). A
        // positive quaternion z adds torque that turns it back.
        if (vysenie)
        {
            if (Mathf.Abs(rb.velocity.y) < Mathf.Abs(move_y * speed / 2))
            {
                torso_rb.AddRelativeForce(new Vector3(move_y * speed * 20, move_y * speed * 100, 0));
                if (rb.rotation.z > 0)
                {
                    torso_rb.AddTorque(new Vector3(0, 0, rb.rotation.z * -10));
                }
            }
        }

        if (cupenie == 1)
        {
            casovac_cupenia += Time.deltaTime;
        }
        else
        {
            casovac_cupenia = 0;
        }

        // After more than 3 s in the crawl pose, or on an odpadni request, the body is torqued
        // toward z 290, twice as hard in "vlacenie". At z 250 the torque is (290 - 250) * 2 = 80.
        // Below 210 (290 - 80), or on odpadni, the body goes limp and the legs become solid.
        if (cupenie == 1 && !vysenie && !mrtvy)
        {
            if (casovac_cupenia > 3 || odpadni == true)
            {
                if (vstavanie == false)
                {
                    rb.AddRelativeTorque(new Vector3(0, 0, 290 - rb.rotation.eulerAngles.z) * 2);
                    if (faza_ochrnutia == "vlacenie")
                    {
                        rb.AddRelativeTorque(new Vector3(0, 0, 290 - rb.rotation.eulerAngles.z) * 2);
                    }

                    if (rb.rotation.eulerAngles.z < 290 - 80 || odpadni)
                    {
                        odpadni = false;
                        print("spadnutie pri cupeni - pri nakloneni");
                        casovac_cupenia = 0;
                        rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
                        hj_target_enabled(false, 0, false);

                        padanie = true;
                        spadnuty = true;

                        aktivuj_nohy(true);
                        cupacik.SetActive(false);
                    }
                }
            }
        }
        
        // Movement and facing run only when the character is not limp, getting up or dead; hanging
        // still reaches the movement code.
        if (padanie == false && vstavanie == false && mrtvy == false)
        {
            if (mrtvy == false && vysenie == false)
            {
                if (moznost_zmenit_facing)
                {

                    if (!anim.GetCurrentAnimatorStateInfo(0).IsName("panko01_pustenie"))
                    {
                        if (!anim.GetCurrentAnimatorStateInfo(0).IsName("panko01_hang"))
                        {
                            // Flips facing when the stick is beyond 0.25 against the current
                            // facing (y 180 means facing left). With the stick at exactly 0, a
                            // MiniRight or MiniLeft swipe against the facing also flips it. The y
                            // angle is rounded before comparing.
                            if (Mathf.Abs(move) > 0.25
                                && (move > 0 && Mathf.Round(rb.transform.eulerAngles.y) == 180
                                    || move < 0 && Mathf.Round(rb.transform.eulerAngles.y) == 0)
                                || Mathf.Abs(move) == 0 && ((
                                    SwipeManager.direction == Swipes.MiniRight &&
                                    Mathf.Round(rb.transform.eulerAngles.y) == 180) ||
                                    (SwipeManager.direction == Swipes.MiniLeft && Mathf.Round(rb.transform.eulerAngles.y) == 0)))
                            {
                                facing_right = !facing_right;
                                nastav_novy_facing();
                            }
                        }
                    }
                }
            }

            if (move != 0)
            {
                // The crawl pose cuts the speed cap to 70 percent, and hanging cuts the push force
                // to 60 percent.
                float speed_faktor = 1;
                if (cupenie == 1)
                {
                    speed_faktor = 0.7f;
                }
                float churanie_faktor = 1;
                if (vysenie)
                {
                    churanie_faktor = 0.6f;
                }

                // No forces are added while the animator is blending between states.
                if (!anim.IsInTransition(0))
                {
                    float abs_velocity_y = Mathf.Abs(rb.velocity.y);

                    // Lift force: 150 normally, 500 when vertical speed is below 0.25. That
                    // low-speed case drops back to 150 in the crawl pose and to 50 without legs,
                    // and the leg check wins when both apply.
                    float upvel = 150;
                    if (abs_velocity_y < 0.25f)
                    {
                        upvel = 500; // toto je aby sa zachranili jej nasledky ak je side collision s kapsulou
                        if (cupenie == 1)
                        {
                            upvel = 150;
                        }
                        if (nemam_nohy)
                        {
                            upvel = 50;
                        }
                    }

                    // Walking or hanging push. At full stick a standing body gets 350 on x plus
                    // the lift while |velocity.x| < 3.5. A hanging one pushes the torso with 3.5 *
                    // 150 * 0.6 = 315 and no cap.
                    if ((cupenie == 0 || vysenie) && Mathf.Abs(vertical) < 0.8f && Mathf.Abs(move) > 0.5f)
                    {
                        if (vysenie == false)
                        {
                            if (Mathf.Abs(rb.velocity.x) < Mathf.Abs(move * speed*speed_faktor))
                            {
                                rb.AddForce(new Vector3(move * speed * 100 * churanie_faktor, upvel, 0));
                            }
                        }
                        else
                        {
                            torso_rb.AddForce(new Vector3(move * speed * 150 * churanie_faktor, 0, 0));
                        }
                    }
                    else
                    {
                        // Crawl push, taken only while cupacik is active and faza_ochrnutia is not
                        // "chodenie". The cap is 3.5 * 0.7 = 2.45 at full stick, or 0.875 with one
                        // arm. A legged body gets 175 on x at its own position, and cupacik gets
                        // the same push while its upward speed is at most 2.
                        if (cupacik.activeSelf && faza_ochrnutia != "chodenie")
                        {
                            float faktor_cupeni = speed_faktor;
                            if (mam_iba_jednu_ruku)
                            {
                                faktor_cupeni = 0.25f;
                            }

                            if (Mathf.Abs(rb.velocity.x) < Mathf.Abs(move * speed * faktor_cupeni))
                            {
                                if (nemam_nohy == false)
                                {
                                    rb.AddForceAtPosition(new Vector3(move * speed * 50 * churanie_faktor, upvel, 0), rb.position - Vector3.up * 0);
                                }
                                if (nemam_nohy || mam_iba_jednu_ruku) // lebo ked jedna ruka a hodi si bodysuit a kapsulu, tak sa pankovi nachedza na jednu stranu, co nechceme
                                {
                                    if (cupacik_rb.velocity.y <= 2)
                                    {
                                        cupacik_rb.AddForce(new Vector3(move * speed * 50 * churanie_faktor, upvel, 0));
                                    }
                                }
                            }
                        }
                    }

                    // If the stick is held but the torso moves under 1 unit per second for more
                    // than 1 s, the swipe direction is reset to Tap, so a stale MiniLeft or
                    // MiniRight swipe can no longer flip facing.
                    if (Mathf.Abs(move) > 0.5f)
                    {
                        if (Mathf.Abs(torso_rb.velocity.x) < 1)
                        {
                            cas_pohybu += Time.deltaTime;
                            if (cas_pohybu > 1)
                            {
                                print("dlhe narazanie do steny => zastavenie");
                                SwipeManager.direction = Swipes.Tap;
                                cas_pohybu = 0;
                            }
                        }
                        else
                        {
                            cas_pohybu = 0;
                        }
                    }
                    else
                    {
                        cas_pohybu = 0;
                    }
                }
                // When walk starts blending into idle, horizontal velocity is zeroed once;
                // stopka_aplikovatelna rearms once the next state is something else.
                if (anim.GetCurrentAnimatorStateInfo(0).IsName("panko01_walk"))
                {
                    if (anim.GetNextAnimatorStateInfo(0).IsName("panko01_idle"))
                    {
                        if (stopka_aplikovatelna)
                        {
                            stopka_aplikovatelna = false;
                            print("stopka");
                            rb.velocity = new Vector3(0, rb.velocity.y, 0);
                        }
                    }
                    else
                    {
                        stopka_aplikovatelna = true;
                    }

                }
            }

            // Fall detection runs only when standing and not in the crawl, jump, release or hang
            // animations, nor during the return to idle.
            if (cupenie == 0)
            {
                if (!anim.GetCurrentAnimatorStateInfo(0).IsName("panko01_crawl")
                && !anim.GetCurrentAnimatorStateInfo(0).IsName("panko01_skok")
                && !anim.GetCurrentAnimatorStateInfo(0).IsName("panko01_pustenie") && !anim.GetCurrentAnimatorStateInfo(0).IsName("panko01_hang")
                && !proces_goto_idle
                && vysenie == false)
                {
                    detekcia_spadnutia();
                }
            }

            // Foot suction forces follow the flags set by the animation controller every step.
            prisavka_predna2 = panko_script.prisavka_predna;
            prisavka_zadna2 = panko_script.prisavka_zadna;

            prisavka_predna_force.enabled = prisavka_predna2;
            prisavka_zadna_force.enabled = prisavka_zadna2;

            // Both foot capsules default to on; only a walk faster than 0.25 lets the suction
            // flags switch them off.
            kapsula_predna.enabled = true;
            kapsula_zadna.enabled = true;

            if (vstavanie == false && spadnuty == false && padanie == false)
            {
                if (anim.GetCurrentAnimatorStateInfo(0).IsName("panko01_walk"))
                {
                    if (rb.velocity.magnitude > 0.25f) // toto by malo zabranit trhavemu pohybu
                    {
                        kapsula_predna.enabled = prisavka_predna2;
                        kapsula_zadna.enabled = prisavka_zadna2;
                        cap.enabled = true;
                    }
                    else
                    {
                        kapsula_predna.enabled = true;
                        kapsula_zadna.enabled = true;
                        cap.enabled = true;
                    }
                }
                else
                {
                    kapsula_predna.enabled = true;
                    kapsula_zadna.enabled = true;
                    cap.enabled = true;
                }

                // While hanging, the main capsule is a trigger so it does not collide with the
                // ledge.
                if (vysenie)
                {
                    cap.isTrigger = true;
                }
                else
                {
                    cap.isTrigger = false;
                }
            }
            else
            {
                kapsula_predna.enabled = true;
                kapsula_zadna.enabled = true;
            }
        }



        // These run every physics step regardless of the state above, including after death.
        detekcia_padania();
        detekcia_vstavania();
        detekcia_smrti_od_torsa();
    }

    /// <summary>
    /// One-way: nothing in this class sets mrtvy back to false.
    /// </summary>
    public void detekcia_smrti_od_torsa()
    {
        if (torso_zivot <= 0)
        {
            mrtvy = true;
        }
    }

    /// <summary>
    /// Flips the character around the y axis in place.
    /// </summary>
    public void nastav_novy_facing()
    {
        // Zeroing the input for the rest of this physics step keeps the movement code that follows
        // from pushing with the old stick value.
        move = 0;
        move_y = 0;
        vertical = 0;

        nastav_facing_offset();

        // Constraints are lifted before the root is rotated, then reapplied: z position for every
        // limb, plus x and y rotation for any object whose name contains "foot".
        foreach (GameObject q in pole_flip)
        {
            q.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        }

        if (facing_right == false)
        {
            rb.transform.eulerAngles = new Vector3(0, 180, rb.transform.eulerAngles.z);

            // In the crawl pose with legs, the body is also shifted 1 unit toward the new facing.
            if (cupenie == 1 && nemam_nohy == false)
            {
                rb.transform.position += new Vector3(-1, 0, 0);
            }
        }
        else
        {
            rb.transform.eulerAngles = new Vector3(0, 0, rb.transform.eulerAngles.z);

            if (cupenie == 1 && nemam_nohy == false)
            {
                rb.transform.position += new Vector3(1, 0, 0);
            }
        }

        foreach (GameObject q in pole_flip)
        {
            q.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ;
            if (q.name.IndexOf("foot") > -1)
            {
                q.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
            }
        }

    }

    /// <summary>
    /// Reads the fall height from detektor_padu_skript and steps faza_fall through its phases.
    /// </summary>
    private void detekcia_padania()
    {
        if (cas < 0.5f)
        {
            return;
        }

        // The root weighs 10 before phase 2 and 0.1 during it.
        if (faza_fall < 2)
        {
            rb.mass = 10;
        }
        else
        {
            rb.mass = 0.1f;
        }

        // Entering phase 1 centers and disables the main capsule. In the crawl pose it plays the
        // release animation and, unless "vlacenie", requests a fall through odpadni.
        if (detektor_padu_skript.vyska_padu > detektor_padu_skript.vyska_faza1 && faza_fall == 0)
        {
            faza_fall = 1;
            print("faza_fall = " + faza_fall);
            if (cupenie == 1)
            {
                anim.Play("panko01_pustenie");
                ps.zahraj_shot("telo_hit01");
            }
            cap.center = new Vector3(0, 0, 0);
            cap.enabled = false;

            if (cupenie == 1 && faza_ochrnutia != "vlacenie")
            {
                odpadni = true;
            }
        }

        float rychlost_y = torso_rb.velocity.y;

        // A drop faster than 9 units per second in phase 2 arms fall death once, rotates this
        // object to z 90 over 1 s and starts the falling sound.
        if (rychlost_y < -9 && faza_fall == 2 && smrt_padom == false)
        {
            smrt_padom = true;
            print("smrt_padom = true;");
            LeanTween.rotateZ(gameObject, 90, 1);
            zahraj_falling();
        }



        // Entering phase 2 makes the body limp with a 2 s rest countdown. The hurt sound plays
        // here only when the drop is slower than 9 units per second, since faster drops already
        // play the falling sound.
        if (detektor_padu_skript.vyska_padu > detektor_padu_skript.vyska_faza2 && faza_fall == 1)
        {
            print("faza_fall = 2 - rychlost padania = " + rychlost_y);
            faza_fall = 2;
            if (rychlost_y > -9)
            {
                zahraj_hurt();
            }

            nastav_trvanie_odpadnutia(2);
            rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
            hj_target_enabled(false, 0, false);

            padanie = true;
            spadnuty = true;
            anim.Play("panko01_idle");
        }

        // A fall height above 100 kills outright and detaches the camera from the body.
        if (detektor_padu_skript.vyska_padu > 100)
        {
            mrtvy = true;
            Camera.main.GetComponent<Awesome2DCamera>().target = null;
        }

        // Any upward torso motion during phase 1 cancels the fall, returns to phase 0 and plays
        // the release animation with a hit sound.
        if (faza_fall == 1)
        {
            if (torso_rb.velocity.y > 0)
            {
                LeanTween.value(trans.gameObject, cap.center, new Vector3(0, -1.88f, 0), 0.4f).setDelay(0).setOnUpdate((Vector3 val) =>
                {
                });

                faza_fall = 0;
                if (cupenie == 0)
                {
                    anim.Play("panko01_pustenie");
                    ps.zahraj_shot("telo_hit01");
                }
                if (cupenie == 1)
                {
                    anim.Play("panko01_pustenie");
                    ps.zahraj_shot("telo_hit01");
                }
            }
        }

        // Phase 2 ends when the torso starts moving up, as on a bounce at landing. If smrt_padom
        // was armed, the character dies, head health is set to 5, and front elbow and front thigh
        // health are set to 0.
        if (faza_fall == 2)
        {
            if (torso_rb.velocity.y > 0)
            {
                faza_fall = 0;
                zastav_falling();
                zahraj_hurt();
                zahraj_telo_hit();

                if (smrt_padom)
                {
                    zahraj_kost();
                    mrtvy = true;
                    hlava.GetComponent<napatie_skript>().zivot = 5;

                    front_laket.GetComponent<napatie_skript>().zivot = 0;
                    front_stehno.GetComponent<napatie_skript>().zivot = 0;
                }
            }
        }
    }

    /// <summary>
    /// Decides whether the standing body tips over, then makes it limp.
    /// </summary>
    private void detekcia_spadnutia()
    {
        if (vstavanie)
        {
            return;
        }

        if (vysenie)
        {
            return;
        }

        // Horizontal offset between the feet midpoint and the torso origin. Feet at x 0 and 1 give
        // a midpoint of 0.5; a torso at x 2 gives 1.5, which passes the 1.3 test.
        float stred_nohy_x = 0.5f * (kapsula_predna.transform.position.x + kapsula_zadna.transform.position.x);
        float stred_torsa_x = torso_trans.TransformPoint(0, 0, 0).x;
        float rozdiel = Mathf.Abs(stred_nohy_x - stred_torsa_x);
        uhol_kapsle = trans.rotation.eulerAngles.z;

        // Falls on a large imbalance (over 1.3, only when pripraveny_k_odpadnutiu is set), on a
        // small one (over 0.2) while the head touches something, or on an odpadni request.
        if ((pripraveny_k_odpadnutiu && rozdiel > 1.3f && padanie == false && cupenie == 0)
            || (rozdiel > 0.2f && padanie == false && cupenie == 0 && hlava.GetComponent<dotyk_koncatina>().dotyk)
            || odpadni)
        {
            LeanTween.cancel(trans.gameObject);
            cap.center = Vector3.zero;
            moment_odpadnutia = Time.time;
            print("spadol som......");
            // Logged before odpadni is cleared, because vyhodnot_dovod reads it.
            vyhodnot_dovod(rozdiel);

            odpadni = false;

            pripraveny_k_odpadnutiu = false;

            zahraj_hurt_odpadni();

            cupacik.SetActive(false);
            rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
            padanie = true;
            spadnuty = true;

            hj_target_enabled(false, 0, false);

            // If the front foot is still attached and the head is less than 3.2 above it, the fall
            // ends kneeling. That, or a head touch without zostan_stat, sets cupenie to 1
            // directly, so detekcia_vstavania later builds the crawl pose rather than standing up.
            if (cupenie == 0 && front_foot_rag.GetComponent<napatie_skript>().mimo_tela == false)
            {
                if (head.transform.position.y - front_foot_rag.transform.position.y < 3.2f)
                {
                    do_poklaku = true;
                }
            }

            if (head.GetComponent<dotyk_koncatina>().dotyk && !zostan_stat)
            {
                cupenie = 1;
            }
            if (do_poklaku)
            {
                cupenie = 1;
                do_poklaku = false;
            }
        }
    }

    /// <summary>
    /// Sets the rest countdown and the value it refills to whenever the torso moves again.
    /// </summary>
    public void nastav_trvanie_odpadnutia(float trvanie)
    {
        trvanie_odpadnutia = trvanie;
        trvanie_odpadnutia_zaloha = trvanie;
    }

    /// <summary>
    /// Runs only while limp and alive, and starts the get-up once the torso has rested long enough.
    /// </summary>
    private void detekcia_vstavania()
    {
        if (!spadnuty || mrtvy)
        {
            return;
        }
        float cas_od_odpadnutia = Time.time - moment_odpadnutia;

        // After 8 s down with the torso slower than 5, the crawl pose is forced: velocity and
        // countdown are zeroed, so the crawl branch below can start in this same step.
        if (cas_od_odpadnutia > 8)
        {
            if (torso_rb.velocity.magnitude < 5)
            {
                moment_odpadnutia = Time.time;
                cupenie = 1;
                torso_rb.velocity = Vector3.zero;
                print("idem na styry, som prilis dlho spadnuty");
                trvanie_odpadnutia = 0;
                vstavanie = false;
            }
        }

        // The countdown runs only while the torso is nearly still (under 0.1). Any motion refills
        // it, so a 2 s value needs 2 s of continuous rest.
        if (torso_rb.velocity.magnitude < 0.1f)
        {
            trvanie_odpadnutia -= Time.deltaTime;
            if (trvanie_odpadnutia <= 0)
            {
                trvanie_odpadnutia = 0;
            }
        }
        else
        {
            trvanie_odpadnutia = trvanie_odpadnutia_zaloha;
        }

        // Stand-up timeline: the body rotates upright from 0.5 s to 2 s, then plays idle and makes
        // the feet solid. The capsule moves to the standing center from 2 s to 3 s, after which
        // the limp flags clear. Joints stiffen over 0.7 s from 0.6 s, and the large-imbalance fall
        // is re-armed at 5 s.
        if (cupenie == 0)
        {
            if (torso_rb.velocity.magnitude < 0.2f && trvanie_odpadnutia == 0 && vstavanie == false)
            {
                LeanTween.cancel(trans.gameObject);

                zastav_falling();

                rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
                LeanTween.rotateZ(trans.gameObject, 0, 1.5f).setDelay(0.5f).setOnComplete(() =>
                {
                    anim.SetTrigger("goto_idle");
                    anim.Play("panko01_idle");
                    print("goto_idle");
                    aktivuj_chodidla(true);
                });


                LeanTween.value(trans.gameObject, cap.center, new Vector3(0, -1.88f, 0), 1).setOnUpdate((Vector3 val) =>
                {
                    cap.center = val;
                }).setDelay(2).setOnComplete(() =>
                {
                    rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
                    vstavanie = false;
                    spadnuty = false;
                    padanie = false;

                });

                // Set at once so this block does not start again while the tweens run.
                vstavanie = true;
                anim.SetTrigger("vstavaj");
                aktivuj_nohy(true);
                aktivuj_chodidla(true);
                faza_fall = 0;
                LeanTween.delayedCall(trans.gameObject, 0.6f, () =>
                {
                    hj_target_enabled(true, 0.7f, false);
                });
                LeanTween.delayedCall(trans.gameObject, 5, () =>
                {
                    pripraveny_k_odpadnutiu = true;

                });
                nastav_trvanie_odpadnutia(0);
            }
        }

        // Crawl timeline: joints go limp, the crawl animation restarts, and the body rotates to z
        // 290 over 2 s. The capsule moves to (1.15, 0, 0) from 1 s to 2 s, and only then does
        // cupacik activate and the flags clear. Legs turn into triggers at once and joints stiffen
        // over 1 s from 1 s.
        if (cupenie == 1 && !vysenie)
        {
            if (torso_rb.velocity.magnitude < 0.2f && trvanie_odpadnutia == 0 && vstavanie == false)
            {
                LeanTween.cancel(trans.gameObject);
                zastav_falling();

                hj_target_enabled(false, 0, false);
                anim.Play("panko01_crawl", 0, 0);
                rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
                LeanTween.rotateZ(trans.gameObject, (290), 2f).setDelay(0).setOnComplete(() =>
                {
                    rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
                }
                );

                LeanTween.value(trans.gameObject, cap.center, new Vector3(1.15f, 0f, 0), 1).setOnUpdate((Vector3 val) =>
                {
                    // Holding the crawl timer at 0 during the tween makes the 3 s tipping check
                    // count from the end of the transition.
                    casovac_cupenia = 0;
                    cap.enabled = true;
                    cap.center = val;
                }).setDelay(1).setOnComplete(() =>
                {
                    cupacik.SetActive(true);
                    vstavanie = false;
                    spadnuty = false;
                    padanie = false;

                    cap.center = Vector3.zero;
                });
                vstavanie = true;
                aktivuj_nohy(false);
                faza_fall = 0;
                LeanTween.delayedCall(trans.gameObject, 1, () =>
                {
                    hj_target_enabled(true, 1f, false);
                });

                nastav_trvanie_odpadnutia(0);
            }
        }
    }

    /// <summary>
    /// Turns limb hinge springs on or off. cas_hj 0 applies at once and cancels pending spring
    /// tweens; a non-zero value tweens instead. tuhe selects 800/220 rather than 600/40, and
    /// turning off always zeroes the capsule center.
    /// </summary>
    public void hj_target_enabled(bool zap, float cas_hj, bool tuhe)
    {
        float spring = 600;
        float damper = 40;
        if (tuhe == true)
        {
            spring = 800;
            damper = 220;
        }
        if (cas_hj == 0)
        {
            LeanTween.cancel(imaginac);
        }
        if (zap == false)
        {
            cap.center = new Vector3(0, 0, 0);
        }

        foreach (GameObject q in pole_flip)
        {
            HingeJointTarget hjt = q.GetComponent<HingeJointTarget>();
            HingeJoint hj = q.GetComponent<HingeJoint>();

            if (hjt != null && hj != null)
            {
                if (cas_hj == 0)
                {
                    if (zap)
                    {
                        hj.useLimits = true;
                        // JointSpring is a struct, so it is copied, changed and written back;
                        // editing hj.spring in place would have no effect.
                        JointSpring spr = hj.spring;
                        spr.spring = spring;
                        spr.damper = damper;
                        hj.spring = spr;

                        hj_isenabled = true;
                    }

                    if (zap == false)
                    {
                        JointSpring spr = hj.spring;
                        spr.spring = 0;
                        spr.damper = 0;
                        hj.spring = spr;

                        hj_isenabled = false;
                    }
                }
                if (cas_hj != 0)
                {
                    if (zap == true)
                    {
                        hj.useLimits = true;
                        // Both tweens capture the same local spr, so each write carries the other
                        // tween's latest value. hj_isenabled changes only when the damper tween
                        // completes.
                        JointSpring spr = hj.spring;
                        LeanTween.value(imaginac, spr.spring, spring, cas_hj).setOnUpdate((float val) =>
                        {
                            spr.spring = val;

                            // A limb destroyed mid-tween compares equal to null in Unity, so the
                            // write is skipped.
                            if (hj != null)
                            {
                                hj.spring = spr;
                            }
                        });
                        LeanTween.value(imaginac, spr.damper, damper, cas_hj).setOnUpdate((float val) =>
                        {
                            spr.damper = val;

                            if (hj != null)
                            {
                                hj.spring = spr;
                            }
                        }).setOnComplete(() =>
                        {
                            hj_isenabled = true;
                        });
                    }

                    // Fading out ignores cas_hj and always takes 1 s.
                    if (zap == false)
                    {
                        JointSpring spr = hj.spring;
                        LeanTween.value(imaginac, spr.spring, 0, 1).setOnUpdate((float val) =>
                        {
                            spr.spring = val;

                            if (hj != null)
                            {
                                hj.spring = spr;
                            }
                        });
                        LeanTween.value(imaginac, spr.damper, 0, 1).setOnUpdate((float val) =>
                        {
                            spr.damper = val;

                            if (hj != null)
                            {
                                hj.spring = spr;
                            }
                        }).setOnComplete(() =>
                        {
                            hj_isenabled = false;
                        });

                    }
                }
            }
        }
    }

    /// <summary>
    /// Pins every limb to z = 0 and forces its y rotation to 0 or 180.
    /// </summary>
    private void narovnaj_koncatiny()
    {
        foreach (GameObject q in pole_flip_vratane_udov)
        {
            // Limbs still tagged koncatina take their y angle from facing_right, and the root is
            // set the same way on each pass.
            if (q.tag != "ud")
            {
                Vector3 pozi = q.transform.position;
                pozi.z = 0;
                q.transform.position = pozi;
                Quaternion rotacia = q.transform.rotation;
                if (facing_right)
                {
                    q.transform.rotation = Quaternion.Euler(0, 0, q.transform.eulerAngles.z);
                    trans.rotation = Quaternion.Euler(0, 0, trans.eulerAngles.z);
                }
                else
                {
                    q.transform.rotation = Quaternion.Euler(0, 180, q.transform.eulerAngles.z);
                    trans.rotation = Quaternion.Euler(0, 180, trans.eulerAngles.z);
                }
            }

            // The tag is read now, so a limb retagged ud since Awake takes this branch. It snaps
            // to whichever of 0 or 180 it is near: y 175 becomes 180, y 90 becomes 0.
            if (q.tag == "ud")
            {
                Vector3 pozi = q.transform.position;
                pozi.z = 0;
                q.transform.position = pozi;
                Quaternion rotacia = q.transform.rotation;
                if (q.transform.eulerAngles.y > 160 && q.transform.eulerAngles.y < 200)
                {
                    q.transform.rotation = Quaternion.Euler(0, 180, q.transform.eulerAngles.z);
                }
                else
                {
                    q.transform.rotation = Quaternion.Euler(0, 0, q.transform.eulerAngles.z);
                }

                q.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
            }
        }

        foreach (GameObject q in pole_creva)
        {
            Vector3 pozi = q.transform.position;
            pozi.z = 0;
            q.transform.position = pozi;
            Quaternion rotacia = q.transform.rotation;
            if (q.transform.eulerAngles.y > 160 && q.transform.eulerAngles.y < 200)
            {
                q.transform.rotation = Quaternion.Euler(0, 180, q.transform.eulerAngles.z);
            }
            else
            {
                q.transform.rotation = Quaternion.Euler(0, 0, q.transform.eulerAngles.z);
            }

            q.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
        }
    }

    /// <summary>
    /// Makes arm colliders triggers (no collision) or solid, skipping any retagged ud.
    /// </summary>
    public void aktivuj_ruky(bool aktivuj)
    {
        foreach (GameObject q in pole_ruky)
        {
            {
                if (q.tag != "ud")
                {
                    if (aktivuj == false)
                    {
                        q.GetComponent<Collider>().isTrigger = true;
                    }

                    if (aktivuj)
                    {
                        q.GetComponent<Collider>().isTrigger = false;
                    }
                }
            }
        }
    }


    /// <summary>
    /// Same toggle for legs and feet. It does nothing in "vlacenie" and skips null entries.
    /// </summary>
    public void aktivuj_nohy(bool aktivuj)
    {
        if (faza_ochrnutia == "vlacenie")
        {
            return;
        }
        if (aktivuj)
        {
            LeanTween.cancel(id_vypnutia_noh); // toto vyplava z privlekania panka za nohu
        }

        foreach (GameObject q in pole_nohy)
        {
            if (q != null)
            {
                if (q.tag != "ud")
                {
                    if (aktivuj == false)
                    {
                        q.GetComponent<Collider>().isTrigger = true;
                    }

                    if (aktivuj == true)
                    {
                        q.GetComponent<Collider>().isTrigger = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Grabs the ledge in dotyk_konzola.konzola_go, but only while both hands are attached and not
    /// already hanging.
    /// </summary>
    private void chyt_sa()
    {
        if (!back_hand.GetComponent<napatie_skript>().mimo_tela && !front_hand.GetComponent<napatie_skript>().mimo_tela)
        {
            if (!vysenie)
            {
                if (dotyk_konzola.konzola_go != null)
                {
                    // Stops pose tweens and the pending stiffness reset from a jump so neither
                    // changes the hanging body.
                    LeanTween.cancel(trans.gameObject);
                    if (id_skoku != 0)
                    {
                        LeanTween.cancel(id_skoku);
                    }

                    trvanie_vysenia = 0;
                    vysenie = true;
                    aktivuj_ruky(false);

                    // The ledge object is snapped to the front hand and the back hand onto it, and
                    // each hand joint is placed 0.2 below its hand and hinged to the ledge body.
                    // The ledge then tweens back to its saved local position over 0.25 s, pulling
                    // the hands with it.
                    Vector3 pozi = dotyk_konzola.konzola_go.transform.localPosition;
                    dotyk_konzola.konzola_go.transform.position = front_hand.transform.position;
                    back_hand.transform.position = dotyk_konzola.konzola_go.transform.position;

                    front_hand_joint.transform.position = front_hand.transform.TransformPoint(Vector3.up * -0.2f);
                    back_hand_joint.transform.position = back_hand.transform.TransformPoint(Vector3.up * -0.2f);

                    front_hand_joint.GetComponent<HingeJoint>().connectedBody = dotyk_konzola.konzola_go.GetComponent<Rigidbody>();
                    back_hand_joint.GetComponent<HingeJoint>().connectedBody = dotyk_konzola.konzola_go.GetComponent<Rigidbody>();
                    front_hand_joint.SetActive(true);
                    back_hand_joint.SetActive(true);
                    anim.SetTrigger("goto_hang");
                    rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
                    print("chyt_sa()");

                    hj_target_enabled(false, 0, false);

                    LeanTween.moveLocal(dotyk_konzola.konzola_go, pozi, 0.25f);
                    cap.center = Vector3.up * 0.5f;
                }
            }
        }
    }

    /// <summary>
    /// Static facing; true means y rotation 0, false means 180.
    /// </summary>
    public static bool facing_right = true;

    /// <summary>
    /// Jump: the capsule drops to (0, -1.07, 0) and eases back to the standing center over 2.5 s,
    /// and the joints stiffen. An upward force of 11000 is applied to the root, and after 1.2 s
    /// normal stiffness returns unless the character is dead.
    /// </summary>
    public void skok()
    {
        if (SceneManager.GetActiveScene().name == "_menu")
        {
            return;
        }

        pocet_skokov++;

        cap.center = new Vector3(0, -1.07f, 0);
        LeanTween.value(trans.gameObject, cap.center, new Vector3(0, -1.88f, 0), 2.5f).setDelay(0).setOnUpdate((Vector3 val) =>
        {
            cap.center = val;
        });

        hj_target_enabled(true, 0, true);

        float sila_skoku = 11000;

        refresni_pole_flip();
        // The torso is set level before the push and then tilted to z -4 over 0.5 s.
        torso_rb.rotation = Quaternion.Euler(0, 0, 0);
        rb.AddForce(new Vector3(0, sila_skoku, 0));

        if (SceneManager.GetActiveScene().name != "_menu")
        {
            if (zena())
            {
                ps.zahraj_shot("fjump01");
            }
            else
            {
                ps.zahraj_shot("mjump01");
            }
        }

        anim.SetTrigger("goto_skok");
        // The id is kept so chyt_sa can cancel this reset when a ledge is caught mid-jump.
        id_skoku = LeanTween.delayedCall(trans.gameObject, 1.2f, () =>
        {
            if (mrtvy == false)
            {
                hj_target_enabled(true, 0, false);
            }
        }).id;


        LeanTween.rotateZ(torso_rb.gameObject, -4, 0.5f).setDelay(0).setOnComplete(() =>
        {
        });
    }

    /// <summary>
    /// Climbs onto the ledge: a local upward force of 8000 with the feet as triggers, hand joints
    /// released and joints limp.
    /// </summary>
    private void vysplhaj_sa()
    {
        rb.AddRelativeForce(new Vector3(0, 8000, 0));
        front_foot.GetComponent<CapsuleCollider>().isTrigger = true;
        back_foot.GetComponent<CapsuleCollider>().isTrigger = true;
        print("vysplhaj_sa");
        // Setting spadnuty hands the landing to detekcia_vstavania, which gets the character up
        // once the torso rests.
        spadnuty = true;
        hj_target_enabled(false, 0, false);
        aktivuj_ruky(true);
        vysenie = false;
        dotyk_konzola.konzola_go = null;
        front_hand_joint.SetActive(false);
        back_hand_joint.SetActive(false);

        // Feet are set to triggers again at 1 s, overriding anything that made them solid in
        // between, and become solid at 2.9 s.
        LeanTween.delayedCall(1, () =>
        {
            front_foot.GetComponent<CapsuleCollider>().isTrigger = true;
            back_foot.GetComponent<CapsuleCollider>().isTrigger = true;
        });
        LeanTween.delayedCall(2.9f, () =>
        {
            front_foot.GetComponent<CapsuleCollider>().isTrigger = false;
            back_foot.GetComponent<CapsuleCollider>().isTrigger = false;
        });
    }

    /// <summary>
    /// Lets go of the ledge. The capsule is centered, then moves to standing over 1 s after a 2.5 s
    /// delay.
    /// </summary>
    public void pusti_sa()
    {
        naspatovnik = false;
        cap.center = Vector3.zero;
        LeanTween.cancel(trans.gameObject);
        LeanTween.value(trans.gameObject, cap.center, new Vector3(0, -1.88f, 0), 1).setOnUpdate((Vector3 val) =>
        {
            cap.center = val;
        }).setDelay(2.5f);

        vysenie = false;
        dotyk_konzola.konzola_go = null;
        front_hand_joint.SetActive(false);
        back_hand_joint.SetActive(false);

        // With the body tilted between 30 and 180 degrees, every constraint is lifted and it is
        // thrown toward its facing. At 60 degrees facing right the force is 6000 on x; otherwise
        // rotation stays frozen.
        if (trans.eulerAngles.z > 30 && trans.eulerAngles.z < 180)
        {
            rb.constraints = RigidbodyConstraints.None;
            print("trans.eulerAngles.z: " + trans.eulerAngles.z);
            if (facing_right)
            {
                rb.AddForce(new Vector3(trans.eulerAngles.z * 100, 0, 0));
            }
            else
            {
                rb.AddForce(new Vector3(trans.eulerAngles.z * -100, 0, 0));
            }
        }
        else
        {
            rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
        }

        // Joints stiffen over 1.5 s if they were on, else over 0.5 s. The body rights itself over
        // 1.6 s, after which the arms are solid again.
        if (hj_isenabled)
        {
            hj_target_enabled(true, 1.5f, false);
        }
        else
        {
            hj_target_enabled(true, 0.5f, false);
        }

        anim.SetTrigger("goto_pustenie");
        LeanTween.rotateZ(trans.gameObject, 0, 1.6f).setDelay(0).setOnComplete(() =>
        {
            rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
            aktivuj_ruky(true);
        });
    }

    /// <summary>
    /// Applies cupenie after Update changes it.
    /// </summary>
    public void nastav_cupenie()
    {
        // Out-of-range values are clamped and nothing else happens, which makes repeated stick
        // frames harmless.
        if (cupenie < 0)
        {
            cupenie = 0;
            return;
        }

        if (cupenie > 1)
        {
            cupenie = 1;
            return;
        }

        if (faza_ochrnutia == "vlacenie" || faza_ochrnutia == "cupenie")
        {
            return;
        }

        // Cancelling the pose tweens lets a stand-up interrupt a crawl transition and the reverse.
        LeanTween.cancel(trans.gameObject);
        // Stand-up from crawl: feet and legs solid, joints limp, rotation back to 0 over 1 s after
        // 0.25 s. The capsule moves to standing from 0.6 s to 1.6 s, then vstavanie and spadnuty
        // clear. Joints stiffen over 0.3 s from 0.4 s.
        if (cupenie == 0)
        {
            ovladanie.pose_down = false;
            cupacik.SetActive(false);
            hj_target_enabled(false, 0, false);
            rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
            anim.SetTrigger("goto_idle");
            aktivuj_chodidla(true);
            aktivuj_nohy(true);
            LeanTween.rotateZ(trans.gameObject, 0, 1).setDelay(0.25f).setOnComplete(() =>
            {
                aktivuj_chodidla(true);
            });
            cap.enabled = true;
            LeanTween.value(trans.gameObject, cap.center, new Vector3(0, -1.88f, 0), 1).setOnUpdate((Vector3 val) =>
            {
                cap.center = val;
            }).setDelay(0.6f).setOnComplete(() =>
            {
                rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
                vstavanie = false;
                spadnuty = false;

            });

            vstavanie = true;
            anim.SetTrigger("vstavaj");
            aktivuj_nohy(true);
            faza_fall = 0;
            LeanTween.delayedCall(trans.gameObject, 0.4f, () =>
            {
                hj_target_enabled(true, 0.3f, false);

            });
            nastav_trvanie_odpadnutia(0);

        }

        // Into crawl: arms solid, cupacik on, rotation to -70 (stored as 290) over 1 s after 0.5
        // s, and the capsule center eases to zero. The legs become triggers after 3 s unless
        // aktivuj_nohy(true) cancels that call first.
        if (cupenie == 1 && !vysenie)
        {
            aktivuj_ruky(true);
            cupacik.SetActive(true);
            anim.SetTrigger("goto_crawl");
            anim.ResetTrigger("goto_crawl_idle");

            ovladanie.pose_down = false;
            LeanTween.rotateZ(trans.gameObject, -70, 1).setDelay(0.5f).setOnComplete(() =>
            {
            }
            );

            id_vypnutia_noh = LeanTween.delayedCall(3, () =>
            {
                aktivuj_nohy(false);
            }).id;

            LeanTween.value(trans.gameObject, cap.center, new Vector3(0f, 0f, 0f), 1)
                .setOnUpdate((Vector3 val) =>
            {
                cap.center = val;
                rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;

                cupacik.SetActive(true);

            });
        }
    }

    /// <summary>
    /// Feet become triggers when aktivuj is false; this has no effect in "vlacenie" or on a foot
    /// retagged ud.
    /// </summary>
    public void aktivuj_chodidla(bool aktivuj)
    {
        if (faza_ochrnutia == "vlacenie")
        {
            return;
        }

        if (front_foot.tag != "ud")
        {
            front_foot.GetComponent<Collider>().isTrigger = !aktivuj;
        }
        if (back_foot.tag != "ud")
        {
            back_foot.GetComponent<Collider>().isTrigger = !aktivuj;
        }
    }

    /// <summary>
    /// FindGameObjectsWithTag returns only active objects, so disabled or retagged limbs drop out
    /// of pole_flip.
    /// </summary>
    public void refresni_pole_flip()
    {
        pole_flip = GameObject.FindGameObjectsWithTag("koncatina");
    }

    /// <summary>
    /// Turns off every hinge limit; a later hj_target_enabled(true, ...) turns them back on for
    /// limbs with a HingeJointTarget.
    /// </summary>
    public void ziadne_limity()
    {
        refresni_pole_flip();
        foreach (GameObject q in pole_flip)
        {
            if (q.GetComponent<HingeJoint>() != null)
            {
                q.GetComponent<HingeJoint>().useLimits = false;
            }
        }
    }

    /// <summary>
    /// 0.2 s after the first gameplay frame, each hinge's connectedBody is assigned its own current
    /// value.
    /// </summary>
    private void vyrovnaj_ragdoll()
    {
        LeanTween.delayedCall(0.2f, () =>
        {
            refresni_pole_flip();
            foreach (GameObject q in pole_flip)
            {
                if (q.GetComponent<HingeJoint>() != null)
                {
                    q.GetComponent<HingeJoint>().connectedBody = q.GetComponent<HingeJoint>().connectedBody;
                }
            }
        });
    }

    /// <summary>
    /// Each koncatina limb must carry a typ_skript, or this throws.
    /// </summary>
    public void nastav_typ()
    {
        typ_nastaveny = true;
        if (typ_nastaveny)
        {
            refresni_pole_flip();
            foreach (GameObject q in pole_flip)
            {
                q.GetComponent<typ_skript>().nastav_typ();
            }
        }
    }

    /// <summary>
    /// Plays alternating step sounds, only in the walk or crawl animations and only when not limp,
    /// getting up or dead.
    /// </summary>
    public void zahraj_zvuk_kroku()
    {
        if (padanie || vstavanie)
        {
            return;
        }

        if (mrtvy)
        {
            return;
        }

        if (!anim.GetCurrentAnimatorStateInfo(0).IsName("panko01_walk")
            && !anim.GetCurrentAnimatorStateInfo(0).IsName("panko01_crawl_move")
            && !anim.GetCurrentAnimatorStateInfo(0).IsName("panko01_crawl"))
        {
            return;
        }


        krok1 = !krok1;
        if (krok1)
        {
            ps.zahraj_shot("footstep01");
        }
        else
        {
            ps.zahraj_shot("footstep02");
        }
    }

    /// <summary>
    /// _menu.typ 4 or 6 selects the female sound set.
    /// </summary>
    private bool zena()
    {
        bool je_zena = false;
        if (_menu.typ == 4 || _menu.typ == 6)
        {
            je_zena = true;
        }

        return je_zena;
    }

    /// <summary>
    /// Eases the camera's facing_offset2 to +facing_offset or -facing_offset over 0.6 s, so the
    /// view leads the new facing.
    /// </summary>
    private void nastav_facing_offset()
    {
        float smer = 1;
        if (facing_right == false)
        {
            smer = -1;
        }
        LeanTween.value(Camera.main.gameObject, Camera.main.GetComponent<Awesome2DCamera>().facing_offset2, Camera.main.GetComponent<Awesome2DCamera>().facing_offset * smer, 0.6f).setOnUpdate((float val) =>
        {
            Camera.main.GetComponent<Awesome2DCamera>().facing_offset2 = val;
        });
    }

    /// <summary>
    /// Builds the clip name from a prefix and the number returned by _moje.random_range.
    /// </summary>
    public void zahraj_telo_hit()
    {
        int a = _moje.random_range(1, 4);
        ps.zahraj_shot("telo_hit0" + a);
    }

    public void zahraj_blood()
    {
        int a = _moje.random_range(1, 5);
        ps.zahraj_shot("blood0" + a);
    }

    public void zahraj_hurt()
    {
        int a = _moje.random_range(1, 5);
        if (zena())
        {
            ps.zahraj_shot("fhurt0" + a);   
        }
        else
        {
            ps.zahraj_shot("mhurt0" + a);
        }
    }

    public void zahraj_hurt_odpadni()
    {
        if (zena())
        {
            ps.zahraj_shot("fhurt02");
        }
        else
        {
            ps.zahraj_shot("mhurt03");
        }
    }

    public void zahraj_kost()
    {
        int a = _moje.random_range(1, 3);
        ps.zahraj_shot("kost0" + a);
    }

    public void zahraj_striekanie()
    {
        ps.zahraj_shot("striekanie01");
    }

    /// <summary>
    /// Returns early while either falling clip plays, so repeated calls during a fall do not
    /// restart it.
    /// </summary>
    public void zahraj_falling()
    {
        if (ps.is_playing("falling01") || ps.is_playing("falling01_female"))
        {
            return;
        }
        else
        {
            if (zena())
            {
                ps.zahraj_shot("falling01_female");
            }
            else
            {
                ps.zahraj_shot("falling01");
            }
        }
    }

    /// <summary>
    /// Stops only the clip matching the current sound set.
    /// </summary>
    public void zastav_falling()
    {
        if (zena())
        {
            ps.zastav("falling01_female");
        }
        else
        {
            ps.zastav("falling01");
        }
    }

    /// <summary>
    /// Only logs which fall triggers matched; more than one line can print for a single fall.
    /// </summary>
    private void vyhodnot_dovod(float rozdiel)
    {
        if (rozdiel > 1.1f && padanie == false && cupenie == 0)
        {
            print("vyhodnot_dovod :1");
        }

        if (rozdiel > 0.2f && padanie == false && cupenie == 0 && hlava.GetComponent<dotyk_koncatina>().dotyk)
        {
            print("vyhodnot_dovod :2");
        }

        if (odpadni)
        {
            print("vyhodnot_dovod :3");
        }
    }

    /// <summary>
    /// Cancels pose tweens, centers the capsule and turns the body to z 90 over 1.5 s with x and y
    /// rotation frozen.
    /// </summary>
    public void zacni_rotovat_pri_pade()
    {
        rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
        LeanTween.cancel(trans.gameObject);
        LeanTween.rotateZ(trans.gameObject, 90, 1.5f);
        cap.center = Vector3.zero;
    }
}
