/*
 * Lets the ragdoll character "panko" mount, ride and leave a two-wheeled vehicle built from
 * Rigidbodies and hinge joints. Start finds the vehicle and character parts, hides the prompt
 * arrow and links five joint objects to the character's hands, feet and torso, leaving the joints
 * inactive. Update shows the prompt and pose button when the torso is within 3 units of the seat,
 * and mounts, dismounts or jumps on button flags from _ovladanie. FixedUpdate drives the wheel and
 * frame from the joystick, sets the sound, and knocks the rider off on injury. obsadeny, mc.bike
 * and the static _ovladanie.pose_btn_vyfarbeny hold the shared riding state.
 */
using UnityEngine;

public class segway_skript : MonoBehaviour
{

    /// <summary>
    /// Joystick axes, read only while riding. move_x is compared to exactly 1 and -1, so wheel
    /// torque is applied only at full deflection.
    /// </summary>
    private float move_x;
    private float move_y;

    /// <summary>
    /// Counterparts on this object that receive the character's limb poses in nastav_ragdoll when
    /// mounting; each must be assigned in the inspector.
    /// </summary>
    public GameObject rag;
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
    public GameObject front_foot_rag;
    public GameObject back_leg_upper_rag;
    public GameObject back_leg_lower_rag;
    public GameObject back_foot_rag;

    /// <summary>
    /// Drive wheel. Its maxAngularVelocity is 0 while nobody rides, which stops it from spinning,
    /// and max_angular_koleso while ridden.
    /// </summary>
    private Rigidbody kolo2;
    private GameObject sipka;
    /// <summary>
    /// Tracks whether the arrow has been faded in, so the fade-in and fade-out tweens each start
    /// once instead of every frame.
    /// </summary>
    private bool sipka_ukazana = false;
    /// <summary>
    /// True from nasadni_na_bike until vysadni_z_biku; most branches in Update and FixedUpdate
    /// depend on it.
    /// </summary>
    public bool obsadeny = false;

    private float top_speed_pitch = 4;
    private float min_pitch = 0.5F;
    private float max_pitch = 0.9F;
    private float scale_pitch = 2.5F;

    /// <summary>
    /// Points on the pedal body that the pedal joints snap to when mounting.
    /// </summary>
    private Transform front_pedal_bod;
    private Transform back_pedal_bod;
    /// <summary>
    /// Set once both feet or both hands are detached (mimo_tela). Nothing in this class clears it,
    /// and it blocks the prompt and mounting.
    /// </summary>
    private bool zmrzaceny_pre_bike = false;
    /// <summary>
    /// Read here to block the prompt and mounting; this class never sets it.
    /// </summary>
    [HideInInspector]
    public bool bike_rozbity = false;
    /// <summary>
    /// Jump in progress; blocks another jump until FixedUpdate sees the wheel grounded after more
    /// than 0.5 s.
    /// </summary>
    private bool skok = false;
    private float trvanie_skoku = 0;

    private float current_speed;
    private float pitch;
    private float vol;
    /// <summary>
    /// Wheel spin cap in radians per second while ridden.
    /// </summary>
    private float max_angular_koleso = 12F;

    private AudioSource aud;
    private PlaySound ps;
    /// <summary>
    /// Last head life seen. Any drop below it while riding throws the rider off; the starting value
    /// is 100.
    /// </summary>
    private float zivot_head_zaloha = 100;

