using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Rendering;
using TMPro;

public class bike_skript : MonoBehaviour
{
    private float zivot_head_zaloha = 100; //pamati si zivot hlavy z predchadzajuceho framu
    private GameObject panko;
    private Rigidbody ragdoll_panko; //referencia na ragdoll rigidbody
    private GameObject kostra;
    private move_controller_script mc;
    private Rigidbody front_foot;
    private Rigidbody back_foot;
    private Rigidbody front_hand;
    private Rigidbody back_hand;
    private Rigidbody torso;
    private GameObject front_riaditko_joint;
    private GameObject back_riaditko_joint;
    private GameObject sedatko_joint;
    private GameObject front_pedal_joint;
    private GameObject back_pedal_joint;

    private float move_x = 0;
    private float move_y = 0;
    private Rigidbody pedale;
    private Rigidbody kostra_rb; //kostra = obecna kostra bike
    public GameObject rag;//kopiruj pre panko
    public GameObject torso_rag; //kopiruj pre panko
    public GameObject head_rag; //kopiruj pre panko
    public GameObject front_arm_upper_rag; //kopiruj pre panko
    public GameObject front_arm_lower_rag; //kopiruj pre panko
    public GameObject front_hand_rag; //kopiruj pre panko
    public GameObject back_arm_upper_rag; //kopiruj pre panko
    public GameObject back_arm_lower_rag; //kopiruj pre panko
    public GameObject back_hand_rag; //kopiruj pre panko
    public GameObject front_leg_upper_rag; //kopiruj pre panko
    public GameObject front_leg_lower_rag; //kopiruj pre panko
    public GameObject front_foot_rag; //kopiruj pre panko
    public GameObject back_leg_upper_rag; //kopiruj pre panko
    public GameObject back_leg_lower_rag; //kopiruj pre panko
    public GameObject back_foot_rag; //kopiruj pre panko
    private Rigidbody kolo1;
    private Rigidbody kolo2;
    private GameObject sipka; //ukaz panka sipku
    private TextMeshPro press_space; //napis 'press space'
    private bool sipka_ukazana = false; //sipka je prave ukazana
    public bool obsadeny = false; //ak som nasadol na bike, toto je true
    private Transform front_pedal_bod; //pozicia pre panko prednej nohy, ked sedi na bike
    private Transform back_pedal_bod; //pozicia pre panko zadnej nohy, ked sedi na bike
    private bool zmrzaceny_pre_bike = false; //ked su obe ruky/nohy mimo tela, panko nemoze na bike vobec nasadnut
    [HideInInspector]
    public bool bike_rozbity = false; //rozbity bike sa neda nasadnut
    public float current_speed = 0; //aktualna rychlost bike, pouziva sa na aj na normovanie zvuku
    /// <summary>
    /// zvuky
    /// </summary>
    private float pitch = 0;
    private float vol = 0;
    private AudioSource aud;//referencia na AudioSource
    private bool trenie_male = false;
    private int ragdoll_bike_pocet_dotykov = 0; //pocet objektov s ktorymi je ragdoll_bike v kontakte
    private ragdoll_bike_collider_dotyk ragdoll_bike_collider_dotyk; //skript na ragdoll_bike_collider, pocita dotyky
    private float uhol_bike = 0; //uhol kostry v stupnoch, -180 az 180
    private RectTransform pose_btn_vypln; //referencia na RectTransform of pose_btn_vypln
    private _ovladanie ovladanie; //odkaz na objekt na canvas
    private ParticleSystem particles_pose; //odkaz na particles_pose
    private bool particles_boli_ukazane = false; //ked som raz nasadol na bike, tak im ukazem particles iba raz
    private float posledna_poloha_pri_nedotyku_ragdoll; //posledna poloha bike, ked ragdoll_bike nemal dotyky
    private float trvanie_dotyku_ragdoll; //ako dlho trva dotyk ragdoll_bike
    private bool moznost_nasadnut = true; //ci moze panko nasadnut na bike
    private float top_speed_pitch = 4;
    private float min_pitch = 0.5f;
    private float max_pitch = 0.9f;
    private float scale_pitch = 2.5f;
    private float max_angular_koleso = 8.5f; //maxAngularVelocity kolesa v rigidbody bike
    private float koeficient_striedania_smeru = 1f; //-1 alebo 1, striedanie smeru postrcenia

