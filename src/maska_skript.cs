using UnityEngine;

public class maska_skript : MonoBehaviour
{

    public SpriteRenderer maska;
    public bool mask_visible;

    private void Start()
    {
        // new Material makes a copy, so raising its renderQueue does not change the shared asset
        // loaded from Resources.
        Material material_maskovany = new Material(Resources.Load<Material>("maska/sprite_masked"));
        material_maskovany.renderQueue += 1;
        GetComponent<SpriteRenderer>().material = material_maskovany;



        // The mask goes to the very back of the "pozadie" layer. Its material choice below depends
        // only on mask_visible.
        maska.sortingLayerName = "pozadie";
        maska.sortingOrder = -9999;


        if (mask_visible)
        {
            Material material_masky = new Material(Resources.Load<Material>("maska/sprite_mask"));
            material_masky.renderQueue += 1;
            maska.material = material_masky;
        }
        else
        {
            Material material_masky = new Material(Resources.Load<Material>("maska/sprite_mask_collor_off"));
            material_masky.renderQueue += 1;
            maska.material = material_masky;
        }




    }
}
