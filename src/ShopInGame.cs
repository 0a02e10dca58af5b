/*
 * Runs the in-game shop buttons. They spend gold on stamina, pets and packs, request rewarded
 * video ads per distribution channel for free pets, gold or stamina, start store purchases and
 * move between UI pages. Gold, pet counts and prices live in the static GameConfig. After most
 * changes the code posts EventID.UpdateCoin so listeners such as ShopPanel refresh, while the gold
 * and pack paths call TextData.UpdateData instead. Ad buttons only set SDKManager.videoState and
 * show an ad, and some channel branches skip the ad and call the reward method directly. Store
 * purchases arrive through IAPMgr.OnProcessPurchase, subscribed in Start and removed in OnDestroy.
 */
using ExaGames.Common.TimeBasedLifeSystem;
using GameTool;
using UnityEngine;
using UnityEngine.Purchasing;

public class ShopInGame : SingletonMonoBehaviour<ShopInGame> {
    /// <summary>
    /// Supplies the max-lives check and the GiveLives and GiveInifinite calls for the stamina
    /// paths; it is used without a null check, so it must be assigned in the Inspector.
    /// </summary>
    [SerializeField]
    private LivesManager livesManager;

    /// <summary>
    /// Marker object that ActiveSelectPetF shows or hides; selectPetIObj plays the same role for
    /// ActiveSelectPetI.
    /// </summary>
    [SerializeField]
    private GameObject selectPetFObj;

    [SerializeField]
    private GameObject selectPetIObj;


    private LevelInfoData levelInfoData;

    public void Start() {
        // Subscribing here and unsubscribing in OnDestroy keeps the shared IAPMgr event from
        // calling back into a destroyed shop.
        IAPMgr.OnProcessPurchase += ProcessPurchase;
    }

    private void OnDestroy() {
        IAPMgr.OnProcessPurchase -= ProcessPurchase;
    }

    public void OnPressGetPetF() {
        UIManager.Instance.ShowPage("BuyPetF");
    }

    public void OnPressGetPetI() {
        UIManager.Instance.ShowPage("BuyPetI");
    }

    /// <summary>
    /// Activates a fire pet from inventory. It does nothing if one is already active; otherwise it
    /// consumes one (PetF 2 becomes 1 and HasPetF becomes true), or opens the pet shop page when
    /// none are owned.
    /// </summary>
    public void OnPressUseF() {
        if (GameConfig.HasPetF) {
            return;
        }

        if (GameConfig.PetF > 0) {
            GameConfig.HasPetF = true;
            GameConfig.PetF--;
            this.PostEvent(EventID.UpdateCoin);
        } else {
            UIManager.Instance.ShowPage("PetshopPage");
        }
    }

    public void ActiveSelectPetF(bool active) {
        selectPetFObj.SetActive(active);
    }

    public void ActiveSelectPetI(bool active) {
        selectPetIObj.SetActive(active);
    }

    /// <summary>
    /// Same flow as OnPressUseF for the ice pet, using PetI and HasPetI.
    /// </summary>
    public void OnPressUserPetI() {
        if (GameConfig.HasPetI) {
            return;
        }

        if (GameConfig.PetI > 0) {
            GameConfig.HasPetI = true;
            GameConfig.PetI--;
            this.PostEvent(EventID.UpdateCoin);
        } else {
            UIManager.Instance.ShowPage("PetshopPage");
        }
    }

    /// <summary>
    /// Refuses with a toast when lives are already full, then trades StaminaPrice gold for one
    /// life; with 100 gold and a price of 30 the player ends with 70 gold and one more life.
    /// </summary>
    public void BuyStamina() {
        if (livesManager.HasMaxLives == true) {
            ToastMgr.Instance.Show("哇，你的体力已经全部满了");
            return;
        }

        if (GameConfig.Gold >= GameConfig.StaminaPrice) {
            livesManager.GiveLives(1);
            GameConfig.Gold -= GameConfig.StaminaPrice;
            ToastMgr.Instance.Show("成功! + 1 体力");
            // Counts stamina purchases in PlayerPrefs; GetInt returns 0 for a missing key, so the
            // first purchase stores 1.
            PlayerPrefs.SetInt("buyStamina", PlayerPrefs.GetInt("buyStamina") + 1);
            this.PostEvent(EventID.UpdateCoin);
        } else {
            ToastMgr.Instance.Show("金币不足");
        }
    }

