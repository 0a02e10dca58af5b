/*
 * Runs the in-app shop. Buy handlers send a product ID to IAPMgr, and ProcessPurchase, subscribed
 * to IAPMgr.OnProcessPurchase while this object exists, matches the bought ID against the fixed
 * IDs and the inspector arrays, then writes PlayerPrefs flags and updates popups and buttons. Pet,
 * skip and combo results are matched through indexShop and indexShop2, which hold the index from
 * the most recent buy call, so each callback is read against whatever that call stored. Start
 * rebuilds combo visibility from saved buy*Pack flags, and the arrow handlers page three strips in
 * 400-unit steps.
 */
using Firebase.RemoteConfig;
using GameTool;
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;


public class REMOVEads : SingletonMonoBehaviour<REMOVEads>
{
    /// <summary>
    /// Product IDs sent to IAPMgr and compared ordinally with the purchased product's ID in
    /// ProcessPurchase; BuyRemoveAds picks the sale variant when the API reports a sale.
    /// </summary>
    public static string removeAds = "remove_ads";
    public static string removeAdsSale = "remove_ads_sale";

    /// <summary>
    /// Map unlock IDs; the Noel map has a normal and a sale ID, and either purchase sets the same
    /// OpenNoelMap flag.
    /// </summary>
    public static string UnlockHalloweenMap = "hallowen_mode_unlock";
    public static string UnlockNoelMap = "noel_mod_unlock";
    public static string UnlockNoelMapSale= "noel_mod_sale";
    public static string UnlockValentineMap = "valentine_mod_unlock";

    public GameObject popUpSLHalloween, popUpVideoHalloween, popUpOpenNoelMap, popUpOpenNoelMapSale, popUpSLNoel;
    public GameObject popUpNormal;
    public GameObject popupVideoValentine;
    public GameObject popupValentine;
    public GameObject btnRemoveAds;
    public GameObject popSale;
    /// <summary>
    /// btnBuyPet, btnSelectPet, btnEquitPet and stickerPet are read as parallel arrays by slot, so
    /// SelectPet(i) touches element i of each.
    /// </summary>
    public GameObject[] btnBuyPet;
    public GameObject[] btnSelectPet;
    public GameObject[] btnEquitPet;
    public GameObject detail_5skip, detail_10skip, detail_20skip;
    public GameObject combo_luckypack, combo_prettypack, combo_legendpack, combo_startpack;
    public GameObject detail_startpack, detail_luckypack, detail_prettypack, detail_legendpack, detail_luckypet, detail_prettypet, detail_legendpet;

    public GameObject[] stickerPet;

    /// <summary>
    /// content is the combo strip, whose width drops by 400 for each purchased pack; all three
    /// strips are paged by the arrow handlers.
    /// </summary>
    public RectTransform content;
    public RectTransform contentGold, contentSamina;

    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    #region set id cho gói mua

    /// <summary>
    /// ID tables indexed by the int passed to buyPet, BuySkip, BuyCombo and buyGold; Pet holds one
    /// PlayerPrefs key per pet slot.
    /// </summary>
    public string[] BuyPet;

    public string[] BuyItemSkip;

    public string[] BuyPack;

    public string[] Pet;

    public string[] BuyGold;
    #endregion
    /// <summary>
    /// Static, so the sale popup opens at most once per app process even if this object is created
    /// again.
    /// </summary>
    public static bool inviSAlE;
    /// <summary>
    /// Set in Start once at least one whole day has passed since the first recorded launch.
    /// </summary>
    public bool h24;
    System.TimeSpan timeApp;