    /// <summary>
    /// Contact count copied from the collider helper at the start of each Update.
    /// </summary>
    private int ragdoll_bike_pocet_dotykov = 0;
    private ragdoll_bike_collider_dotyk ragdoll_bike_collider_dotyk;
    private float uhol_bike;
    /// <summary>
    /// Remembers which frictionCombine mode was last written, so the wheel material is changed only
    /// when the mode switches.
    /// </summary>
    private bool trenie_male = false;
    /// <summary>
    /// Fill image of the pose button, faded in and out with LeanTween. It is assigned only when
    /// Canvas/ovladanie exists.
    /// </summary>
    private RectTransform pose_btn_vypln;
    /// <summary>
    /// Either 1 or -1; reverses the unstick push in nastav_polohu_bike_pri_dotyku_ragdoll_coll
    /// during its 2 to 4 s window.
    /// </summary>
    float koeficient_striedania_smeru = 1;
    private _ovladanie ovladanie;
    /// <summary>
    /// False for 2 s after a dismount, so a pose press still held from the dismount cannot remount
    /// at once.
    /// </summary>
    private bool moznost_nasadnut = true;
    /// <summary>
    /// Frame x recorded while ridden and untouched; later used to tell which way the vehicle has
    /// moved since.
    /// </summary>
    private float posledna_poloha_pri_nedotyku_ragdoll = 0;
    private float trvanie_dotyku_ragdoll = 0;
    /// <summary>
    /// Resolves every part by hierarchy path, so renamed objects make the Find calls fail. panko
    /// and mc must be found before the joints and limbs that hang off them.
    /// </summary>
    void Start()
    {
        ps = transform.Find("kostra/gramec").GetComponent<PlaySound>();

        panko = GameObject.Find("panko");
        ragdoll_panko = panko.transform.Find("ragdoll_panko").GetComponent<Rigidbody>();
        mc = panko.transform.Find("ragdoll_panko").GetComponent<move_controller_script>();

        kostra = transform.Find("kostra").gameObject;
        kostra_rb = kostra.GetComponent<Rigidbody>();
        pedale = transform.Find("pedale").GetComponent<Rigidbody>();
        kolo2 = transform.Find("koleso02").GetComponent<Rigidbody>();
        // Locks the wheel until someone mounts.
        kolo2.maxAngularVelocity = 0;
        front_riaditko_joint = kostra.transform.Find("front_riaditko_joint").gameObject;
        back_riaditko_joint = kostra.transform.Find("back_riaditko_joint").gameObject;
        sedatko_joint = kostra.transform.Find("sedatko_joint").gameObject;
        front_pedal_joint = kostra.transform.Find("front_pedal_joint").gameObject;
        back_pedal_joint = kostra.transform.Find("back_pedal_joint").gameObject;

        front_foot = panko.transform.Find("ragdoll_panko/front_foot_r").GetComponent<Rigidbody>();
        back_foot = panko.transform.Find("ragdoll_panko/back_foot_r").GetComponent<Rigidbody>();

        front_hand = panko.transform.Find("ragdoll_panko/front_hand").GetComponent<Rigidbody>();
        back_hand = panko.transform.Find("ragdoll_panko/back_hand").GetComponent<Rigidbody>();

        torso = panko.transform.Find("ragdoll_panko/torso").GetComponent<Rigidbody>();

        // Saves the limb positions, moves the limbs onto the joint points, then restores the saved
        // positions. The limbs end this block where they started.
        Vector3 pozicia_front_foot = front_foot.transform.position;
        Vector3 pozicia_back_foot = back_foot.transform.position;
        Vector3 pozicia_front_hand = front_hand.transform.position;
        Vector3 pozicia_back_hand = back_hand.transform.position;
        Vector3 pozicia_torso = torso.transform.position;

        front_hand.transform.position = front_riaditko_joint.transform.position;
        back_hand.transform.position = back_riaditko_joint.transform.position;
        front_foot.transform.position = front_pedal_joint.transform.position;
        back_foot.transform.position = back_pedal_joint.transform.position;
        torso.transform.position = sedatko_joint.transform.position;

        front_hand.transform.position = pozicia_front_hand;
        back_hand.transform.position = pozicia_back_hand;
        front_foot.transform.position = pozicia_front_foot;
        back_foot.transform.position = pozicia_back_foot;
        torso.transform.position = pozicia_torso;

        // The joints stay inactive until nasadni_na_bike turns on the ones whose limbs are still
        // attached. Their connected bodies are set here while they are inactive.
        front_riaditko_joint.SetActive(false);
        back_riaditko_joint.SetActive(false);
        sedatko_joint.SetActive(false);
        front_pedal_joint.SetActive(false);
        back_pedal_joint.SetActive(false);

        front_riaditko_joint.GetComponent<HingeJoint>().connectedBody = front_hand;
        back_riaditko_joint.GetComponent<HingeJoint>().connectedBody = back_hand;
        sedatko_joint.GetComponent<HingeJoint>().connectedBody = torso;
        front_pedal_joint.GetComponent<HingeJoint>().connectedBody = front_foot;
        back_pedal_joint.GetComponent<HingeJoint>().connectedBody = back_foot;

        sipka = kostra.transform.Find("sipka/sipka01").gameObject;
        // A duration of 0 hides the arrow immediately.
        LeanTween.alpha(sipka, 0, 0);

        front_pedal_bod = pedale.transform.Find("front_pedal/bod");
        back_pedal_bod = pedale.transform.Find("back_pedal/bod");

        // Engine sound, updated each physics step by nastav_zvuk_bike.
        aud = kostra.transform.Find("gramec/bike").GetComponent<AudioSource>();
        ragdoll_bike_collider_dotyk = kostra.transform.Find("ragdoll_bike/ragdoll_bike_collider").GetComponent<ragdoll_bike_collider_dotyk>();
        if (GameObject.Find("Canvas/ovladanie") != null)
        {
            ovladanie = GameObject.Find("Canvas/ovladanie").GetComponent<_ovladanie>();
            pose_btn_vypln = ovladanie.transform.Find("pose_btn/obr").transform.Find("vypln").GetComponent<RectTransform>();
        }

        // Runs last, because mounting needs every reference above.
        over_automaticke_nasadnutie();
    }

