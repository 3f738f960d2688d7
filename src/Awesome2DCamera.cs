/*
 * The main camera of a level (and of the menu). It swings towards target (the hero's head, or a
 * zoom point) at rychlost_svengu, placed by offset, bike_vec (a ride's view) and facing_offset2
 * (the move controller eases it to +/- facing_offset as the hero turns), all in world units; the
 * camera's x stays between border_left and border_right (border_right_docasny instead while it is
 * not 0). The orthographic size eases to velkost; while shakeDuration lasts the view shakes by
 * shakeAmount. Start2 puts the camera on a newly set target at once. Without a target it stays.
 */
using UnityEngine;

public class Awesome2DCamera : MonoBehaviour
{
    public GameObject target;
    public Vector3 offset;
    public Vector2 bike_vec;
    public float facing_offset = 1;
    public float facing_offset2;
    public float rychlost_svengu = 5;
    [HideInInspector]
    public float rychlost_svengu_zaloha;
    public float border_left = Mathf.NegativeInfinity;
    public float border_right = Mathf.Infinity;
    public float border_right_docasny; //0 = nenastaveny
    public float velkost = 5;
    public float shakeDuration;
    public float shakeAmount = 0.1f;

    private Vector3 poloha; //poloha kamery bez trasenia
    private Camera cam;

    void Awake()
    {
        rychlost_svengu_zaloha = rychlost_svengu;
        facing_offset2 = facing_offset;
        cam = GetComponent<Camera>();
        poloha = transform.position;
    }

    public void Start2()
    {
        poloha = ciel();
        transform.position = poloha;
    }

    void LateUpdate()
    {
        if (target != null)
        {
            poloha = Vector3.Lerp(poloha, ciel(), rychlost_svengu * Time.deltaTime);
        }

        cam.orthographicSize = Mathf.Lerp(cam.orthographicSize, velkost, 5 * Time.deltaTime);

        Vector3 p = poloha;
        if (shakeDuration > 0)
        {
            p += (Vector3)(Random.insideUnitCircle * shakeAmount);
            shakeDuration -= Time.deltaTime;
        }
        transform.position = p;
    }

    // kam sa kamera pozera: za targetom s posunmi, x medzi bordermi
    Vector3 ciel()
    {
        Vector3 c = target.transform.position + offset + (Vector3)bike_vec + new Vector3(facing_offset2, 0, 0);
        float pravy = border_right_docasny != 0 ? border_right_docasny : border_right;
        c.x = Mathf.Clamp(c.x, border_left, pravy);
        c.z = transform.position.z;
        return c;
    }
}
