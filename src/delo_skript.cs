/*
 * A cannon. When a collider tagged "koncatina" enters its trigger, it fires a clone of the hidden
 * "delova_gula" ball under "bordel", plays the barrel animation and shows "vybuch01"; ready blocks
 * further shots for 3 seconds.
 */
using UnityEngine;
using YG;

public class delo_skript : MonoBehaviour
{    
    bool ready = true;

    private void Awake()
    {        
        // The template is hidden in Awake so it never appears itself; only its clones are
        // activated.
        transform.Find("delova_gula").gameObject.SetActive(false);
    }


    void Start()
    {                
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void set_ready_true()
    {
        ready = true;
    }

    void set_ready_false()
    {
        ready = false;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (ready && other.tag == "koncatina")
        {
            vystrel_delovu_gulu();
        }
    }

    void vystrel_delovu_gulu()
    {
        ready = false;
        transform.Find("stojan/hlaven").GetComponent<Animation>().Play();
        transform.Find("vybuch01").gameObject.SetActive(true);
        GameObject vzor_gula = transform.Find("delova_gula").gameObject;
        GameObject copy = Instantiate(vzor_gula, GameObject.Find("bordel").transform, true);
        copy.SetActive(true);
        LeanTween.delayedCall(2, () =>
        {
            // After 2 seconds the ball is retagged "poda", one of the tags the crush detectors
            // react to.
            copy.tag = "poda";
            transform.Find("vybuch01").gameObject.SetActive(false);
        });
        LeanTween.delayedCall(3, () =>
        {
            ready = true;
        });
    }
  
}