    /// <summary>
    /// Pays PricePet gold for one fire pet; BuyPetI mirrors this for ice pets.
    /// </summary>
    public void BuyPetF() {
        if (GameConfig.Gold >= GameConfig.PricePet) {
            GameConfig.PetF++;
            GameConfig.Gold -= GameConfig.PricePet;
            ToastMgr.Instance.Show("成功获得一个火精灵");
            this.PostEvent(EventID.UpdateCoin);
        } else {
            ToastMgr.Instance.Show("金币不足");
        }
    }

    /// <summary>
    /// 需要的广告类型 5 激励视频
    /// </summary>
    public void BuyPetFADOnClick() {
        // The channel string picks how the ad is shown. Branches that show an ad first refuse with
        // a toast when FreeFireTimes equals 3, then set videoState. One named branch and the
        // fallback grant the pet at once through GetPetFADAward.
        if (SDKManager.GetInstance().channel == "MI") {
            Debug.Log("免费获得火精灵");
            if (SDKManager.GetInstance().FreeFireTimes == 3) {
                ToastMgr.Instance.Show("今天免费获取次数已达上限");
                return;
            }

            // The requested reward is recorded in videoState before the ad call: fire pet uses
            // "4", ice pet "5", gold "6" and stamina "3".
            SDKManager.GetInstance().videoState = "4";
            SDKManager.GetInstance().ShowMIRewardVideoAD();
        } else if (SDKManager.GetInstance().channel == "OPPO") {
            Debug.Log("免费获得火精灵");
            if (SDKManager.GetInstance().FreeFireTimes == 3) {
                ToastMgr.Instance.Show("今天免费获取次数已达上限");
                return;
            }

            SDKManager.GetInstance().videoState = "4";
            SDKManager.GetInstance().AdShowRequest_Unity(5, 10846);
        } else if (SDKManager.GetInstance().channel == "VIVO") {
            GetPetFADAward();
        } else if (SDKManager.GetInstance().channel == "HUAWEI") {
        }

        else if (SDKManager.GetInstance().channel == "TAPTAP") {
            Debug.Log("免费获得火精灵");
            if (SDKManager.GetInstance().FreeFireTimes == 3) {
                ToastMgr.Instance.Show("今天免费获取次数已达上限");
                return;
            }

            SDKManager.GetInstance().videoState = "4";
            SDKManager.GetInstance().ShowV3RewardVideoAD();
        } else {
            Debug.Log("其他渠道免费获取");
            GetPetFADAward();
        }
    }

    /// <summary>
    /// Grants one fire pet with no gold check or cost.
    /// </summary>
    public void GetPetFADAward() {
        GameConfig.PetF++;
        Debug.Log("获得火精灵");
        this.PostEvent(EventID.UpdateCoin);
    }

    public void BuyPetI() {
        if (GameConfig.Gold >= GameConfig.PricePet) {
            GameConfig.PetI++;
            GameConfig.Gold -= GameConfig.PricePet;
            ToastMgr.Instance.Show("成功获得一个冰精灵");
            this.PostEvent(EventID.UpdateCoin);
        } else {
            ToastMgr.Instance.Show("金币不足");
        }
    }