    // Start is called before the first frame update
    void Start()
    {
        panko = GameObject.Find("panko");
        ragdoll_panko = panko.transform.Find("ragdoll_panko").GetComponent<Rigidbody>(); //ulozi do rigidbody ragdoll_panko
        mc = panko.transform.Find("ragdoll_panko").GetComponent<move_controller_script>();
        kostra = transform.Find("kostra").gameObject;
        kostra_rb = kostra.GetComponent<Rigidbody>();
        front_foot = panko.transform.Find("ragdoll_panko/front_foot_r").GetComponent<Rigidbody>(); //ulozi do rigidbody front_foot
        back_foot = panko.transform.Find("ragdoll_panko/back_foot_r").GetComponent<Rigidbody>(); //ulozi do rigidbody back_foot
        front_hand = panko.transform.Find("ragdoll_panko/front_hand").GetComponent<Rigidbody>(); //ulozi do rigidbody front_hand
        back_hand = panko.transform.Find("ragdoll_panko/back_hand").GetComponent<Rigidbody>(); //ulozi do rigidbody back_hand
        torso = panko.transform.Find("ragdoll_panko/torso").GetComponent<Rigidbody>(); //ulozi do rigidbody torso
        pedale = transform.Find("pedale").GetComponent<Rigidbody>();
        kolo2 = transform.Find("koleso02").GetComponent<Rigidbody>();
        kolo2.maxAngularVelocity = 0;
        kolo1 = transform.Find("koleso01").GetComponent<Rigidbody>();
        front_riaditko_joint = kostra.transform.Find("front_riaditko_joint").gameObject;
        back_riaditko_joint = kostra.transform.Find("back_riaditko_joint").gameObject;
        sedatko_joint = kostra.transform.Find("sedatko_joint").gameObject;
        front_pedal_joint = kostra.transform.Find("front_pedal_joint").gameObject;
        back_pedal_joint = kostra.transform.Find("back_pedal_joint").gameObject;

        //ulozit povodny riadiaci ragdoll pozicie
        Vector3 pozicia_front_hand = front_hand.transform.position;
        Vector3 pozicia_back_hand = back_hand.transform.position;
        Vector3 pozicia_front_foot = front_foot.transform.position;
        Vector3 pozicia_back_foot = back_foot.transform.position;
        Vector3 pozicia_torso = torso.transform.position;
        //priblizene pozicia ragdoll objektov k jointom
        front_hand.transform.position = front_riaditko_joint.transform.position;
        back_hand.transform.position = back_riaditko_joint.transform.position;
        front_foot.transform.position = front_pedal_joint.transform.position;
        back_foot.transform.position = back_pedal_joint.transform.position;
        torso.transform.position = sedatko_joint.transform.position;
        //vratit povodny riadiaci ragdoll pozicie
        front_hand.transform.position = pozicia_front_hand;
        back_hand.transform.position = pozicia_back_hand;
        front_foot.transform.position = pozicia_front_foot;
        back_foot.transform.position = pozicia_back_foot;
        torso.transform.position = pozicia_torso;
        //vypni jointy
        front_riaditko_joint.SetActive(false);
        back_riaditko_joint.SetActive(false);
        sedatko_joint.SetActive(false);
        front_pedal_joint.SetActive(false);
        back_pedal_joint.SetActive(false);
        //priraď jointom pano ragdoll objekty
        front_riaditko_joint.GetComponent<HingeJoint>().connectedBody = front_hand;
        back_riaditko_joint.GetComponent<HingeJoint>().connectedBody = back_hand;
        sedatko_joint.GetComponent<HingeJoint>().connectedBody = torso;
        front_pedal_joint.GetComponent<HingeJoint>().connectedBody = front_foot;
        back_pedal_joint.GetComponent<HingeJoint>().connectedBody = back_foot;

        sipka = kostra.transform.Find("sipka/sipka01").gameObject;
        LeanTween.alpha(sipka, 0, 0); //vypni sipku
        press_space = kostra.transform.Find("sipka/sipka01/press_space").GetComponent<TextMeshPro>();
        press_space.alpha = 0; //vypni napis press space

        front_pedal_bod = pedale.transform.Find("front_pedal/bod");
        back_pedal_bod = pedale.transform.Find("back_pedal/bod");

        aud = kostra.transform.Find("gramec/bike").GetComponent<AudioSource>(); //referencia na AudioSource
        ragdoll_bike_collider_dotyk = kostra.transform.Find("ragdoll_bike/ragdoll_bike_collider").GetComponent<ragdoll_bike_collider_dotyk>();

        //referencie na ovladanie, ak je na canvas
        if (GameObject.Find("Canvas/ovladanie") != null)
        {
            ovladanie = GameObject.Find("Canvas/ovladanie").GetComponent<_ovladanie>();
            pose_btn_vypln = ovladanie.transform.Find("pose_btn/obr").transform.Find("vypln").GetComponent<RectTransform>();
            particles_pose = ovladanie.transform.Find("pose_btn/particles_pose").GetComponent<ParticleSystem>();
        }

        over_automaticke_nasadnutie();

        if (SceneManager.GetActiveScene().name == "_menu")
        {
            aud.mute = true;
            enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        ragdoll_bike_pocet_dotykov = ragdoll_bike_collider_dotyk.pocet_dotykov; //prirad sem pocet dotykov
        nastav_polohu_bike_pri_dotyku_ragdoll_coll();

        //aktivuj sipku ak som v blizkosti bike
        if (ragdoll_bike_pocet_dotykov == 0 && obsadeny == false && mc.bike == false && mc.mrtvy == false &&
            bike_rozbity == false && sipka_ukazana == false && zmrzaceny_pre_bike == false && Vector2.Distance(mc.torso_trans.transform.position, sedatko_joint.transform.position) < 3f)
        {
            sipka_ukazana = true;
            _ovladanie.pose_btn_vyfarbeny = true;

            //aktivuj particles pre pose_btn a zobraz pose_btn
            if (_moje.levelka_podla_sceny() == 1 && particles_boli_ukazane == false)
                particles_pose.Play();
            LeanTween.alpha(sipka, 1, 1f);
            LeanTween.cancel(pose_btn_vypln);
            LeanTween.alpha(pose_btn_vypln, 0.6f, 0.1f);
        }

        //vypni sipku ak som opustil oblast bike
        if (obsadeny == false && sipka_ukazana == true && mc.bike == false &&
            Vector2.Distance(mc.torso_trans.transform.position, sedatko_joint.transform.position) > 3f)
        {
            sipka_ukazana = false;
            if (_moje.levelka_podla_sceny() == 1)
                particles_pose.Stop();
            LeanTween.alpha(sipka, 0, 1f);
        }

        //vypni pose btn
        if (_ovladanie.pose_btn_vyfarbeny == true &&
            Vector2.Distance(mc.torso_trans.transform.position, sedatko_joint.transform.position) > 3f)
        {
            _ovladanie.pose_btn_vyfarbeny = false;
            LeanTween.cancel(pose_btn_vypln);
            LeanTween.alpha(pose_btn_vypln, 0, 0.2f);
        }

        if (_game.well_done_vybehlo) //ak je well done vybehla, vypni roztocenie kolies 
        {
            kolo1.maxAngularVelocity = 0;
            kolo2.maxAngularVelocity = 0;
            pedale.maxAngularVelocity = 0;
        }

        //nasadnut na bike - pri stlaceni pose button
        if (obsadeny == false && mc.bike == false && mc.mrtvy == false && _game.well_done_vybehlo == false && _game.failed_vybehlo == false &&
            moznost_nasadnut == true && 
            ovladanie.pose_down == true && //stlaceny pose button
            _ovladanie.pose_btn_vyfarbeny == true && //vyfarbeny button
            Vector2.Distance(mc.torso_trans.transform.position, sedatko_joint.transform.position) < 3f)
        {
            //vypni particles pre pose_btn
            if (_moje.levelka_podla_sceny() == 1)
            {
                particles_pose.Stop();
                particles_boli_ukazane = true;
            }

            ovladanie.pose_down = false; //zrus stlacenie
            refresni_ragdoll_bike_collider();

            LeanTween.delayedCall(0.2f, () =>
            {
                if (ragdoll_bike_pocet_dotykov > 0)
                {
                    Camera.main.GetComponent<_game>().ukaz_napovedu("bike is blocked!");
                    return;
                }

                if (bike_rozbity)
                {
                    Camera.main.GetComponent<_game>().ukaz_napovedu("bike destroyed!");
                    return;
                }

                if (zmrzaceny_pre_bike)
                {
                    _ovladanie.pose_btn_vyfarbeny = false;
                    Camera.main.GetComponent<_game>().ukaz_napovedu("major injury!");
                    return;
                }

                move_controller_script.facing_right = true; //na bike je panko otoceny doprava
                mc.refresni_pole_flip();
                mc.nastav_novy_facing();
                nasadni_na_bike();
            });
        }

        //vysadnut z bike - pri stlaceni pose button
        if (obsadeny == true && _game.well_done_vybehlo == false && _game.failed_vybehlo == false &&
            ovladanie.pose_down == true && _ovladanie.pose_btn_vyfarbeny == true) //vysadni z bike
        {
            vysadni_z_biku();
            return;
        }

        //vysadni z bike ak panko zomrel
        if (obsadeny == true && mc.mrtvy == true)
        {
            vysadni_z_biku();
            kolo2.maxAngularVelocity = max_angular_koleso;
        }

        cekuj_aktivnost_jointov();
        cekuj_zalomenie_nohy(); //ak panko si zalomi nohu, tak musi vystupit z bike
    }

    /// <summary>
    /// Docasne vypne collider a vynuluje pocet dotykov, po 0.1 sekunde ho zase zapne
    /// </summary>
    private void refresni_ragdoll_bike_collider()
    {
        ragdoll_bike_collider_dotyk.GetComponent<Collider>().enabled = false;
        ragdoll_bike_collider_dotyk.pocet_dotykov = 0;
        LeanTween.delayedCall(0.1f, () =>
        {
            ragdoll_bike_collider_dotyk.GetComponent<Collider>().enabled = true;
        });

    }

    private void FixedUpdate()
    {
        nastav_zvuk_bike();

        //momenty sily pre jazdu bike
        float sila = 8;
        if (obsadeny == true)
        {
            kolo2.maxAngularVelocity = max_angular_koleso; //zapni roztocenia kolesa
        }

        if (obsadeny == true && _game.well_done_vybehlo == false && _game.failed_vybehlo == false)
        {
            move_x = ovladanie.joystick01_vec().x;
            move_y = ovladanie.joystick01_vec().y;

            if (move_x == 1)
            {
                pedale.angularVelocity = Vector3.forward * -25 * sila / 10;
                if (kolo1.GetComponent<HingeJoint>())
                    kolo1.AddTorque(Vector3.forward * -50 * sila);
                if (kolo2.GetComponent<HingeJoint>())
                    kolo2.AddTorque(Vector3.forward * -100 * sila);
            }

            if (move_x == -1)
            {
                pedale.angularVelocity = Vector3.forward * 25 * sila / 10;
                if (kolo1.GetComponent<HingeJoint>())
                    kolo1.AddTorque(Vector3.forward * 50 * sila);
                if (kolo2.GetComponent<HingeJoint>())
                    kolo2.AddTorque(Vector3.forward * 100 * sila);
            }

            float velocita = transform.InverseTransformDirection(kostra_rb.velocity).x;
            if (move_x == 0 || (move_x != 0 && move_x * velocita > 5))//male trenie ak nie je stlacena sipka alebo bike uz ide v smere rychlejsie nez 5
            {
                if (trenie_male == false)
                {
                    trenie_male = true;
                    kolo1.GetComponent<Collider>().sharedMaterial.frictionCombine = PhysicMaterialCombine.Minimum;
                    kolo2.GetComponent<Collider>().sharedMaterial.frictionCombine = PhysicMaterialCombine.Minimum;
                }
            }

            if (move_x != 0 && trenie_male == true && velocita * move_x < 5) //ak je bike v smere jazdy pomaly, zvys trenie
            {
                trenie_male = false;
                kolo1.GetComponent<Collider>().sharedMaterial.frictionCombine = PhysicMaterialCombine.Maximum;
                kolo2.GetComponent<Collider>().sharedMaterial.frictionCombine = PhysicMaterialCombine.Maximum;
            }

            float hodnota_rotacie_kostry = 2.5f;
            kostra_rb.maxAngularVelocity = hodnota_rotacie_kostry;

            if (move_y > 0) //R arrow - naklapas kostru doprava - dopredu
                kostra_rb.angularVelocity = Vector3.forward * -hodnota_rotacie_kostry * 1.5f;

            if (move_y < 0) //L arrow - naklapas kostru dolava - dozadu
                kostra_rb.angularVelocity = Vector3.forward * hodnota_rotacie_kostry;
        }

        if (obsadeny == false || move_x == 0)
        {
            if (kostra_rb.velocity.magnitude < 10)
                pedale.angularVelocity = Vector3.forward * 0;
        }

        if (!zmrzaceny_pre_bike)
        {
            //ak su obe nohy alebo obe ruky mimo tela, panko nemoze na bike
            if ((mc.back_foot_rag.GetComponent<napatie_skript>().mimo_tela == true && mc.front_foot_rag.GetComponent<napatie_skript>().mimo_tela == true) ||
                (mc.back_hand_rag.GetComponent<napatie_skript>().mimo_tela == true && mc.front_hand_rag.GetComponent<napatie_skript>().mimo_tela == true))
            {
                zmrzaceny_pre_bike = true;
                Debug.Log("zmrzaceny_pre_bike = true;");
                if (obsadeny)
                {
                    vysadni_z_biku();
                    mc.odpadni = true;
                }
            }
        }

        //metoda pre nastavenie bike do normalnej polohy, ak mu utecie
        uhol_bike = kostra.transform.rotation.eulerAngles.z;
        if (uhol_bike > 180)
            uhol_bike -= 360;
        if (uhol_bike < -180)
            uhol_bike += 360;
        if (obsadeny == false && Mathf.Abs(uhol_bike) > 40)
            kostra_rb.AddTorque(Vector3.forward * uhol_bike * -20);

        if (obsadeny == true && mc.torso_zivot <= 0) //ak torso nema zivot, panko je mrtvy
        {
            mc.mrtvy = true;
        }

        //vysadni ak sa panko dotkol hlavou
        if (mc.head_rag.GetComponent<dotyk_koncatina>().dotyk == true && obsadeny == true)
        {
            vysadni_z_biku();
            mc.odpadni = true;
        }

        //vysadni ak panko dostal buchu do hlavy
        if (mc.head_rag.GetComponent<napatie_skript>().zivot < zivot_head_zaloha)
        {
            if (obsadeny == true)
            {
                vysadni_z_biku();
                mc.odpadni = true;
            }

            zivot_head_zaloha = mc.head_rag.GetComponent<napatie_skript>().zivot;
        }
    }

    /// <summary>
    /// zvuk pre jazdu na bike
    /// </summary>
    private void nastav_zvuk_bike()
    {
        float hlasitost = 0.35f;
        current_speed = kostra_rb.velocity.magnitude; //celkova rychlost

        //vypni zvuk ak nie je obsadeny
        aud.mute = !obsadeny;

        //vypni zvuk ked beh skoncil
        if (_game.well_done_vybehlo || _game.failed_vybehlo)
            aud.mute = true;

        if (move_x == 0)//zvuk podla rychlosti ked nie je stlacena sipka
        {
            float t = Mathf.InverseLerp(0, 15, current_speed);
            pitch = Mathf.Lerp(0.8f, 1.5f, t);
            vol = Mathf.Lerp(-0.1f, hlasitost, t);
        }
        else//zapni normalny zvuk ak je stlacena sipka
        {
            pitch = 1.5f;
            vol = hlasitost;
        }

        aud.pitch = pitch; //nastav pitch
        aud.volume = vol; //nastav volume
    }

    /// <summary>
    /// Panko nasadne na bike
    /// </summary>
    private void nasadni_na_bike()
    {
        if (mc.bike == true) //ak uz je nasadnuty, inak sa bude volat funkcia viackrat
            return;

        _ovladanie.pose_btn_vyfarbeny = true;
        ovladanie.zapni_ovladanie_tilt(true); //zapni tilt ovladanie

        mc.bike = true; //mc sa dozvie, ze je nasadnuty na bike
        mc.moznost_zmenit_facing = true;

        LeanTween.rotateZ(pedale.gameObject, 0, 0); //pedale sa otocia do zakladnej polohy
        float uhol_kostry = Mathf.Abs(Mathf.DeltaAngle(kostra_rb.rotation.eulerAngles.z, 0)); //pre vypocet casu vyrovnania
        LeanTween.rotateZ(kostra.gameObject, 0, uhol_kostry / 100).setOnComplete(() => //bike sa vyrovna
        {
            LeanTween.cancel(sipka);
            LeanTween.alpha(sipka, 0, 0.5f);
            LeanTween.cancel(press_space.gameObject);
            press_space.alpha = 0;
            sipka_ukazana = false;

            ragdoll_panko.transform.Find("cupacik").gameObject.SetActive(false); //na bike nemoze cupkat

            mc.cap.center = Vector3.zero;
            mc.cap.enabled = false;  //vypni capsule
            ragdoll_panko.drag = 0;

            //sortovanie
            GetComponent<SortingGroup>().sortingOrder = -55;
            mc.anim.Play("panko01_idle"); //animacia pre posadeneho pana
            mc.anim.speed = 0; //panka animacia je statická

            obsadeny = true; //panko nasadol na bike

            nastav_ragdoll(); //kopiruj ragdoll pre panko

            front_pedal_joint.transform.position = front_pedal_bod.transform.position;
            back_pedal_joint.transform.position = back_pedal_bod.transform.position;
            LeanTween.cancel(ragdoll_panko.gameObject);
            ragdoll_panko.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
            mc.hj_target_enabled(false, 0, false);
            mc.enabled = false;

            front_riaditko_joint.GetComponent<HingeJoint>().connectedBody = front_hand;
            back_riaditko_joint.GetComponent<HingeJoint>().connectedBody = back_hand;
            sedatko_joint.GetComponent<HingeJoint>().connectedBody = torso;
            front_pedal_joint.GetComponent<HingeJoint>().connectedBody = front_foot;
            back_pedal_joint.GetComponent<HingeJoint>().connectedBody = back_foot;

            //zapni joint ruky iba ak je ruka na tele
            if (mc.front_hand_rag.GetComponent<napatie_skript>().mimo_tela == false)
                front_riaditko_joint.SetActive(true);
            if (mc.back_hand_rag.GetComponent<napatie_skript>().mimo_tela == false)
                back_riaditko_joint.SetActive(true);

            sedatko_joint.SetActive(true);

            //zapni joint nohy iba ak je noha na tele
            if (mc.front_foot_rag.GetComponent<napatie_skript>().mimo_tela == false)
                front_pedal_joint.SetActive(true);
            if (mc.back_foot_rag.GetComponent<napatie_skript>().mimo_tela == false)
                back_pedal_joint.SetActive(true);

            kolo2.maxAngularVelocity = max_angular_koleso;

            LeanTween.delayedCall(0.1f, () =>
            {
                //zapni spring koncatin
                zapni_spring_koncatiny(mc.front_arm_lower_rag);
                zapni_spring_koncatiny(mc.back_arm_lower_rag);
                zapni_spring_koncatiny(mc.front_hand_rag);
                zapni_spring_koncatiny(mc.back_hand_rag);
                zapni_spring_koncatiny(mc.front_foot_rag);
                zapni_spring_koncatiny(mc.back_foot_rag);
                zapni_spring_koncatiny(mc.back_arm_lower_rag);
                zapni_spring_koncatiny(mc.head_rag);
                LeanTween.cancel(ragdoll_panko.gameObject);
            });
        });
    }

    /// <summary>
    /// panko vystupi z bike
    /// </summary>
    public void vysadni_z_biku()
    {
        _ovladanie.tilt_left_down = false;
        _ovladanie.tilt_right_down = false;

        obsadeny = false; //panko vystupil
        ovladanie.zapni_ovladanie_tilt(false); //vypni tilt ovladanie
        float uhol_z = kostra.transform.rotation.eulerAngles.z;
        if (uhol_z > 180)
            uhol_z -= 360;
        if (uhol_z < -180)
            uhol_z += 360;


        LeanTween.cancel(ragdoll_panko.gameObject);
        moznost_nasadnut = false;
        //sortovanie
        GetComponent<SortingGroup>().sortingOrder = -999;

        mc.anim.speed = 1; //zase musis spustit animaciu pre panka
        mc.cap.enabled = true;
        ragdoll_panko.drag = 2; //default ragdoll drag value

        LeanTween.delayedCall(0.5f, () =>
        {
            mc.bike = false; //mc sa dozvie, ze uz nie je na bike
        });


        //aby sa to nedeformovalo, vypni tieto jointy
        front_riaditko_joint.SetActive(false);
        back_riaditko_joint.SetActive(false);
        sedatko_joint.SetActive(false);
        front_pedal_joint.SetActive(false);
        back_pedal_joint.SetActive(false);
        front_riaditko_joint.GetComponent<HingeJoint>().connectedBody = null;
        back_riaditko_joint.GetComponent<HingeJoint>().connectedBody = null;
        sedatko_joint.GetComponent<HingeJoint>().connectedBody = null;
        front_pedal_joint.GetComponent<HingeJoint>().connectedBody = null;
        back_pedal_joint.GetComponent<HingeJoint>().connectedBody = null;

        //povodne polohy jointov
        nastav_povodnu_polohu_jointov();

        //vystup z bike na nohy, ak ma obe nohy
        if (mc.front_foot_rag.GetComponent<napatie_skript>().mimo_tela == false && mc.back_foot_rag.GetComponent<napatie_skript>().mimo_tela == false)
        {
            mc.moznost_zmenit_facing = false;
            mc.cap.center = new Vector3(0, -1.88f, 0);
            //v case vystupovani menit facing je zavadzajuce
            move_controller_script.facing_right = true;
            if (Mathf.Abs(uhol_z) < 90)
                mc.cap.transform.rotation = Quaternion.Euler(0, 0, 0);
            ragdoll_panko.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
            move_controller_script.vstavanie = false;
            move_controller_script.spadnuty = false;
            move_controller_script.padanie = false;
            mc.aktivuj_nohy(true);
            mc.aktivuj_chodidla(true);
            move_controller_script.cupenie = 0;
            ragdoll_panko.velocity = Vector3.zero;
            LeanTween.delayedCall(0.5f, () =>
            {
                mc.moznost_zmenit_facing = true;
            });
        }
        else
        {
            move_controller_script.cupenie = 1;
            mc.odpadni = true;
        }

        mc.hj_target_enabled(true, 0, false);
        mc.enabled = true;

        //na 0.25 sek nemoze panko nasadnut na bike
        LeanTween.delayedCall(panko, 0.25f, () =>
        {
            moznost_nasadnut = true;
        });

        kolo2.maxAngularVelocity = 0; //nechcem aby sa zadne koleso roztacalo

        //vratit ovladanie z bike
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

    /// <summary>
    /// nastav na one koncatiny spring hodnotu
    /// </summary>
    /// <param name="go"></param>
    private void zapni_spring_koncatiny(GameObject go)
    {
        HingeJoint hj = go.GetComponent<HingeJoint>();
        if (hj == null) return;
        JointSpring js = hj.spring;
        js.spring = 500; //this property had to stay on and at this high value, so the segments don't wag around
        js.damper = 30; //for the legs and probably for all the joints too
        hj.spring = js;
        hj.useSpring = true;
    }

    /// <summary>
    /// vypni spring koncatin
    /// </summary>
    /// <param name="go"></param>
    private void vypni_spring_koncatiny(GameObject go)
    {
        HingeJoint hj = go.GetComponent<HingeJoint>();
        if (hj == null) return;
        hj.useSpring = false;
    }

    /// <summary>
    /// nastav ragdoll pre panko
    /// </summary>
    private void nastav_ragdoll()
    {
        //kopiruj transform
        _moje.kopiruj_transform(mc.gameObject, rag);
        _moje.kopiruj_transform(mc.torso_rag, torso_rag);
        if (mc.head_rag.GetComponent<napatie_skript>().mimo_tela == false)
            _moje.kopiruj_transform(mc.head_rag, head_rag);
        if (mc.front_arm_upper_rag.GetComponent<napatie_skript>().mimo_tela == false)
            _moje.kopiruj_transform(mc.front_arm_upper_rag, front_arm_upper_rag);
        if (mc.front_arm_lower_rag.GetComponent<napatie_skript>().mimo_tela == false)
            _moje.kopiruj_transform(mc.front_arm_lower_rag, front_arm_lower_rag);
        if (mc.front_hand_rag.GetComponent<napatie_skript>().mimo_tela == false)
            _moje.kopiruj_transform(mc.front_hand_rag, front_hand_rag);
        if (mc.back_arm_upper_rag.GetComponent<napatie_skript>().mimo_tela == false)
            _moje.kopiruj_transform(mc.back_arm_upper_rag, back_arm_upper_rag);
        if (mc.back_arm_lower_rag.GetComponent<napatie_skript>().mimo_tela == false)
            _moje.kopiruj_transform(mc.back_arm_lower_rag, back_arm_lower_rag);
        if (mc.back_hand_rag.GetComponent<napatie_skript>().mimo_tela == false)
            _moje.kopiruj_transform(mc.back_hand_rag, back_hand_rag);
        if (mc.front_leg_upper_rag.GetComponent<napatie_skript>().mimo_tela == false)
            _moje.kopiruj_transform(mc.front_leg_upper_rag, front_leg_upper_rag);
        if (mc.front_leg_lower_rag.GetComponent<napatie_skript>().mimo_tela == false)
            _moje.kopiruj_transform(mc.front_leg_lower_rag, front_leg_lower_rag);
        if (mc.front_foot_rag.GetComponent<napatie_skript>().mimo_tela == false)
            _moje.kopiruj_transform(mc.front_foot_rag, front_foot_rag);
        if (mc.back_leg_upper_rag.GetComponent<napatie_skript>().mimo_tela == false)
            _moje.kopiruj_transform(mc.back_leg_upper_rag, back_leg_upper_rag);
        if (mc.back_leg_lower_rag.GetComponent<napatie_skript>().mimo_tela == false)
            _moje.kopiruj_transform(mc.back_leg_lower_rag, back_leg_lower_rag);
        if (mc.back_foot_rag.GetComponent<napatie_skript>().mimo_tela == false)
            _moje.kopiruj_transform(mc.back_foot_rag, back_foot_rag);
    }

    /// <summary>
    /// vrat jointy do povodnej polohy
    /// </summary>
    private void nastav_povodnu_polohu_jointov()
    {
        front_riaditko_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = true;
        back_riaditko_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = true;
        sedatko_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = true;
        front_pedal_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = true;
        back_pedal_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = true;

        front_riaditko_joint.transform.localPosition = front_riaditko_joint.GetComponent<napatie_bike>().povodna_poloha;
        back_riaditko_joint.transform.localPosition = back_riaditko_joint.GetComponent<napatie_bike>().povodna_poloha;
        sedatko_joint.transform.localPosition = sedatko_joint.GetComponent<napatie_bike>().povodna_poloha;
        front_pedal_joint.transform.localPosition = front_pedal_joint.GetComponent<napatie_bike>().povodna_poloha;
        back_pedal_joint.transform.localPosition = back_pedal_joint.GetComponent<napatie_bike>().povodna_poloha;

        front_riaditko_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = false;
        back_riaditko_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = false;
        sedatko_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = false;
        front_pedal_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = false;
        back_pedal_joint.GetComponent<ConfigurableJoint>().autoConfigureConnectedAnchor = false;
    }

    /// <summary>
    /// vypni joint koncatiny, ktora je mimo tela
    /// </summary>
    private void cekuj_aktivnost_jointov()
    {
        //predna ruka
        if (mc.front_arm_upper_rag.GetComponent<napatie_skript>().mimo_tela == true ||
            mc.front_arm_lower_rag.GetComponent<napatie_skript>().mimo_tela == true ||
            mc.front_hand_rag.GetComponent<napatie_skript>().mimo_tela == true)
            front_riaditko_joint.SetActive(false);

        //zadna ruka
        if (mc.back_arm_upper_rag.GetComponent<napatie_skript>().mimo_tela == true ||
            mc.back_arm_lower_rag.GetComponent<napatie_skript>().mimo_tela == true ||
            mc.back_hand_rag.GetComponent<napatie_skript>().mimo_tela == true)
            back_riaditko_joint.SetActive(false);

        //predna noha
        if (mc.front_leg_upper_rag.GetComponent<napatie_skript>().mimo_tela == true ||
            mc.front_leg_lower_rag.GetComponent<napatie_skript>().mimo_tela == true ||
            mc.front_foot_rag.GetComponent<napatie_skript>().mimo_tela == true)
            front_pedal_joint.SetActive(false);

        //zadna noha
        if (mc.back_leg_upper_rag.GetComponent<napatie_skript>().mimo_tela == true ||
            mc.back_leg_lower_rag.GetComponent<napatie_skript>().mimo_tela == true ||
            mc.back_foot_rag.GetComponent<napatie_skript>().mimo_tela == true)
            back_pedal_joint.SetActive(false);
    }

    /// <summary>
    /// ak si panko zalomi nohu, vysadni z bike
    /// </summary>
    private void cekuj_zalomenie_nohy()
    {
        if (obsadeny == false)
            return;

        if (mc.back_foot_rag.GetComponent<napatie_skript>().mimo_tela == true ||
            mc.front_foot_rag.GetComponent<napatie_skript>().mimo_tela == true)
            return;

        float back_upper_uhol = mc.back_leg_upper_rag.transform.eulerAngles.z; //z back leg upper
        float back_lower_uhol = mc.back_leg_lower_rag.transform.eulerAngles.z; //z back leg lower
        float front_upper_uhol = mc.front_leg_upper_rag.transform.eulerAngles.z; //z front leg upper
        float front_lower_uhol = mc.front_leg_lower_rag.transform.eulerAngles.z; //z front leg lower

        if (Mathf.DeltaAngle(back_upper_uhol, back_lower_uhol) > 0 || Mathf.DeltaAngle(front_upper_uhol, front_lower_uhol) > 0)
        {
            vysadni_z_biku();
            mc.odpadni = true;
            detektor_padu_skript.poloha_dotyk = ragdoll_panko.transform.position.y; //resetni detektor padu
            Debug.Log("vysadol som z biku lebo som si zalomil nohu");
        }
    }

    /// <summary>
    /// ked panko nie je na bike a ragdoll_bike ma dotyky, bike sa postrci striedavo do stran
    /// </summary>
    private void nastav_polohu_bike_pri_dotyku_ragdoll_coll()
    {
        if (_game.failed_vybehlo || _game.well_done_vybehlo) //ked beh skonci, bike sa uz neposuva
            return;

        if (ragdoll_bike_pocet_dotykov == 0 && obsadeny == true)
        {
            posledna_poloha_pri_nedotyku_ragdoll = kostra.transform.position.x; //ulozi si poslednu polohu bike ked je panko na bike a bike nema dotyky
        }

        if (ragdoll_bike_pocet_dotykov > 0 && obsadeny == false && Mathf.Abs(uhol_bike) < 40)
        {
            trvanie_dotyku_ragdoll += Time.deltaTime;

            if (trvanie_dotyku_ragdoll > 2 && trvanie_dotyku_ragdoll < 4)
                koeficient_striedania_smeru = -1; //medzi 2. a 4. sekundou prehodi do druhej strany
            else
                koeficient_striedania_smeru = 1;

            if (trvanie_dotyku_ragdoll > 4f)
                trvanie_dotyku_ragdoll = 0; //cyklus

            //zisti smer
            float smer = 1;
            if (posledna_poloha_pri_nedotyku_ragdoll < kostra.transform.position.x)
                smer = -1;

            smer *= koeficient_striedania_smeru; //striedaj smer

            if (kostra_rb.velocity.magnitude < 5) //postrci ho iba ak sa pomaly hybe
                kostra_rb.AddForce(new Vector3(smer * 2500f, 0, 0));
        }
    }

    /// <summary>
    /// Ak je sedatko blizko panka, panko hned na zaciatku nasadne na bike
    /// </summary>
    private void over_automaticke_nasadnutie()
    {
        if (Vector2.Distance(mc.torso_trans.transform.position, sedatko_joint.transform.position) < 3f)
        {
            Debug.Log("automaticky nasadam hned na zaciatku, pretoze bike je blizko");
            nasadni_na_bike();
            mc.nastav_typ();
        }
    }
}
