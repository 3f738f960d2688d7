/*
 * Runs the purchase dialog. nakup_menu_prid chooses the pending action from the scene and menu
 * state, fills the texts and slides the panel on screen. The OK button passes the action to
 * Purchaser, or closes the panel once a purchase has finished. The panel, texts and action are
 * static so Purchaser can show the success message, and they are only valid after Start has run in
 * the current scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;


public class nakup_menu_skript : MonoBehaviour
{

    public static RectTransform nakup_menu;
    GameObject hero_btn;
    private _game game;
    /// <summary>
    /// "ziadna_akcia" means no pending action, "close" is set after a success, and any other value
    /// is a product key such as "no_ads" or "hero02" that Purchaser.BuyNonConsumable matches.
    /// </summary>
    public static string nakupna_akcia="ziadna_akcia";
    [HideInInspector]
    public static TextMeshProUGUI textik1;
    [HideInInspector]
    public static TextMeshProUGUI textik2;




    void Start()
    {
        game = Camera.main.GetComponent<_game>();

        nakup_menu = GameObject.Find("Canvas_nakup/nakup_menu").GetComponent<RectTransform>();
        textik1 = nakup_menu.Find("textik1").GetComponent<TextMeshProUGUI>();
        textik2 = nakup_menu.Find("ok_btn/textik2").GetComponent<TextMeshProUGUI>();

    }
    public void nakup_menu_prid()
    {
        
        nastav_akciu();
        
        nastav_texty();
       
        // x=0 brings the panel on screen over 0.1 s; nakup_menu_odid moves it back out to x=2500.
        LeanTween.moveX(nakup_menu, 0, 0.1f);
    }


    public void nakup_menu_odid()
    {
        // Resetting the action means a later BuyNonConsumable call made without reopening the
        // dialog buys nothing.
        nakupna_akcia = "ziadna_akcia";
        LeanTween.moveX(nakup_menu, 2500, 0.1f);
    }
    public void ok_btn_click()
    {
        // After a success, ukaz_uspesny_nakup sets the action to "close", so the same OK button
        // dismisses the panel.
        if (nakupna_akcia=="close")
        {
            nakup_menu_odid();
            return;
        }


        Purchaser.BuyNonConsumable();
    }





    /// <summary>
    /// In "_menu", an open level list picks "no_ads"; otherwise _menu.typ picks the hero, so typ 4
    /// gives "hero04" and typ 1 leaves the previous value. The "lev" check runs last and overrides
    /// either choice.
    /// </summary>
    void nastav_akciu()
    {

        if (SceneManager.GetActiveScene().name == "_menu")
        {


            if (_menu.levelky_ukazane)
            {
                nakupna_akcia = "no_ads";
            }

            else
            {

                if (_menu.typ == 2)
                {
                    nakupna_akcia = "hero02";
                }
                if (_menu.typ == 3)
                {
                    nakupna_akcia = "hero03";
                }
                if (_menu.typ == 4)
                {
                    nakupna_akcia = "hero04";
                }
                if (_menu.typ == 5)
                {
                    nakupna_akcia = "hero05";
                }
                if (_menu.typ == 6)
                {
                    nakupna_akcia = "hero06";
                }
            }
            
        }

        // This matches "lev" anywhere in the scene name.
        if (SceneManager.GetActiveScene().name.IndexOf("lev") > -1)
        {
            nakupna_akcia = "no_ads";
        }

    }


    void nastav_texty()
    {

        if (nakupna_akcia=="no_ads")
        {
            textik1.text = "NO ADS\n\nremove all ads from\nthe game";
            textik2.text = "OK!\n<size=60%>$0.99";
        }

        // All hero keys share one message, and the price label is fixed text rather than a value
        // read from the store.
        if (nakupna_akcia.IndexOf("hero")==0)
        {
            textik1.text = "\nDo you want to \nbuy this\ncharacter?";
            textik2.text = "OK!\n<size=60%>$0.99";
        }
    }


    
    /// <summary>
    /// The 15 s threshold separates the two messages: a purchase processed at 3 s shows "restored",
    /// and one at 40 s shows "purchased" and plays a sound. Both paths arm "close" and slide the
    /// panel in.
    /// </summary>
    public static void ukaz_uspesny_nakup()
    {
        if (Purchaser.cas_hry>15)
        {
            textik1.text = "\nItem successfully\npurchased!";
            GameObject.Find("Canvas/gramec").GetComponent<PlaySound>().zahraj_shot("positivewin");
            textik2.text = "<size=60%>CLOSE";
            nakupna_akcia = "close";
            LeanTween.moveX(nakup_menu, 0, 0.1f);
        }
        else
        {
            textik1.text = "<size=80%>\nPurchases successfully\nrestored!";
            textik2.text = "<size=60%>CLOSE";
            nakupna_akcia = "close";
            LeanTween.moveX(nakup_menu, 0, 0.1f);
        }
    }



}