    /// <summary>
    /// 需要的广告类型 5 激励视频
    /// </summary>
    public void BuyPetIADOnClick() {
        // Mirrors BuyPetFADOnClick for the ice pet, using FreeIceTimes and videoState "5".
        if (SDKManager.GetInstance().channel == "MI") {
            Debug.Log("免费获得冰精灵");
            if (SDKManager.GetInstance().FreeIceTimes == 3) {
                ToastMgr.Instance.Show("今天免费获取次数已达上限");
                return;
            }

            SDKManager.GetInstance().videoState = "5";
            SDKManager.GetInstance().ShowMIRewardVideoAD();
        } else if (SDKManager.GetInstance().channel == "OPPO") {
            Debug.Log("免费获得冰精灵");
            if (SDKManager.GetInstance().FreeIceTimes == 3) {
                ToastMgr.Instance.Show("今天免费获取次数已达上限");
                return;
            }

            SDKManager.GetInstance().videoState = "5";
            SDKManager.GetInstance().AdShowRequest_Unity(5, 10846);
        } else if (SDKManager.GetInstance().channel == "VIVO") {
            GetPetIADAward();
        } else if (SDKManager.GetInstance().channel == "HUAWEI") {
        }

        else if (SDKManager.GetInstance().channel == "TAPTAP") {
            Debug.Log("免费获得冰精灵");
            if (SDKManager.GetInstance().FreeIceTimes == 3) {
                ToastMgr.Instance.Show("今天免费获取次数已达上限");
                return;
            }

            SDKManager.GetInstance().videoState = "5";
            SDKManager.GetInstance().ShowV3RewardVideoAD();
        } else {
            Debug.Log("其他渠道免费获取");
            GetPetIADAward();
        }
    }

    public void GetPetIADAward() {
        GameConfig.PetI++;
        this.PostEvent(EventID.UpdateCoin);
    }

    /// <summary>
    /// 需要的广告类型 5 激励视频
    /// </summary>
    public void OnBuyGold(int index) {
        // Ad branches refuse once FreeCoinTimes equals 20 and set videoState "6"; the non-ad
        // branches grant GetGold at once.
        if (SDKManager.GetInstance().channel == "MI") {
            Debug.Log("免费40金币");
            if (SDKManager.GetInstance().FreeCoinTimes == 20) {
                ToastMgr.Instance.Show("今天免费获取次数已达上限");
                return;
            }

            SDKManager.GetInstance().videoState = "6";
            SDKManager.GetInstance().ShowMIRewardVideoAD();
        } else if (SDKManager.GetInstance().channel == "OPPO") {
            Debug.Log("免费40金币");
            if (SDKManager.GetInstance().FreeCoinTimes == 20) {
                ToastMgr.Instance.Show("今天免费获取次数已达上限");
                return;
            }

            SDKManager.GetInstance().videoState = "6";
            SDKManager.GetInstance().AdShowRequest_Unity(5, 10844);
        } else if (SDKManager.GetInstance().channel == "VIVO") {
            GetGold();
        } else if (SDKManager.GetInstance().channel == "HUAWEI") {
        }

        else if (SDKManager.GetInstance().channel == "TAPTAP") {
            Debug.Log("免费40金币");
            if (SDKManager.GetInstance().FreeCoinTimes == 20) {
                ToastMgr.Instance.Show("今天免费获取次数已达上限");
                return;
            }

            SDKManager.GetInstance().videoState = "6";

            SDKManager.GetInstance().ShowV3RewardVideoAD();
        } else {
            Debug.Log("其他渠道免费获取");
            GetGold();
        }
    }

    /// <summary>
    /// Adds a flat 40 gold, saves PlayerPrefs and refreshes TextData; unlike the pet rewards it
    /// posts no UpdateCoin event.
    /// </summary>
    public void GetGold() {
        Debug.Log("获得40金币");
        GameConfig.Gold += 40;
        PlayerPrefs.Save();
        TextData.GetInstance().UpdateData();
    }

