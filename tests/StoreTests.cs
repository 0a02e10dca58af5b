/*
 * Covers REMOVEads purchases through UnityPurchasing. A purchase that is not approved only logs a
 * decline, while ApprovePurchase delivers a product by id, and the tests check prefs, API flags
 * and button states. The constructor adds API, ShopInGame, the store under an inactive popup,
 * IAPMgr and ShopPanel. It reads a price label before the first frame, then turns the popup on.
 */
using System;
using ExaGames.Common.TimeBasedLifeSystem;
using GameTool;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class StoreTests : EngineTest
{
    readonly REMOVEads store;
    readonly ShopInGame shop;
    readonly ShopPanel prices;
    readonly string priceBeforeTheStore;

    public StoreTests()
    {
        Add<AudioManager>();
        Add<API>();
        shop = Add<ShopInGame>();
        // The shop sits on a popup that is closed at load and opened later.
        var popup = new GameObject("popShop");
        // The store stays under an inactive popup through the first frame and is switched on only
        // afterwards.
        popup.SetActive(false);
        store = AddStore(popup.transform);
        Add<IAPMgr>();
        prices = Add<ShopPanel>();
        // Read before any frame has run, so it holds the label's text from before the store is
        // ready.
        priceBeforeTheStore = Get<Text>(prices, "gold1Price").text;
        Host.Frame();
        popup.SetActive(true);
    }

    static REMOVEads AddStore(Transform popup = null)
    {
        var added = Add<REMOVEads>(s =>
        {
            // Product ids for pets and packs and the pref keys for owned pets; the gold and skip
            // lists are empty.
            s.BuyPet = new[] { "lucky_pet", "pretty_pet", "legend_pet" };
            s.BuyPack = new[] { "start_pack", "lucky_pack", "pretty_pack", "legend_pack" };
            s.Pet = new[] { "petLucky", "petPretty", "petLegend" };
            s.BuyGold = new string[0];
            s.BuyItemSkip = new string[0];
        }, popup);
        return added;
    }

    [Fact]
    public void APurchaseIsDeclinedUnlessApproved()
    {
        store.BuyRemoveAds();

        Assert.True(Logged("remove_ads declined"));
        Assert.False(API.IsRemoveAds);
        Assert.True(store.btnRemoveAds.activeSelf);
    }

    [Fact]
    public void ApprovedAdRemovalHidesItsButton()
    {
        // ApprovePurchase alone delivers the product; no BuyRemoveAds call comes first.
        UnityPurchasing.ApprovePurchase(REMOVEads.removeAds);

        Assert.True(API.IsRemoveAds);
        Assert.False(store.btnRemoveAds.activeSelf);
    }

    [Fact]
    public void DuringTheSaleAdRemovalBuysTheSaleProduct()
    {
        // With RemoveAdsSale set, the same button requests remove_ads_sale.
        API.Instance.ApiInfor.RemoveAdsSale = true;

        store.BuyRemoveAds();

        Assert.True(Logged("remove_ads_sale declined"));
    }

    [Fact]
    public void AnApprovedMapUnlockOpensTheMap()
    {
        UnityPurchasing.ApprovePurchase(REMOVEads.UnlockNoelMap);

        Assert.Equal(1, PlayerPrefs.GetInt("OpenNoelMap"));
        Assert.True(store.popUpSLNoel.activeSelf);
        Assert.False(store.popUpOpenNoelMap.activeSelf);
    }

    [Fact]
    public void AnApprovedPackSelectsItsPetAndHidesItsCombo()
    {
        // The width is read first, because the approved pack is expected to shrink the content by
        // 400.
        float width = store.content.sizeDelta.x;

        store.BuyCombo(2);
        // Approving pretty_pack sets petPretty to 2, marks the pack bought and also removes ads.
        UnityPurchasing.ApprovePurchase("pretty_pack");

        Assert.Equal(2, PlayerPrefs.GetInt("petPretty"));
        Assert.True(store.btnEquitPet[1].activeSelf);
        Assert.False(store.combo_prettypack.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("buyPrettyPack"));
        Assert.True(API.IsRemoveAds);
        Assert.Equal(width - 400, store.content.sizeDelta.x);
    }

    [Fact]
    public void AnApprovedPetOffersItsSelectButton()
    {
        // buyPet(1) requests pretty_pet. On approval, the buttons at index 2 switch from buy to
        // select.
        store.buyPet(1);
        Assert.True(Logged("pretty_pet declined"));
        UnityPurchasing.ApprovePurchase("pretty_pet");

        Assert.False(store.detail_prettypet.activeSelf);
        Assert.False(store.btnBuyPet[2].activeSelf);
        Assert.True(store.btnSelectPet[2].activeSelf);
    }

    [Fact]
    public void ApprovedInfiniteStaminaFillsTheLives()
    {
        var lives = Get<LivesManager>(shop, "livesManager");
        Host.Set(lives, "lives", 1);

        UnityPurchasing.ApprovePurchase(GameConfig.InfiniteStamina);

        Assert.True(lives.HasMaxLives);
    }

    [Fact]
    public void PricesReadFreeWithoutAStoreAndShowTheStoresPrices()
    {
        Assert.Equal("免费获取", priceBeforeTheStore);
        // Sets the store price of the first gold product. The UpdateCoin event makes ShopPanel
        // show it, and packIPrice is expected to be empty.
        Array.Find(IAPMgr.Instance.GetProducts(), p => p.definition.id == GameConfig.IAPGOLD[0]).metadata.localizedPriceString = "¥6";

        IAPMgr.Instance.PostEvent(EventID.UpdateCoin);

        Assert.Equal("¥6", Get<Text>(prices, "gold1Price").text);
        Assert.Equal("", Get<Text>(prices, "packIPrice").text);
    }

    [Fact]
    public void PacksAlreadyBoughtAreHiddenAtStart()
    {
        // A pack bought earlier is hidden in a new store, and the content width drops to -400 for
        // it.
        PlayerPrefs.SetInt("buyLuckyPack", 1);
        // The first start's date, written before the device language changed.
        PlayerPrefs.SetString("startApp", DateBeforeLanguageSwitch());

        var again = AddStore();
        Host.Frame();

        Assert.False(again.combo_luckypack.activeSelf);
        Assert.True(again.combo_prettypack.activeSelf);
        Assert.Equal(-400, again.content.sizeDelta.x);
    }

    [Fact]
    public void ScrollButtonsStopAtTheirEnds()
    {
        // Two clicks each way: next stops at -400 and previous stops at 0.
        store.btnNextShopCombo();
        store.btnNextShopCombo();
        Assert.Equal(-400, store.content.localPosition.x);

        store.btnPrevieShopCombo();
        store.btnPrevieShopCombo();
        Assert.Equal(0, store.content.localPosition.x);
    }
}