    private void Update()
    {
        // Cached first because the unstick push and the prompt check below both read it.
        ragdoll_bike_pocet_dotykov = ragdoll_bike_collider_dotyk.pocet_dotykov;

        nastav_polohu_bike_pri_dotyku_ragdoll_coll();

        // Shows the prompt only when nothing touches the ragdoll collider, the seat is free, the
        // character is alive and not on a bike, the vehicle is usable, the arrow isn't already
        // shown, the rider isn't crippled, and the torso is within 3 units of the seat. The
        // Vector2 distance ignores z. The fill tween is cancelled first so a running fade-out
        // can't override the 0.6 alpha.
        if (ragdoll_bike_pocet_dotykov == 0 &&
            !obsadeny &&
            !mc.mrtvy &&
            !mc.bike &&
            !bike_rozbity &&
            !sipka_ukazana &&
            !zmrzaceny_pre_bike &&
            Vector2.Distance(mc.torso_trans.transform.position, sedatko_joint.transform.position) < 3)
        {
            sipka_ukazana = true;
            _ovladanie.pose_btn_vyfarbeny = true;
            LeanTween.alpha(sipka, 1, 1);
            LeanTween.cancel(pose_btn_vypln);
            LeanTween.alpha(pose_btn_vypln, 0.6F, 0.1F);
        }
        // Fades the arrow out past 3 units. At exactly 3 neither this nor the show branch runs.
        if (!obsadeny &&
            sipka_ukazana &&
            !mc.bike &&
            Vector2.Distance(mc.torso_trans.transform.position, sedatko_joint.transform.position) > 3)
        {
            LeanTween.alpha(sipka, 0, 1);
            sipka_ukazana = false;
        }

        // Un-highlights the pose button whenever the torso is beyond 3 units, whether or not
        // someone is riding.
        if (_ovladanie.pose_btn_vyfarbeny &&
            Vector2.Distance(mc.torso_trans.transform.position, sedatko_joint.transform.position) > 3)
        {
            _ovladanie.pose_btn_vyfarbeny = false;
            LeanTween.cancel(pose_btn_vypln);
            LeanTween.alpha(pose_btn_vypln, 0, 0.2F);
        }

        // After the level is won, both the wheel and the pedals are locked.
        if (_game.well_done_vybehlo)
        {
            kolo2.maxAngularVelocity = 0;
            pedale.maxAngularVelocity = 0;
        }

        // Mount request. Every gate must pass, including the 2 s moznost_nasadnut cooldown.
        if (!obsadeny &&
            !mc.bike &&
            !mc.mrtvy &&
            !_game.well_done_vybehlo &&
            !_game.failed_vybehlo &&
            moznost_nasadnut &&
            ovladanie.pose_down &&
            _ovladanie.pose_btn_vyfarbeny &&
            Vector2.Distance(mc.torso_trans.transform.position, sedatko_joint.transform.position) < 3)
        {
            // Cleared so one press gives one mount attempt.
            ovladanie.pose_down = false;
            // Resets the contact count and turns the collider off for 0.1 s. The 0.2 s check below
            // runs after it is back on, so only contacts found since then count as blocking.
            refresni_ragdoll_bike_collider();
            LeanTween.delayedCall(0.2F, () =>
            {
                if (ragdoll_bike_pocet_dotykov > 0)
                {
                    Camera.main.GetComponent<_game>().ukaz_napovedu("segway is blocked!");
                    return;
                }
                if (bike_rozbity)
                {
                    Camera.main.GetComponent<_game>().ukaz_napovedu("segway destroyed!");
                    return;
                }
                if (zmrzaceny_pre_bike)
                {
                    _ovladanie.pose_btn_vyfarbeny = false;
                    Camera.main.GetComponent<_game>().ukaz_napovedu("major injury!");
                    return;
                }
                // Forces facing right before mounting so the rider pose matches the vehicle.
                move_controller_script.facing_right = true;
                mc.refresni_pole_flip();
                mc.nastav_novy_facing();
                nasadni_na_bike();
            });
        }

        // Dismount on pose press. The early return skips the jump and the joint check for this
        // frame.
        if (obsadeny &&
            !_game.well_done_vybehlo &&
            !_game.failed_vybehlo &&
            ovladanie.pose_down &&
            _ovladanie.pose_btn_vyfarbeny)
        {
            vysadni_z_biku();
            return;
        }

        // Death while riding drops the character off the vehicle.
        if (obsadeny && mc.mrtvy)
        {
            vysadni_z_biku();
            kolo2.maxAngularVelocity = max_angular_koleso;
        }


        // One jump per press while riding. The force is 20000 × 1.2 = 24000 along the frame's
        // local up, and skok blocks repeats until landing.
        if (!_game.well_done_vybehlo &&
            !_game.failed_vybehlo &&
            obsadeny &&
            !skok &&
            ovladanie.jump_down)
        {
            ovladanie.jump_down = false;
            skok = true;
            print("skacem");
            kostra_rb.AddRelativeForce(Vector2.up * 20000 * 1.2F);
            ps.zahraj_shot_nanovo("pogo");
        }

        // Runs every frame, so a limb that comes off mid-ride immediately releases its joint.
        cekuj_aktivnost_jointov();
    }

    /// <summary>
    /// Re-enabling the collider after 0.1 s lets contacts that still exist be counted again from 0.
    /// </summary>
    private void refresni_ragdoll_bike_collider()
    {
        this.ragdoll_bike_collider_dotyk.GetComponent<Collider>().enabled = false;
        this.ragdoll_bike_collider_dotyk.pocet_dotykov = 0;
        LeanTween.delayedCall(0.1F, () =>
        {
            this.ragdoll_bike_collider_dotyk.GetComponent<Collider>().enabled = true;
        });
    }