    /// <summary>
    /// indexShop holds the last pet or skip index and indexShop2 the last combo or gold index, for
    /// ProcessPurchase to compare against.
    /// </summary>
    int indexShop;
    int indexShop2;
    /// <summary>
    /// Subscribed here and removed in OnDestroy, so purchase callbacks reach this object only while
    /// it exists.
    /// </summary>
    public  override void Awake()
    {
        IAPMgr.OnProcessPurchase += ProcessPurchase;
    }
    private void OnDestroy()
    {
        IAPMgr.OnProcessPurchase -= ProcessPurchase;

    }
    void Start()
    {
        // The first launch stores the UTC time as text and later launches parse it back. If
        // parsing fails, startApp stays DateTime.MinValue, the span becomes very large and h24
        // turns true.
        if (!PlayerPrefs.HasKey("startApp"))
        {
            PlayerPrefs.SetString("startApp", DateTime.UtcNow.ToString());
            PlayerPrefs.Save();
        }
        else
        {
            DateTime.TryParse(PlayerPrefs.GetString("startApp"), out var startApp);
            timeApp = DateTime.UtcNow.Subtract(startApp);
            // Days counts whole days, so 23 hours gives 0 and h24 false, while 25 hours gives 1
            // and h24 true.
            if (timeApp.Days >= 1)
            {
                h24 = true;
            }
            else
            {
                h24 = false;
            }
        }
        // Pet keys are created as 0 on first run, so later reads find an existing key.
        if (!PlayerPrefs.HasKey("PetF"))
        {
            PlayerPrefs.SetInt("PetF", 0);
            PlayerPrefs.Save();
        }
        if (!PlayerPrefs.HasKey("PetI"))
        {
            PlayerPrefs.SetInt("PetI", 0);
            PlayerPrefs.Save();
        }
        if (!PlayerPrefs.HasKey("PetFI"))
        {
            PlayerPrefs.SetInt("PetFI", 0);
            PlayerPrefs.Save();
        }
        // The sale popup opens only when the API flags a sale, ads are not yet removed, and it has
        // not opened yet this process.
        if (SingletonMonoBehaviour<API>.Instance.ApiInfor.RemoveAdsSale && !API.IsRemoveAds && !inviSAlE)
        {
            popSale.SetActive(true);
            inviSAlE = true;
        }
        // All four pack flags follow one rule: a missing key is created as 0 and the combo keeps
        // its scene state; 0 shows the combo; 1 hides it and narrows content by 400. With two
        // packs bought, the width drops by 800.
        if (PlayerPrefs.HasKey("buyStartPack"))
        {
            if (PlayerPrefs.GetInt("buyStartPack") == 0)
            {
                combo_startpack.SetActive(true);
                

            }
            else
            {
                combo_startpack.SetActive(false);
                content.sizeDelta = new Vector2(content.sizeDelta.x - 400, content.sizeDelta.y);
            }
        }
        else
        {
            PlayerPrefs.SetInt("buyStartPack", 0);
            PlayerPrefs.Save();
        }

        if (PlayerPrefs.HasKey("buyLuckyPack"))
        {
            if (PlayerPrefs.GetInt("buyLuckyPack") == 0)
            {
                combo_luckypack.SetActive(true);
                

            }
            else
            {
                combo_luckypack.SetActive(false);
                content.sizeDelta = new Vector2(content.sizeDelta.x - 400, content.sizeDelta.y);
            }
        }
        else
        {
            PlayerPrefs.SetInt("buyLuckyPack", 0);
            PlayerPrefs.Save();
        }

        if (PlayerPrefs.HasKey("buyPrettyPack"))
        {
            if (PlayerPrefs.GetInt("buyPrettyPack") == 0)
            {
                combo_prettypack.SetActive(true);
                

            }
            else
            {
                combo_prettypack.SetActive(false);
                content.sizeDelta = new Vector2(content.sizeDelta.x - 400, content.sizeDelta.y);
            }
        }
        else
        {
            PlayerPrefs.SetInt("buyPrettyPack", 0);
            PlayerPrefs.Save();
        }

        if (PlayerPrefs.HasKey("buyLegendPack"))
        {
            if (PlayerPrefs.GetInt("buyLegendPack") == 0)
            {
                combo_legendpack.SetActive(true);
                

            }
            else
            {
                combo_legendpack.SetActive(false);
                content.sizeDelta = new Vector2(content.sizeDelta.x - 400, content.sizeDelta.y);
            }
        }
        else
        {
            PlayerPrefs.SetInt("buyLegendPack", 0);
            PlayerPrefs.Save();
        }


    }

