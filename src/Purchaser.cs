/*
 * Wraps Unity IAP for six non-consumable products. Start calls InitializePurchasing only when no
 * controller is stored yet; that method registers the product ids and starts initialization, and
 * the store answers through OnInitialized or OnInitializeFailed. A purchase begins in
 * BuyNonConsumable, which maps the static nakupna_akcia string set by nakup_menu_skript to a
 * product id. The store then calls ProcessPurchase, which writes a PlayerPrefs flag and shows the
 * success panel. On initialization, products that already hold a receipt get their flags set again
 * by matching localized titles, and the static controller and extension provider must be set
 * before buying or restoring works.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;




// Deriving the Purchaser class from IStoreListener enables it to receive messages from Unity Purchasing.
public class Purchaser : MonoBehaviour, IStoreListener
{

    /// <summary>
    /// Static, so the controller outlives this component and any later Purchaser instance sees it;
    /// it is null until OnInitialized runs.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    /// <summary>
    /// These ids are registered in InitializePurchasing and compared in BuyNonConsumable and
    /// ProcessPurchase, so a change here changes all three.
    /// </summary>
    public static string id_no_ads = "com.aldelio.luckylife.no_ads";
    public static string id_hero02 = "com.aldelio.luckylife.hero02";
    public static string id_hero03 = "com.aldelio.luckylife.hero03";
    public static string id_hero04 = "com.aldelio.luckylife.hero04";
    public static string id_hero05 = "com.aldelio.luckylife.hero05";
    public static string id_hero06 = "com.aldelio.luckylife.hero06";


    
    /// <summary>
    /// Seconds of play accumulated by Update; nakup_menu_skript.ukaz_uspesny_nakup treats purchases
    /// processed after 15 s as new and earlier ones as restored.
    /// </summary>
    public static float cas_hry=0;



    void Start()
    {

        // Skips a second Initialize when this component is created again while the static
        // controller still exists.
        if (m_StoreController == null)
            InitializePurchasing();
    }

    void Update()
    {
        // The field is static, so each active Purchaser instance adds its own deltaTime every
        // frame.
        cas_hry = cas_hry + Time.deltaTime;
    }

    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct(id_no_ads, ProductType.NonConsumable);
        builder.AddProduct(id_hero02, ProductType.NonConsumable);
        builder.AddProduct(id_hero03, ProductType.NonConsumable);
        builder.AddProduct(id_hero04, ProductType.NonConsumable);
        builder.AddProduct(id_hero05, ProductType.NonConsumable);
        builder.AddProduct(id_hero06, ProductType.NonConsumable);


        // Initialization is asynchronous; until OnInitialized stores the controller, BuyProductID
        // and RestorePurchases only log a failure.
        UnityPurchasing.Initialize(this, builder);
    }


    private static bool IsInitialized()
    {
        // Both values are assigned together in OnInitialized, so either being null means
        // initialization has not finished.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    /// <summary>
    /// Each check is independent, and values such as "close" or "ziadna_akcia" match none of them,
    /// so nothing is bought; for example "hero03" leads to BuyProductID(id_hero03).
    /// </summary>
    public static void BuyNonConsumable()
    {
        _moje.log("BuyNonConsumable()");

        if (nakup_menu_skript.nakupna_akcia == "no_ads")
        {
            BuyProductID(id_no_ads);
        }

        if (nakup_menu_skript.nakupna_akcia == "hero02")
        {
            BuyProductID(id_hero02);
        }
        if (nakup_menu_skript.nakupna_akcia == "hero03")
        {
            BuyProductID(id_hero03);
        }
        if (nakup_menu_skript.nakupna_akcia == "hero04")
        {
            BuyProductID(id_hero04);
        }
        if (nakup_menu_skript.nakupna_akcia == "hero05")
        {
            BuyProductID(id_hero05);
        }
        if (nakup_menu_skript.nakupna_akcia == "hero06")
        {
            BuyProductID(id_hero06);
        }



    }

    public static void BuyProductID(string productId)
    {
        _moje.log("BuyProductID(): " + productId);

        if (IsInitialized())
        {
            // WithID gives null for an id that was not registered with the builder, which the next
            // check handles.
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                _moje.log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));

                // This only starts the purchase; the outcome arrives later through ProcessPurchase
                // or OnPurchaseFailed.
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                _moje.log(
                    "BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            _moje.log("BuyProductID FAIL. Not initialized.");
        }
    }


    /// <summary>
    /// Restoring is only attempted on iPhone and macOS players; every other platform just logs.
    /// </summary>
    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            _moje.log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            _moje.log("RestorePurchases started ...");

            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

            // The callback only reports whether the restore request finished; restored items
            // arrive separately through ProcessPurchase.
            apple.RestoreTransactions((result) =>
            {
                _moje.log("RestorePurchases continuing: " + result +
                    ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            _moje.log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }






    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        _moje.log("OnInitialized: PASS");
        
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;

        // An owned non-consumable carries a receipt, so this loop sets the flags again at every
        // initialization, even if PlayerPrefs were cleared.
        foreach (Product product in controller.products.all)
        {
            bool kupene = false;
            

            if (product.receipt!=null)
            {
                kupene = true;
            }


            _moje.log("IAP item: " + product.metadata.localizedTitle + "    /     kupene:" +kupene);

            if (kupene==true)
            {
                // IndexOf(...) == 0 tests whether the localized title starts with this text; a
                // store title that does not begin with these English prefixes sets no flag.
                if (product.metadata.localizedTitle.IndexOf("no ads") == 0)
                {
                    PlayerPrefs.SetInt("no_ads",1);
                    PlayerPrefs.Save();
                }

                if (product.metadata.localizedTitle.IndexOf("character 2 ") == 0)
                {
                    PlayerPrefs.SetInt("hero02", 1);
                    PlayerPrefs.Save();
                }
                if (product.metadata.localizedTitle.IndexOf("character 3 ") == 0)
                {
                    PlayerPrefs.SetInt("hero03", 1);
                    PlayerPrefs.Save();
                }
                if (product.metadata.localizedTitle.IndexOf("character 4 ") == 0)
                {
                    PlayerPrefs.SetInt("hero04", 1);
                    PlayerPrefs.Save();
                }
                if (product.metadata.localizedTitle.IndexOf("character 5 ") == 0)
                {
                    PlayerPrefs.SetInt("hero05", 1);
                    PlayerPrefs.Save();
                }
                if (product.metadata.localizedTitle.IndexOf("character 6 ") == 0)
                {
                    PlayerPrefs.SetInt("hero06", 1);
                    PlayerPrefs.Save();
                }

            }



        }



    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        _moje.log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    /// <summary>
    /// Returning Complete tells the store the item has been granted; a product id that is not
    /// recognized is logged but still completed.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {

        if (String.Equals(args.purchasedProduct.definition.id, id_no_ads, StringComparison.Ordinal))
        {
            nastav_no_ads();
            // ukaz_uspesny_nakup uses static fields that nakup_menu_skript fills in its Start, so
            // that script must already have started in the current scene.
            nakup_menu_skript.ukaz_uspesny_nakup();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, id_hero02, StringComparison.Ordinal))
        {
            nastav_kupenie_hero02();
            nakup_menu_skript.ukaz_uspesny_nakup();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, id_hero03, StringComparison.Ordinal))
        {
            nastav_kupenie_hero03();
            nakup_menu_skript.ukaz_uspesny_nakup();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, id_hero04, StringComparison.Ordinal))
        {
            nastav_kupenie_hero04();
            nakup_menu_skript.ukaz_uspesny_nakup();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, id_hero05, StringComparison.Ordinal))
        {
            nastav_kupenie_hero05();
            nakup_menu_skript.ukaz_uspesny_nakup();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, id_hero06, StringComparison.Ordinal))
        {
            nastav_kupenie_hero06();
            nakup_menu_skript.ukaz_uspesny_nakup();
        }
        else
        {
            _moje.log(String.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }


        return PurchaseProcessingResult.Complete;
    }




    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        _moje.log(String.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
            product.definition.storeSpecificId, failureReason));
    }






    /// <summary>
    /// Stores the flag first, then hides the purchase button for the active scene: the premium
    /// button in "_menu", or the no-ads button on the well-done panel in scenes whose name starts
    /// with "lev"; GameObject.Find needs those parent objects to exist and be active.
    /// </summary>
    public void nastav_no_ads()
    {

        PlayerPrefs.SetInt("no_ads", 1);
        PlayerPrefs.Save();

        if (SceneManager.GetActiveScene().name == "_menu")
        {
            GameObject.Find("Canvas/levelky").transform.Find("premium_btn2").gameObject.SetActive(false);
        }

        if (SceneManager.GetActiveScene().name.IndexOf("lev") == 0)
        {
            GameObject.Find("well_done/buttons").transform.Find("no_ads_btn").gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Each hero method stores its own key and then asks _menu to refresh the hero display; the
    /// five methods differ only in that key.
    /// </summary>
    void nastav_kupenie_hero02()
    {
        PlayerPrefs.SetInt("hero02", 1);
        PlayerPrefs.Save();

        _menu.nastav_hviezdy_hero();
    }

    void nastav_kupenie_hero03()
    {
        PlayerPrefs.SetInt("hero03", 1);
        PlayerPrefs.Save();

        _menu.nastav_hviezdy_hero();
    }
    void nastav_kupenie_hero04()
    {
        PlayerPrefs.SetInt("hero04", 1);
        PlayerPrefs.Save();

        _menu.nastav_hviezdy_hero();
    }
    void nastav_kupenie_hero05()
    {
        PlayerPrefs.SetInt("hero05", 1);
        PlayerPrefs.Save();

        _menu.nastav_hviezdy_hero();
    }
    void nastav_kupenie_hero06()
    {
        PlayerPrefs.SetInt("hero06", 1);
        PlayerPrefs.Save();

        _menu.nastav_hviezdy_hero();
    }
}
