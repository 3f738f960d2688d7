/*
 * Draws the LineRenderer through the listed objects' positions every frame. With fewer than two
 * objects, the points are left as they were.
 */
using System.Collections.Generic;
using UnityEngine;

public class line_skript : MonoBehaviour
{
    LineRenderer lr;

    public List<GameObject> objekty = new List<GameObject>();

    void Start()
    {

        lr = GetComponent<LineRenderer>();
        lr.enabled = true;
    }

    void Update()
    {
        if (objekty.Count >= 2)
        {
            lr.positionCount = objekty.Count;
            for (int i = 0; i < objekty.Count; i++)
            {
                lr.SetPosition(i, objekty[i].transform.position);
            }
        }
    }
}