    /// <summary>
    /// The slot goes into indexShop before buying, so ProcessPurchase can match the returned ID
    /// against BuyPet[indexShop].
    /// </summary>
    public void buyPet(int index)
    {
        indexShop = index;
        BuyProductID(BuyPet[index]);
        FBAnalyticsHandle.LogEventFirebase("BuyPet" + index, "Click_Button");
    }
    /// <summary>
    /// Stores 2 under Pet[i] and puts slot i in the equipped state: buy and select buttons and
    /// sticker hidden, equip button shown. ProcessPurchase also calls it for combos 1 to 3, with
    /// slot index combo minus one.
    /// </summary>
    public void SelectPet(int i)
    {
        PlayerPrefs.SetInt(Pet[i], 2);
        btnBuyPet[i].SetActive(false);
        btnSelectPet[i].SetActive(false);
        btnEquitPet[i].SetActive(true);
        stickerPet[i].SetActive(false);
    }
    /// <summary>
    /// Uses the sale ID whenever the API reports the sale, otherwise the normal ID; ProcessPurchase
    /// treats both the same way.
    /// </summary>
    public void BuyRemoveAds()
    {
        if (API.Instance.ApiInfor.RemoveAdsSale)
        {
            BuyProductID(removeAdsSale);
        }
        else
        {
            BuyProductID(removeAds);
        }
        FBAnalyticsHandle.LogEventFirebase("BuyRemoveAds ", "Click_Button");
    }
    public void BuyRemoveAdsSale()
    {
        BuyProductID(removeAdsSale);
    }
    public void BuyHalloweenMap()
    {
        BuyProductID(UnlockHalloweenMap);

    }
    public void BuyNoelMap()
    {
        BuyProductID(UnlockNoelMap);

    }
    public void BuyNoelMapSale()
    {
        BuyProductID(UnlockNoelMapSale);

    }
    public void BuyValentineMap()
    {
        BuyProductID(UnlockValentineMap);

    }
    /// <summary>
    /// The combo index goes into indexShop2, which buyGold also writes, and ProcessPurchase reads
    /// it when comparing against BuyPack[indexShop2].
    /// </summary>
    public void BuyCombo( int index)
    {
        indexShop2 = index;
        BuyProductID(BuyPack[index]);
        FBAnalyticsHandle.LogEventFirebase("BuyCombo" + index, "Click_Button");
    }

    public void buyGold(int index)
    {
        indexShop2 = index;
        BuyProductID(BuyGold[index]);
        FBAnalyticsHandle.LogEventFirebase("BuyGold" + index, "Click_Button");
    }

