using UnityEngine;

public class maska_skript : MonoBehaviour
{

    public SpriteRenderer maska;
    public bool mask_visible;

    private void Start()
    {
        Material materialNeologo = new Material(Resources.Load("maska/sprite_masked", typeof(Material)) as Material);
        materialNeologo.renderQueue += 1;
        GetComponent<SpriteRenderer>().material = materialNeologo;



        maska.sortingLayerName = "pozadie";
        maska.sortingOrder = -9999;


        if (mask_visible)
        {
            Material materialNeologo2 = new Material(Resources.Load("maska/sprite_mask", typeof(Material)) as Material);
            materialNeologo2.renderQueue += 1;
            maska.material = materialNeologo2;
        }
        else
        {
            Material materialNeologo2 = new Material(Resources.Load("maska/sprite_mask_collor_off", typeof(Material)) as Material);
            materialNeologo2.renderQueue += 1;
            maska.material = materialNeologo2;
        }




    }
}
