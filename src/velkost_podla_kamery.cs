using UnityEngine;

public class velkost_podla_kamery : MonoBehaviour
{
    //idealna velkost objektu v editovacom rezime
    private Camera kam;
    private Vector3 original_scale;
    private Transform ikona_move;
    private Transform ikona_rotate;
    public Vector3 offset = new Vector3();


    float size_st;

    public float koef = 1000000f;

    // Start is called before the first frame update
    void Start()
    {
        kam = Camera.main;
        original_scale = transform.localScale;
        ikona_move = GameObject.Find("ikony/ikona_move").transform;
        ikona_rotate = GameObject.Find("ikona_rotate").transform;

    }

    // Update is called once per frame
    void Update()
    {
        transform.localScale = (original_scale / koef) * kam.orthographicSize;

        size_st = kam.orthographicSize;


    }
}
