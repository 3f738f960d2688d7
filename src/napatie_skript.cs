/*
 * Life and "tension" of one ragdoll limb. Each physics step, while the move controller's
 * pocitaj_napo is on, the stretch of its HingeJoint is measured as its siblings napatie_bike/_pogo
 * do (distance to the connected body over the first distance, in thousandths). The limb tears off
 * when the stretch passes max_napo, when zivot falls to 0 or when urvi is set: the joint goes, the
 * limb and everything hanging on it are mimo_tela, its krv* children show, a bone or blood sound
 * plays, a torn head kills, and the move controller learns which legs and arms are gone.
 */
using UnityEngine;

public class napatie_skript : MonoBehaviour
{
    public float zivot = 100;
    public bool mimo_tela;
    public bool urvi;
    [Tooltip("napatie v tisicinach, nad ktorym sa koncatina odtrhne")]
    public float max_napo = 1500;

    private HingeJoint klb;
    private Rigidbody rb;
    private float vzd_povod;
    private move_controller_script mc;

    void Start()
    {
        klb = GetComponent<HingeJoint>();
        rb = GetComponent<Rigidbody>();
        mc = transform.parent.GetComponent<move_controller_script>();
    }

    void FixedUpdate()
    {
        if (mimo_tela || klb == null)
        {
            return;
        }

        if (zivot <= 0 || urvi)
        {
            odtrhni(false);
            return;
        }

        if (!mc.pocitaj_napo)
        {
            return;
        }

        float vzd = Vector3.Distance(klb.connectedBody.position, rb.position);
        if (vzd_povod == 0)
        {
            vzd_povod = vzd; //prva vzdialenost
            return;
        }

        float napo = (int)Mathf.Abs(vzd / vzd_povod * 1000);
        if (napo > max_napo && Time.timeSinceLevelLoad > 2)
        {
            print(name + " napo:   " + napo);
            odtrhni(true);
        }
    }

    /// <summary>
    /// odtrhne koncatinu od tela; natiahnutim praskne kost, inak strieka krv
    /// </summary>
    void odtrhni(bool kost)
    {
        urvi = false;
        Destroy(klb);
        oznac_mimo_tela(this);

        foreach (Transform t in transform)
        {
            if (t.name.IndexOf("krv") == 0)
            {
                t.gameObject.SetActive(true);
            }
        }

        if (name == "head")
        {
            mc.mrtvy = true;
        }

        mc.nemam_nohy = chyba(mc.front_leg_upper_rag, mc.front_leg_lower_rag, mc.front_foot_rag)
            && chyba(mc.back_leg_upper_rag, mc.back_leg_lower_rag, mc.back_foot_rag);
        mc.mam_iba_jednu_ruku = chyba(mc.front_arm_upper_rag, mc.front_arm_lower_rag, mc.front_hand_rag)
            != chyba(mc.back_arm_upper_rag, mc.back_arm_lower_rag, mc.back_hand_rag);

        if (kost)
        {
            mc.zahraj_kost();
        }
        else
        {
            mc.zahraj_blood();
        }
    }

    /// <summary>
    /// koncatina a vsetko, co na nej visi, je mimo tela
    /// </summary>
    void oznac_mimo_tela(napatie_skript ns)
    {
        ns.mimo_tela = true;
        foreach (napatie_skript n in transform.parent.GetComponentsInChildren<napatie_skript>())
        {
            if (!n.mimo_tela && n.klb != null && n.klb.connectedBody == ns.rb)
            {
                oznac_mimo_tela(n);
            }
        }
    }

    // noha alebo ruka chyba, ak je niektora jej cast mimo tela
    bool chyba(GameObject a, GameObject b, GameObject c)
    {
        return a.GetComponent<napatie_skript>().mimo_tela || b.GetComponent<napatie_skript>().mimo_tela
            || c.GetComponent<napatie_skript>().mimo_tela;
    }
}