    /// <summary>
    /// Index 0 trades 750 gold for 5 of each pet, index 1 trades 1000 gold for 20 of each, and any
    /// other index does nothing. With 800 gold, pack 0 leaves 50 gold and adds 5 to both PetI and
    /// PetF.
    /// </summary>
    public void OnBuyPack(int index) {
        if (index == 0) {
            if (GameConfig.Gold >= 750) {
                GameConfig.Gold -= 750;
                GameConfig.PetI += 5;
                GameConfig.PetF += 5;
                PlayerPrefs.Save();
                ToastMgr.Instance.Show("成功!");
                TextData.GetInstance().UpdateData();
            } else {
                ToastMgr.Instance.Show("金币不足");
            }
        } else if (index == 1) {
            if (GameConfig.Gold >= 1000) {
                GameConfig.Gold -= 1000;
                GameConfig.PetI += 20;
                GameConfig.PetF += 20;
                PlayerPrefs.Save();
                ToastMgr.Instance.Show("成功!");
                TextData.GetInstance().UpdateData();
            } else {
                ToastMgr.Instance.Show("金币不足");
            }
        }
    }

    public void OnBuyRemoveAd() {
        // ProcessPurchase reacts only to the infinite-stamina product, so this class grants
        // nothing when this product's purchase completes.
        IAPMgr.Instance.BuyProductID(GameConfig.IAPREMOVEAD);
    }

    /// <summary>
    /// Refused when lives are already full. Ad branches set videoState "3", while the non-ad
    /// branches grant one life immediately through OnGetStamina.
    /// </summary>
    public void OnBuyInfiniteStamina() {
        if (livesManager.HasMaxLives == true) {
            ToastMgr.Instance.Show("哇，你的体力已经全部满了");
            return;
        }

        if (SDKManager.GetInstance().channel == "MI") {
            Debug.Log("点击了看视频免费体力");
            SDKManager.GetInstance().videoState = "3";
            SDKManager.GetInstance().ShowMIRewardVideoAD();
        } else if (SDKManager.GetInstance().channel == "OPPO") {
            Debug.Log("点击了看视频免费体力");
            SDKManager.GetInstance().videoState = "3";
            SDKManager.GetInstance().AdShowRequest_Unity(5, 10845);
        } else if (SDKManager.GetInstance().channel == "VIVO") {
            OnGetStamina();
        } else if (SDKManager.GetInstance().channel == "HUAWEI") {
        }

        else if (SDKManager.GetInstance().channel == "TAPTAP") {
            Debug.Log("点击了看视频免费体力");
            SDKManager.GetInstance().videoState = "3";
            SDKManager.GetInstance().ShowV3RewardVideoAD();
        } else {
            Debug.Log("其他渠道免费获取");
            OnGetStamina();
        }
    }

    public void OnGetStamina() {
        livesManager.GiveLives(1);
        this.PostEvent(EventID.UpdateCoin);
    }

    public void OnPressClose() {
        UIManager.Instance.ShowPage(UIManager.Instance.GetDefaultPage(), false);
    }

    public void OnPressBack() {
        UIManager.Instance.ShowDefaultPage();
    }

    public void OnPressShowPreviewPage() {
        UIManager.Instance.ShowPreviousPage();
    }

    public void OnPressOpenShop() {
    }

    public void OnPressOpenRefill() {
        UIManager.Instance.ShowPage("RefillPage");
    }

    public void OnPressWatchAdsBtn() {
    }

    /// <summary>
    /// Runs for every processed store purchase. Only an ordinal match on GameConfig.InfiniteStamina
    /// triggers GiveInifinite with 1440; every other product is ignored here.
    /// </summary>
    public void ProcessPurchase(PurchaseEventArgs args) {
        if (string.Equals(args.purchasedProduct.definition.id, GameConfig.InfiniteStamina,
            System.StringComparison.Ordinal)) {
            livesManager.GiveInifinite(1440);
        }
    }

    public void ResTore() {
        IAPMgr.Instance.RestorePurchases();
    }

    public void ExitShop() {
        Debug.Log(IceController.Instance.Die);
        Debug.Log(FireController.Instance.Die);
        // Returns to the default page only when neither the ice nor the fire controller reports
        // Die; otherwise the game-over page is shown.
        if (IceController.Instance.Die == false && FireController.Instance.Die == false) {
            UIManager.Instance.ShowDefaultPage();
        } else {
            UIManager.Instance.ShowPage("GameOverPage");
        }
    }
}
