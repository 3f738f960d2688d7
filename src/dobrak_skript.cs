using UnityEngine;
using YG;
using System;
using Random = System.Random;

public class dobrak_skript : MonoBehaviour
{
    [Tooltip("ak 0 tak sa ignoruje = neodpadne")]
    public float odpadavacia_rychlost;

    // Start is called before the first frame update
    void Start()
    {        
    }
}