    Rigidbody pedale;
    Rigidbody kostra_rb;
    /// <summary>
    /// Physics step: sound, wheel lock, steering, friction switching, injury checks, righting
    /// torque and jump timing.
    /// </summary>
    void FixedUpdate()
    {
        nastav_zvuk_bike();

        // Gives a wheel torque of 100 × 40 = 4000 about z; right input uses the negative sign.
        float sila_ovladania_bajk = 40F;

        if (obsadeny)
        {
            kolo2.maxAngularVelocity = max_angular_koleso;
        }
        else
        {
            kolo2.maxAngularVelocity = 0;
        }

        if (_game.well_done_vybehlo)
        {
            kolo2.maxAngularVelocity = 0;
        }

        if (obsadeny &&
            !_game.well_done_vybehlo &&
            !_game.failed_vybehlo)
        {
            move_x = ovladanie.joystick01_vec().x;
            move_y = ovladanie.joystick01_vec().y;
            if (move_x == 1)
            {
                kolo2.AddTorque(Vector3.forward * -100 * sila_ovladania_bajk);
            }
            if (move_x == -1)
            {
                kolo2.AddTorque(Vector3.forward * 100 * sila_ovladania_bajk);
            }

            // Speed along the vehicle root's local x; used to compare against the input direction.
            float local_vel = transform.InverseTransformDirection(kostra_rb.velocity).x;

            // Low friction (Minimum) with no input, or when already moving faster than 5 in the
            // input direction. For example, move_x = 1 and local_vel = 6 gives 6 > 5, so the wheel
            // slides.
            if (move_x == 0 || (move_x != 0 && move_x * local_vel > 5))
            {
                if (!trenie_male)
                {
                    trenie_male = true;
                    kolo2.GetComponent<Collider>().sharedMaterial.frictionCombine = PhysicMaterialCombine.Minimum;
                }
            }

            // Grip returns (Maximum) when pushing and moving slower than 5 that way, e.g. move_x =
            // 1 and local_vel = 3. At exactly 5 the mode is left as it was. sharedMaterial is
            // shared, so every collider using that material changes with it.
            if (move_x != 0 && trenie_male && local_vel * move_x < 5)
            {
                trenie_male = false;
                kolo2.GetComponent<Collider>().sharedMaterial.frictionCombine = PhysicMaterialCombine.Maximum;
            }

            float max_angular_kostra = 4.5F;
            kostra_rb.maxAngularVelocity = max_angular_kostra;
            // The frame's angular velocity is set directly: right input gives 4.5 × 1.5 = 6.75
            // toward negative z, left input gives 4.5 toward positive z.
            if (move_x > 0)
            {
                kostra_rb.angularVelocity = Vector3.forward * -max_angular_kostra*1.5f;
            }
            if (move_x < 0)
            {
                kostra_rb.angularVelocity = Vector3.forward * max_angular_kostra;
            }
        }
        // Stops the pedals when nobody rides or there is no vertical input, but only below speed
        // 10.
        if (!obsadeny || move_y == 0)
        {
            if (kostra_rb.velocity.magnitude < 10)
            {
                pedale.angularVelocity = Vector3.forward * 0;
            }
        }

        // Checked until it trips once: both feet off, or both hands off, cripples the rider for
        // this vehicle and throws them off if riding.
        if (!zmrzaceny_pre_bike)
        {
            if ((mc.back_foot_rag.GetComponent<napatie_skript>().mimo_tela &&
            mc.front_foot_rag.GetComponent<napatie_skript>().mimo_tela) ||
                (mc.back_hand_rag.GetComponent<napatie_skript>().mimo_tela &&
                mc.front_hand_rag.GetComponent<napatie_skript>().mimo_tela))
            {

                zmrzaceny_pre_bike = true;
                print("zmrzaceny_pre_bike = true;");
                if (obsadeny)
                {
                    vysadni_z_biku();
                    mc.odpadni = true;
                }
            }
        }

        //kontrola uhlu bajky, ak je silne zdvihnuta mimo atok viditelnosti, dorotuj ju dole
        uhol_bike = kostra.transform.rotation.eulerAngles.z;
        // eulerAngles.z is 0 to 360, so it is mapped to signed form; 300 becomes -60.
        if (uhol_bike > 180)
        {
            uhol_bike = uhol_bike - 360;
        }
        if (uhol_bike < -180)
        {
            uhol_bike = uhol_bike + 360;
        }
        // Unridden and tilted more than 40°, e.g. -60, gives a z torque of -60 × -20 = 1200,
        // turning it back toward upright.
        if (!obsadeny &&
            Mathf.Abs(uhol_bike) > 40)
        {
            kostra_rb.AddTorque(Vector3.forward * uhol_bike * -20);
        }

        // Only marks death; Update's death branch dismounts on the next frame.
        if (obsadeny && mc.torso_zivot <= 0)
        {
            mc.mrtvy = true;
        }

        // Any head damage throws the rider off. The baseline is updated even when not riding, so
        // only new damage counts.
        if (mc.head_rag.GetComponent<napatie_skript>().zivot < zivot_head_zaloha)
        {
            if (obsadeny)
            {
                vysadni_z_biku();
                mc.odpadni = true;
            }
            zivot_head_zaloha = mc.head_rag.GetComponent<napatie_skript>().zivot;
        }

        if (skok)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed timestep. The jump ends only
            // after 0.5 s and a wheel contact.
            trvanie_skoku = trvanie_skoku + Time.deltaTime;
            if (kolo2.GetComponent<dotyk_kolo>().pocet_dotykov > 0 && trvanie_skoku > 0.5F)
            {
                skok = false;
                trvanie_skoku = 0;
            }
        }
    }

    /// <summary>
    /// Sound follows frame speed: nothing below 1, full above 5. It is muted unless ridden or once
    /// the game has ended.
    /// </summary>
    private void nastav_zvuk_bike()
    {
        float max_volume = 0.5F;
        current_speed = kostra_rb.velocity.magnitude;

        aud.mute = !obsadeny;
        if (_game.well_done_vybehlo || _game.failed_vybehlo)
        {
            aud.mute = true;
        }

        // InverseLerp clamps to 0..1. Speed 3 gives 0.5, so pitch is 0.25 and volume is 0.2.
        float zohladnena_rychlost = Mathf.InverseLerp(1, 5, current_speed);

        pitch = Mathf.Lerp(0.2F, 0.3F, zohladnena_rychlost);
        vol = Mathf.Lerp(-0.1F, max_volume, zohladnena_rychlost);

        aud.pitch = pitch;
        aud.volume = vol;
    }

    /// <summary>
    /// Takes over the character: UI, camera offset, instant upright pose, drawing order, frozen
    /// animation, copied ragdoll pose, then joints and springs.
    /// </summary>
    private void nasadni_na_bike()
    {
        
        // Guards against mounting twice, e.g. if the auto-mount and a delayed mount both reach
        // here.
        if (mc.bike)
        {
            return;
        }

        _ovladanie.pose_btn_vyfarbeny = true;
        ovladanie.zapni_ovladanie_tilt(false);
        mc.bike = true;
        Camera.main.GetComponent<Awesome2DCamera>().bike_vec = new Vector2(0, -0.15F);
        mc.moznost_zmenit_facing = true;
        // A duration of 0 snaps the pedals and frame upright immediately.
        LeanTween.rotateZ(pedale.gameObject, 0, 0);
        LeanTween.rotateZ(kostra.gameObject, 0, 0);

        LeanTween.cancel(sipka);
        LeanTween.alpha(sipka, 0, 0.5F);
        sipka_ukazana = false;
        ragdoll_panko.transform.Find("cupacik").gameObject.SetActive(false);

        mc.cap.center = Vector3.zero;
        mc.cap.enabled = false;
        ragdoll_panko.drag = 0;

        // 450 draws the vehicle in front while ridden; dismounting puts it back at -999.
        GetComponent<UnityEngine.Rendering.SortingGroup>().sortingOrder = 450;

        // The idle clip is played and then frozen at speed 0, so the animator holds a fixed pose
        // while the joints move the body.
        mc.anim.Play("panko01_idle");
        mc.anim.speed = 0;
        obsadeny = true;
        // Copies the pose after obsadeny is set and before the pedal joints move and the joints
        // are activated.
        nastav_ragdoll();

        // Snaps the pedal joints onto the pedal points before they are switched on.
        front_pedal_joint.transform.position = front_pedal_bod.transform.position;
        back_pedal_joint.transform.position = back_pedal_bod.transform.position;

        LeanTween.cancel(ragdoll_panko.gameObject);
        // Keeps the character in the 2D plane, spinning only about z.
        ragdoll_panko.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
        mc.hj_target_enabled(false, 0, false);
        mc.enabled = false;

        // The same bodies are reconnected here because vysadni_z_biku clears them.
        front_riaditko_joint.GetComponent<HingeJoint>().connectedBody = front_hand;
        back_riaditko_joint.GetComponent<HingeJoint>().connectedBody = back_hand;
        sedatko_joint.GetComponent<HingeJoint>().connectedBody = torso;
        front_pedal_joint.GetComponent<HingeJoint>().connectedBody = front_foot;
        back_pedal_joint.GetComponent<HingeJoint>().connectedBody = back_foot;

        // Each hand or foot joint is switched on only if that part is still attached. The seat
        // joint is always switched on.
        if (!mc.front_hand_rag.GetComponent<napatie_skript>().mimo_tela)
        {
            front_riaditko_joint.SetActive(true);
        }

        if (!mc.back_hand_rag.GetComponent<napatie_skript>().mimo_tela)
        {
            back_riaditko_joint.SetActive(true);
        }
        
        sedatko_joint.SetActive(true);
        if (!mc.front_foot_rag.GetComponent<napatie_skript>().mimo_tela)
        {
            front_pedal_joint.SetActive(true);
        }
        if (!mc.back_foot_rag.GetComponent<napatie_skript>().mimo_tela)
        {
            back_pedal_joint.SetActive(true);
        }

        // After 0.1 s, with the joints active, limb springs are set to 500 with damper 30 so the
        // rider holds the pose.
        LeanTween.delayedCall(0.1F, () =>
        {
            zapni_spring_koncatiny(mc.front_arm_lower_rag);
            zapni_spring_koncatiny(mc.back_arm_lower_rag);
            zapni_spring_koncatiny(mc.front_hand_rag);
            zapni_spring_koncatiny(mc.back_hand_rag);
            zapni_spring_koncatiny(mc.front_foot_rag);
            zapni_spring_koncatiny(mc.back_foot_rag);
            zapni_spring_koncatiny(mc.head_rag);
            zapni_spring_koncatiny(mc.back_leg_lower_rag);
            zapni_spring_koncatiny(mc.front_leg_lower_rag);
            LeanTween.cancel(ragdoll_panko.gameObject);
        });
    }

    /// <summary>
    /// Releases the character. Both feet attached means standing up; otherwise the rider falls.
    /// mc.bike is cleared 0.5 s later and mounting is allowed again after 2 s.
    /// </summary>
    public void vysadni_z_biku()
    {

        _ovladanie.tilt_left_down = false;
        _ovladanie.tilt_right_down = false;
        ovladanie.zapni_ovladanie_tilt(false);
        Camera.main.GetComponent<Awesome2DCamera>().bike_vec = Vector2.zero;
        obsadeny = false;

        //pozri sa, ci je bajk naklonena viac nez o 90 stupnov, a uprav facing
        float uhol_z = kostra.transform.rotation.eulerAngles.z;
        if (uhol_z > 180)
        {
            uhol_z = uhol_z - 360;
        }
        if (uhol_z < -180)
        {
            uhol_z = uhol_z + 360;
        }

        LeanTween.cancel(ragdoll_panko.gameObject);
        moznost_nasadnut = false;
        GetComponent<UnityEngine.Rendering.SortingGroup>().sortingOrder = -999;
        mc.anim.speed = 1;
        mc.cap.enabled = true;
        ragdoll_panko.drag = 2;
        // mc.bike stays true for 0.5 s, so the prompt and the mount branch in Update stay blocked
        // meanwhile.
        LeanTween.delayedCall(0.5F, () => { mc.bike = false; });

        front_riaditko_joint.SetActive(false);
        back_riaditko_joint.SetActive(false);
        sedatko_joint.SetActive(false);
        front_pedal_joint.SetActive(false);
        back_pedal_joint.SetActive(false);

        // Bodies are unlinked before the local positions are restored, so the restore drags no
        // limbs along.
        front_riaditko_joint.GetComponent<HingeJoint>().connectedBody = null;
        back_riaditko_joint.GetComponent<HingeJoint>().connectedBody = null;
        sedatko_joint.GetComponent<HingeJoint>().connectedBody = null;
        front_pedal_joint.GetComponent<HingeJoint>().connectedBody = null;
        back_pedal_joint.GetComponent<HingeJoint>().connectedBody = null;
        nastav_povodnu_polohu_jointov();

        // With both feet attached, the character is put back into a standing state with the
        // capsule lowered to -1.88, zero velocity, and facing change allowed again after 0.5 s.
        if (!mc.front_foot_rag.GetComponent<napatie_skript>().mimo_tela &&
            !mc.back_foot_rag.GetComponent<napatie_skript>().mimo_tela)
        {
            mc.moznost_zmenit_facing = false;
            mc.cap.center = new Vector3(0, -1.88F, 0);
            move_controller_script.facing_right = true;

            if (Mathf.Abs(uhol_z) < 90)
            {
                mc.cap.transform.rotation = Quaternion.Euler(0, 0, 0);
            }
            ragdoll_panko.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
            move_controller_script.vstavanie = false;
            move_controller_script.spadnuty = false;
            move_controller_script.padanie = false;
            mc.aktivuj_nohy(true);
            mc.aktivuj_chodidla(true);
            move_controller_script.cupenie = 0;
            ragdoll_panko.velocity = Vector3.zero;
            LeanTween.delayedCall(0.5F, () =>
            {
                mc.moznost_zmenit_facing = true;
            });
        }
        else
        {
            // With a foot missing, the character crouches and falls off instead.
            move_controller_script.cupenie = 1;
            mc.odpadni = true;
        }

        mc.hj_target_enabled(true, 0, false);
        mc.enabled = true;

        // The cooldown tween is bound to panko, so cancelling tweens on that object also cancels
        // it.
        LeanTween.delayedCall(panko, 2F, () =>
        {
            moznost_nasadnut = true;
        });

        kolo2.maxAngularVelocity = 0;
        // Springs are turned back on with whatever values they already hold; only mounting sets
        // 500 and 30.
        if (mc.back_arm_lower_rag.GetComponent<HingeJoint>() != null)
        {
            mc.back_arm_lower_rag.GetComponent<HingeJoint>().useSpring = true;
        }

        if (mc.front_hand_rag.GetComponent<HingeJoint>() != null)
        {
            mc.front_hand_rag.GetComponent<HingeJoint>().useSpring = true;
        }

        if (mc.back_hand_rag.GetComponent<HingeJoint>() != null)
        {
            mc.back_hand_rag.GetComponent<HingeJoint>().useSpring = true;
        }

        if (mc.front_foot_rag.GetComponent<HingeJoint>() != null)
        {
            mc.front_foot_rag.GetComponent<HingeJoint>().useSpring = true;
        }

        if (mc.back_foot_rag.GetComponent<HingeJoint>() != null)
        {
            mc.back_foot_rag.GetComponent<HingeJoint>().useSpring = true;
        }

        if (mc.back_arm_lower_rag.GetComponent<HingeJoint>() != null)
        {
            mc.back_arm_lower_rag.GetComponent<HingeJoint>().useSpring = true;
        }

        if (mc.head_rag.GetComponent<HingeJoint>() != null)
        {
            mc.head_rag.GetComponent<HingeJoint>().useSpring = true;
        }
    }

    //-----pomocne funkcie-----

    private void zapni_spring_koncatiny(GameObject go)
    {
        // Limbs without a HingeJoint are skipped.
        HingeJoint hj = go.GetComponent<HingeJoint>();
        if (hj == null)
        {
            return;
        }
        // JointSpring is a struct, so it is copied, edited and written back; editing hj.spring in
        // place would not take effect.
        JointSpring spr_temp = hj.spring;
        spr_temp.spring = 500F;
        spr_temp.damper = 30F;
        hj.spring = spr_temp;
        hj.useSpring = true;
    }

    private void vypni_spring_koncatiny(GameObject go)
    {
        HingeJoint hj = go.GetComponent<HingeJoint>();
        if (hj == null)
        {
            return;
        }
        hj.useSpring = false;
    }

    /// <summary>
    /// Root and torso are always copied; the head and each limb only while still attached. A
    /// detached part's counterpart keeps its previous state.
    /// </summary>
    private void nastav_ragdoll()
    {
        _moje.kopiruj_transform(mc.gameObject, rag);                
        _moje.kopiruj_transform(mc.torso_rag, torso_rag);
        if (!mc.head_rag.GetComponent<napatie_skript>().mimo_tela)
        {
            _moje.kopiruj_transform(mc.head_rag, head_rag);
        }

        if (!mc.front_arm_upper_rag.GetComponent<napatie_skript>().mimo_tela)
        {
            _moje.kopiruj_transform(mc.front_arm_upper_rag, front_arm_upper_rag);
        }
        if (!mc.front_arm_lower_rag.GetComponent<napatie_skript>().mimo_tela)
        {
            _moje.kopiruj_transform(mc.front_arm_lower_rag, front_arm_lower_rag);
        }
        if (!mc.front_hand_rag.GetComponent<napatie_skript>().mimo_tela)
        {
            _moje.kopiruj_transform(mc.front_hand_rag, front_hand_rag);
        }


        if (!mc.back_arm_upper_rag.GetComponent<napatie_skript>().mimo_tela)
        {
            _moje.kopiruj_transform(mc.back_arm_upper_rag, back_arm_upper_rag);
        }
        if (!mc.back_arm_lower_rag.GetComponent<napatie_skript>().mimo_tela)
        {
            _moje.kopiruj_transform(mc.back_arm_lower_rag, back_arm_lower_rag);
        }
        if (!mc.back_hand_rag.GetComponent<napatie_skript>().mimo_tela)
        {
            _moje.kopiruj_transform(mc.back_hand_rag, back_hand_rag);
        }

        if (!mc.front_leg_upper_rag.GetComponent<napatie_skript>().mimo_tela)
        {
            _moje.kopiruj_transform(mc.front_leg_upper_rag, front_leg_upper_rag);
        }
        if (!mc.front_leg_lower_rag.GetComponent<napatie_skript>().mimo_tela)
        {
            _moje.kopiruj_transform(mc.front_leg_lower_rag, front_leg_lower_rag);
        }
        if (!mc.front_foot_rag.GetComponent<napatie_skript>().mimo_tela)
        {
            _moje.kopiruj_transform(mc.front_foot_rag, front_foot_rag);
        }

        if (!mc.back_leg_upper_rag.GetComponent<napatie_skript>().mimo_tela)
        {
            _moje.kopiruj_transform(mc.back_leg_upper_rag, back_leg_upper_rag);
        }
        if (!mc.back_leg_lower_rag.GetComponent<napatie_skript>().mimo_tela)
        {
            _moje.kopiruj_transform(mc.back_leg_lower_rag, back_leg_lower_rag);
        }
        if (!mc.back_foot_rag.GetComponent<napatie_skript>().mimo_tela)
        {
            _moje.kopiruj_transform(mc.back_foot_rag, back_foot_rag);
        }
    }

    /// <summary>
    /// Puts each joint object back to its stored povodna_poloha. The move happens while
    /// autoConfigureConnectedAnchor is on, and it is turned off afterwards; keep that order.
    /// </summary>
    private void nastav_povodnu_polohu_jointov()
    {
        front_riaditko_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = true;
        back_riaditko_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = true;
        sedatko_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = true;
        front_pedal_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = true;
        back_pedal_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = true;

        front_riaditko_joint.transform.localPosition = front_riaditko_joint.GetComponent<napatie_segway>().povodna_poloha;
        back_riaditko_joint.transform.localPosition = back_riaditko_joint.GetComponent<napatie_segway>().povodna_poloha;
        sedatko_joint.transform.localPosition = sedatko_joint.GetComponent<napatie_segway>().povodna_poloha;
        front_pedal_joint.transform.localPosition = front_pedal_joint.GetComponent<napatie_segway>().povodna_poloha;
        back_pedal_joint.transform.localPosition = back_pedal_joint.GetComponent<napatie_segway>().povodna_poloha;

        front_riaditko_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = false;
        back_riaditko_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = false;
        sedatko_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = false;
        front_pedal_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = false;
        back_pedal_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = false;
    }

    /// <summary>
    /// A joint is switched off if any part of its limb chain is detached. Only nasadni_na_bike
    /// switches joints back on, and it checks just the hand or foot.
    /// </summary>
    private void cekuj_aktivnost_jointov()
    {
        if (mc.front_arm_upper_rag.GetComponent<napatie_skript>().mimo_tela ||
                mc.front_arm_lower_rag.GetComponent<napatie_skript>().mimo_tela ||
                mc.front_hand_rag.GetComponent<napatie_skript>().mimo_tela)
        {
            front_riaditko_joint.SetActive(false);
        }
        if (mc.back_arm_upper_rag.GetComponent<napatie_skript>().mimo_tela ||
                mc.back_arm_lower_rag.GetComponent<napatie_skript>().mimo_tela ||
                mc.back_hand_rag.GetComponent<napatie_skript>().mimo_tela)
        {
            back_riaditko_joint.SetActive(false);
        }
        if (mc.front_leg_upper_rag.GetComponent<napatie_skript>().mimo_tela ||
                mc.front_leg_lower_rag.GetComponent<napatie_skript>().mimo_tela ||
                mc.front_foot_rag.GetComponent<napatie_skript>().mimo_tela)
        {
            front_pedal_joint.SetActive(false);
        }
        if (mc.back_leg_upper_rag.GetComponent<napatie_skript>().mimo_tela ||
                mc.back_leg_lower_rag.GetComponent<napatie_skript>().mimo_tela ||
                mc.back_foot_rag.GetComponent<napatie_skript>().mimo_tela)
        {
            back_pedal_joint.SetActive(false);
        }

    }

    private void cekuj_zalomenie_nohy()
    {
        if (!obsadeny)
        {
            return;
        }

        if (mc.back_foot_rag.GetComponent<napatie_skript>().mimo_tela || mc.front_foot_rag.GetComponent<napatie_skript>().mimo_tela)
        {
            return;
        }

        float back_upper_uhol = mc.back_leg_upper_rag.transform.eulerAngles.z;
        float back_lower_uhol = mc.back_leg_lower_rag.transform.eulerAngles.z;

        float front_upper_uhol = mc.front_leg_upper_rag.transform.eulerAngles.z;
        float front_lower_uhol = mc.front_leg_lower_rag.transform.eulerAngles.z;

        if (Mathf.DeltaAngle(back_upper_uhol, back_lower_uhol) > 0 ||
            Mathf.DeltaAngle(front_upper_uhol, front_lower_uhol) > 0)
        {
            vysadni_z_biku();
            mc.odpadni = true;
            print("vysadol som z biku lebo som si zalomil nohu");
        }
    }

    /// <summary>
    /// Pushes an unridden, mostly upright vehicle that touches the ragdoll collider, trying first
    /// one way and then the other.
    /// </summary>
    private void nastav_polohu_bike_pri_dotyku_ragdoll_coll()
    {
        if (_game.failed_vybehlo ||
            _game.well_done_vybehlo)
        {
            return;
        }

        // While ridden and untouched, remember where the frame was.
        if (ragdoll_bike_pocet_dotykov == 0 && obsadeny)
        {
            // Runs every frame the condition holds, so the last value before contact or dismount
            // is kept.
            posledna_poloha_pri_nedotyku_ragdoll = kostra.transform.position.x;
        }

        // uhol_bike comes from the latest FixedUpdate.
        if (ragdoll_bike_pocet_dotykov > 0 &&
            !obsadeny &&
            Mathf.Abs(uhol_bike) < 40)
        {
            trvanie_dotyku_ragdoll += Time.deltaTime;
            // A 4 s cycle: up to 2 s normal direction, between 2 and 4 s reversed, then the timer
            // restarts.
            if(trvanie_dotyku_ragdoll > 2 && trvanie_dotyku_ragdoll < 4)
            {
                koeficient_striedania_smeru = -1;
            }else
            {
                koeficient_striedania_smeru = 1;
            }
            if(trvanie_dotyku_ragdoll > 4)
            {
                trvanie_dotyku_ragdoll = 0;
            }
            float smer = 1;
            // The frame right of its recorded x means it moved right, so the push goes left. At t
            // = 3 s that is -1 × -1 = 1, a push to the right.
            if(posledna_poloha_pri_nedotyku_ragdoll < kostra.transform.position.x)
            {
                //napravo
                smer = -1;
            }
            smer = smer * koeficient_striedania_smeru;
            // Force of 2500 along x, only while slower than 5 so it doesn't keep speeding up.
            if(kostra_rb.velocity.magnitude < 5)
            {
                kostra_rb.AddForce(new Vector3(smer * 2500, 0, 0));
            }
        }
    }
    /// <summary>
    /// Character root, its main ragdoll body and its movement controller, found in Start.
    /// </summary>
    private GameObject panko;
    private Rigidbody ragdoll_panko;
    private GameObject kostra;
    private move_controller_script mc;

    private Rigidbody front_foot;
    private Rigidbody back_foot;

    private Rigidbody front_hand;
    private Rigidbody back_hand;

    private Rigidbody torso;

    /// <summary>
    /// Joint objects under the frame that hold the hands, torso and feet while riding.
    /// </summary>
    private GameObject front_riaditko_joint;
    private GameObject back_riaditko_joint;
    private GameObject sedatko_joint;
    private GameObject front_pedal_joint;
    private GameObject back_pedal_joint;

    /// <summary>
    /// Mounts at start if the torso is within 3 units of the seat, skipping the pose button and the
    /// blocked, destroyed and injured checks.
    /// </summary>
    private void over_automaticke_nasadnutie()
    {
        if (Vector2.Distance(mc.torso_trans.transform.position, sedatko_joint.transform.position) < 3)
        {
            print("automaticky nasadam hned na zaciatku, pretoze bike je blizko");
            nasadni_na_bike();
            mc.nastav_typ();
        }
    }
}
