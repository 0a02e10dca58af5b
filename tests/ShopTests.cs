/*
 * Exercises ShopInGame buying and using stamina and two helper kinds, checked through GameConfig,
 * PlayerPrefs, the toast text and the TextData labels. The constructor builds the pages, the shop
 * and the coin labels and runs one frame. livesManager is read from the shop so tests can set its
 * lives directly.
 */
using ExaGames.Common.TimeBasedLifeSystem;
using UnityEngine;
using Xunit;

public class ShopTests : EngineTest
{
    readonly ShopInGame shop;
    readonly LivesManager lives;
    readonly TextData coins;

    public ShopTests()
    {
        Add<AudioManager>();
        Add<ToastMgr>();
        // ExitShop and the empty-stock case open these pages by name.
        Pages("HomePage", "PetshopPage", "GameOverPage");
        shop = Add<ShopInGame>();
        lives = Get<LivesManager>(shop, "livesManager");
        coins = Add<TextData>();
        Host.Frame();
    }

    [Fact]
    public void BuyingStaminaWithFullLivesTakesNothing()
    {
        GameConfig.Gold = 100;

        // With full lives, the toast shows and both gold and the buyStamina count stay unchanged.
        shop.BuyStamina();

        Assert.Equal("哇，你的体力已经全部满了", Toast());
        Assert.Equal(100, GameConfig.Gold);
        Assert.Equal(0, PlayerPrefs.GetInt("buyStamina"));
    }

    [Fact]
    public void BuyingStaminaSpendsGoldForALifeAndCountsForTheQuests()
    {
        Host.Set(lives, "lives", 3);
        GameConfig.Gold = 40;
        // 40 gold is too little. At 100, a life costs 50, leaving 50 gold, raising lives from 3 to
        // 4 and counting once in buyStamina.
        shop.BuyStamina();
        Assert.Equal("金币不足", Toast());
        Assert.Equal(3, lives.Lives);

        GameConfig.Gold = 100;
        shop.BuyStamina();

        Assert.Equal(4, lives.Lives);
        Assert.Equal(50, GameConfig.Gold);
        Assert.Equal(1, PlayerPrefs.GetInt("buyStamina"));
        Assert.Equal("50", coins.textGold.text);
    }

    [Fact]
    public void HelpersCostTheirPriceInGold()
    {
        GameConfig.Gold = 100;

        shop.BuyPetF();
        shop.BuyPetI();
        shop.BuyPetF();

        Assert.Equal("金币不足", Toast());
        Assert.Equal(0, GameConfig.Gold);
        Assert.Equal(2, GameConfig.PetF);
        Assert.Equal(2, GameConfig.PetI);
        Assert.Equal("2", coins.textPetF.text);
    }

    [Fact]
    public void PacksTradeGoldForHelpersOfBothKinds()
    {
        GameConfig.Gold = 1800;

        // From 1800 gold, packs 0 and 1 together cost 1750, leaving 50, so the second pack 1
        // fails; both helper counts end at 26.
        shop.OnBuyPack(0);
        shop.OnBuyPack(1);
        shop.OnBuyPack(1);

        Assert.Equal("金币不足", Toast());
        Assert.Equal(50, GameConfig.Gold);
        Assert.Equal(26, GameConfig.PetF);
        Assert.Equal(26, GameConfig.PetI);
        Assert.Equal("26", coins.textPetI.text);
    }

    [Fact]
    public void UsingAHelperSpendsOneOnceAndShowsIt()
    {
        var pets = Add<SelectPet>();

        // The second press spends nothing more: PetF ends at 0 and HasPetF stays true.
        shop.OnPressUseF();
        shop.OnPressUseF();

        Assert.True(GameConfig.HasPetF);
        Assert.Equal(0, GameConfig.PetF);
        Assert.True(Get<GameObject>(pets, "PetF").activeSelf);
        Assert.False(Get<GameObject>(pets, "PetI").activeSelf);
        Assert.True(Get<GameObject>(shop, "selectPetFObj").activeSelf);
    }

    [Fact]
    public void UsingAHelperWithNoneLeftOpensThePetShop()
    {
        // With PetI at 0, pressing use sets no helper and opens the pet shop instead.
        GameConfig.PetI = 0;

        shop.OnPressUserPetI();

        Assert.False(GameConfig.HasPetI);
        Assert.True(Shown("PetshopPage"));
    }

    [Fact]
    public void LeavingTheShopGoesBackOnlyWhileBothCharactersLive()
    {
        var ice = Add<IceController>();
        Add<FireController>();
        // A helper is taken before leaving. With both characters alive, ExitShop goes to HomePage;
        // once ice has died, it goes to GameOverPage.
        shop.OnPressGetPetF();

        shop.ExitShop();
        Assert.True(Shown("HomePage"));

        ice.Die = true;
        shop.ExitShop();
        Assert.True(Shown("GameOverPage"));
    }

    [Fact]
    public void ShopTabsShowOneAtATimeAndDetailsOpenAndClose()
    {
        // A separate shopController with two pet keys; after the first frame, tab 0 is shown.
        var tabs = Add<shopController>(c => c.Pet = new[] { "pet0", "pet1" });
        Host.Frame();
        Assert.True(tabs.shop[0].activeSelf);

        tabs.btnShopSelect(2);
        for (int i = 0; i < tabs.shop.Length; i++)
        {
            Assert.Equal(i == 2, tabs.shop[i].activeSelf);
            Assert.Equal(i == 2, tabs.btnShopSelected[i].activeSelf);
            Assert.Equal(i != 2, tabs.btnShop[i].activeSelf);
        }

        tabs.detailPet[0].SetActive(false);
        tabs.detailPet[1].SetActive(false);
        // pet0 set to 2 keeps detail 0 closed, while pet1, left unset, opens detail 1.
        PlayerPrefs.SetInt("pet0", 2);
        tabs.btn_detailPet(0);
        tabs.btn_detailPet(1);
        Assert.False(tabs.detailPet[0].activeSelf);
        Assert.True(tabs.detailPet[1].activeSelf);
        tabs.btnXPet(1);
        Assert.False(tabs.detailPet[1].activeSelf);

        // The first call closes the gold detail and opens stamina, and the second call closes
        // stamina too.
        tabs.xgoldStam();
        Assert.False(tabs.detailGold.activeSelf);
        Assert.True(tabs.detailStamina.activeSelf);
        tabs.xgoldStam();
        Assert.False(tabs.detailStamina.activeSelf);
    }
}