    /// <summary>
    /// The skip index goes into indexShop, the same field buyPet uses.
    /// </summary>
    public void BuySkip(int index)
    {
        indexShop = index;
        BuyProductID(BuyItemSkip[index]);
        FBAnalyticsHandle.LogEventFirebase("BuyItemSkip" + index, "Click_Button");
    }
    /// <summary>
    /// Every purchase goes through the IAPMgr singleton; the result arrives through the
    /// OnProcessPurchase event, not as a return value.
    /// </summary>
    private void BuyProductID(string productId)
    {
        SingletonMonoBehaviour<IAPMgr>.Instance.BuyProductID(productId);
    }
    /// <summary>
    /// Each test runs independently with an ordinal, case-sensitive comparison, so the branch for
    /// every matching ID runs. The last two tests index BuyPet and BuyPack with the values stored
    /// by the latest buy calls.
    /// </summary>
    public void ProcessPurchase(PurchaseEventArgs args)
    {
        if (String.Equals(args.purchasedProduct.definition.id, removeAds, StringComparison.Ordinal))
        {
            Debug.Log("MuaThanhCong");
            // btnRemoveAds is hidden only when it is assigned; ads are marked removed either way.
            if (btnRemoveAds != null)
            {
                btnRemoveAds.SetActive(false);
            }
            API.IsRemoveAds = true;
            PlayerPrefs.Save();
        }
        if (String.Equals(args.purchasedProduct.definition.id, removeAdsSale, StringComparison.Ordinal))
        {
            Debug.Log("MuaThanhCong");
            if (btnRemoveAds != null)
            {
                btnRemoveAds.SetActive(false);
            }
            API.IsRemoveAds = true;
            PlayerPrefs.Save();
        }

        // A map unlock sets its PlayerPrefs flag to 1, shows the success popup and hides the popup
        // that offered the purchase.
        if (String.Equals(args.purchasedProduct.definition.id, UnlockHalloweenMap, StringComparison.Ordinal))
        {
            Debug.Log("MuaThanhCong");
            PlayerPrefs.SetInt("OpenHalloween", 1);
            PlayerPrefs.Save();
            popUpSLHalloween.SetActive(true);
            popUpVideoHalloween.SetActive(false);
        }
        if (String.Equals(args.purchasedProduct.definition.id, UnlockNoelMap, StringComparison.Ordinal))
        {
            Debug.Log("MuaThanhCong");
            PlayerPrefs.SetInt("OpenNoelMap", 1);
            PlayerPrefs.Save();
            popUpSLNoel.SetActive(true);
            popUpOpenNoelMap.SetActive(false);
        }
        if (String.Equals(args.purchasedProduct.definition.id, UnlockNoelMapSale, StringComparison.Ordinal))
        {
            Debug.Log("MuaThanhCong");
            PlayerPrefs.SetInt("OpenNoelMap", 1);
            PlayerPrefs.Save();
            popUpSLNoel.SetActive(true);
            popUpOpenNoelMapSale.SetActive(false);
        }
        if (String.Equals(args.purchasedProduct.definition.id, UnlockValentineMap, StringComparison.Ordinal))
        {
            Debug.Log("MuaThanhCong");
            PlayerPrefs.SetInt("OpenValentine", 1);
            PlayerPrefs.Save();
            popupValentine.SetActive(true);
            popupVideoValentine.SetActive(false);
        }

        // A bought pet's slot moves to the selectable state: detail panel, buy button and equip
        // button hidden, select button shown. Shop index 1 drives button slot 2, and index 2
        // drives slot 1.
        if (String.Equals(args.purchasedProduct.definition.id, BuyPet[indexShop], StringComparison.Ordinal))
        {
            Debug.Log("MuaThanhCong");
            if (indexShop == 0)
            {
                detail_luckypet.SetActive(false);
                btnBuyPet[0].SetActive(false);
                btnSelectPet[0].SetActive(true);
                btnEquitPet[0].SetActive(false);
            }
            else if (indexShop == 1)
            {
                detail_prettypet.SetActive(false);
                btnBuyPet[2].SetActive(false);
                btnSelectPet[2].SetActive(true);
                btnEquitPet[2].SetActive(false);
            }
            else if (indexShop == 2)
            {
                detail_legendpet.SetActive(false);
                btnBuyPet[1].SetActive(false);
                btnSelectPet[1].SetActive(true);
                btnEquitPet[1].SetActive(false);
            }

        }

        // Combos 1 to 3 equip pet slot index minus one through SelectPet, so combo 2 equips slot
        // 1. Every combo also removes ads, stores its buy*Pack flag as 1 and narrows content by
        // 400, which matches what Start does on later launches.
        if (String.Equals(args.purchasedProduct.definition.id, BuyPack[indexShop2], StringComparison.Ordinal))
        {

            Debug.Log("MuaThanhCong");
            if (indexShop2 == 1)
            {
                SelectPet(indexShop2 - 1);
                combo_luckypack.SetActive(false);
                detail_luckypack.SetActive(false);
                PlayerPrefs.Save();
                if (btnRemoveAds != null)
                {
                    btnRemoveAds.SetActive(false);
                }
                API.IsRemoveAds = true;
                PlayerPrefs.Save();
                PlayerPrefs.SetInt("buyLuckyPack", 1);

                PlayerPrefs.Save();
                content.sizeDelta = new Vector2(content.sizeDelta.x - 400, content.sizeDelta.y);
            }
            else if (indexShop2 == 2)
            {
                SelectPet(indexShop2 - 1);
                combo_prettypack.SetActive(false);
                detail_prettypack.SetActive(false);
                PlayerPrefs.Save();
                if (btnRemoveAds != null)
                {
                    btnRemoveAds.SetActive(false);
                }
                API.IsRemoveAds = true;
                PlayerPrefs.Save();
                PlayerPrefs.SetInt("buyPrettyPack", 1);

                PlayerPrefs.Save();
                content.sizeDelta = new Vector2(content.sizeDelta.x - 400, content.sizeDelta.y);

            }
            else if (indexShop2 == 3)
            {
                SelectPet(indexShop2 - 1);
                combo_legendpack.SetActive(false);
                detail_legendpack.SetActive(false);
                PlayerPrefs.Save();
                if (btnRemoveAds != null)
                {
                    btnRemoveAds.SetActive(false);
                }
                API.IsRemoveAds = true;
                PlayerPrefs.Save();
                PlayerPrefs.SetInt("buyLegendPack", 1);

                PlayerPrefs.Save();
                content.sizeDelta = new Vector2(content.sizeDelta.x - 400, content.sizeDelta.y);

            }
            else if (indexShop2 == 0)
            {
                combo_startpack.SetActive(false);
                detail_startpack.SetActive(false);
                PlayerPrefs.Save();
                if (btnRemoveAds != null)
                {
                    btnRemoveAds.SetActive(false);
                }
                API.IsRemoveAds = true;
                PlayerPrefs.Save();
                PlayerPrefs.SetInt("buyStartPack", 1);

                PlayerPrefs.Save();
                content.sizeDelta = new Vector2(content.sizeDelta.x - 400, content.sizeDelta.y);

            }
        }
    }
    /// <summary>
    /// Moves the strip left 400 per click while x is above -400, otherwise snaps it to -400. From
    /// 0, one click reaches -400 and later clicks stay there.
    /// </summary>
    public void btnNextShopCombo()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.Shot("Click");
        if (content.localPosition.x > -400)
            content.localPosition = new Vector3(content.localPosition.x - 400, content.localPosition.y, content.localPosition.z);
        else
            content.localPosition = new Vector3(-400, content.localPosition.y, content.localPosition.z);
    }
    /// <summary>
    /// Moves right 400 while x is negative, otherwise snaps to 0; from -400, one click returns to
    /// 0.
    /// </summary>
    public void btnPrevieShopCombo()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.Shot("Click");
        if (content.localPosition.x < 0)
            content.localPosition = new Vector3(content.localPosition.x +400, content.localPosition.y, content.localPosition.z);
        else
            content.localPosition = new Vector3(0, content.localPosition.y, content.localPosition.z);
    }
    /// <summary>
    /// The gold and stamina strips use the same 400-unit paging rules as the combo strip.
    /// </summary>
    public void btnNextShopGold()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.Shot("Click");
        if (contentGold.localPosition.x > -400)
            contentGold.localPosition = new Vector3(contentGold.localPosition.x - 400, contentGold.localPosition.y, contentGold.localPosition.z);
        else
            contentGold.localPosition = new Vector3(-400, contentGold.localPosition.y, contentGold.localPosition.z);
    }
    public void btnPrevieShopGold()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.Shot("Click");
        if (contentGold.localPosition.x < 0)
            contentGold.localPosition = new Vector3(contentGold.localPosition.x + 400, contentGold.localPosition.y, contentGold.localPosition.z);
        else
            contentGold.localPosition = new Vector3(0, contentGold.localPosition.y, contentGold.localPosition.z);
    }
    public void btnNextShopStamina()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.Shot("Click");
        if (contentSamina.localPosition.x > -400)
            contentSamina.localPosition = new Vector3(contentSamina.localPosition.x - 400, contentSamina.localPosition.y, contentSamina.localPosition.z);
        else
            contentSamina.localPosition = new Vector3(-400, contentSamina.localPosition.y, contentSamina.localPosition.z);
    }
    public void btnPrevieShopstamina()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.Shot("Click");
        if (contentSamina.localPosition.x < 0)
            contentSamina.localPosition = new Vector3(contentSamina.localPosition.x + 400, contentSamina.localPosition.y, contentSamina.localPosition.z);
        else
            contentSamina.localPosition = new Vector3(0, contentSamina.localPosition.y, contentSamina.localPosition.z);
    }
}
