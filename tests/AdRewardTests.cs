using System;
using ExaGames.Common.TimeBasedLifeSystem;
using UnityEngine;
using Xunit;

public class AdRewardTests : EngineTest
{
    readonly ShopInGame shop;

    public AdRewardTests()
    {
        Add<AudioManager>();
        Add<ToastMgr>();
        Pages("HomePage", "VictoryPage", "GameOverPage");
        shop = Add<ShopInGame>();
        Add<TextData>();
        Add<GameManager>();
        Add<IceController>();
        Add<FireController>();
    }

    /// <summary>
    /// Only the android case sets the platform. The frame sends Start, which zeroes counters
    /// stamped on another day, before the test reads them.
    /// </summary>
    static SDKManager Sdk(string channel, bool android = true)
    {
        if (android) Application.platform = RuntimePlatform.Android;
        var sdk = Add<SDKManager>(s => s.channel = channel);
        Host.Frame();
        return sdk;
    }

    [Theory]
    [InlineData("VIVO", 2)]
    [InlineData("OTHER", 2)]
    [InlineData("HUAWEI", 1)]
    public void ChannelsWithoutAVideoGrantAtOnceExceptHuawei(string channel, int fireHelpers)
    {
        // PetF starts at 1 here, as the capped test ends there with no grant. So 2 means one
        // helper was granted, and HUAWEI's 1 means none.
        Sdk(channel, false);

        shop.BuyPetFADOnClick();

        Assert.Equal(fireHelpers, GameConfig.PetF);
    }

    [Fact]
    public void OnVivoTheSkipPressWinsAtOnce()
    {
        Sdk("VIVO", false);

        GameManager.Instance.SkipLevelADOnClick();

        Assert.True(Shown("VictoryPage"));
    }

    [Fact]
    public void OppoAsksJavaForTheVideoAndItsCallbackGrantsOnce()
    {
        var sdk = Sdk("OPPO");

        shop.BuyPetFADOnClick();
        Assert.Equal("4", sdk.videoState);
        Assert.True(Logged("currentActivity.UShowReward(10846)"));

        // The second callback finds videoState back at "0" and grants nothing, so PetF ends at 2,
        // not 3.
        sdk.onAdClick("10846");
        sdk.onAdClick("10846");

        Assert.Equal(2, GameConfig.PetF);
        Assert.Equal(1, sdk.FreeFireTimes);
        Assert.Equal("0", sdk.videoState);
    }

    [Theory]
    [InlineData("MI", "10000", "ShowVideoAD")]
    [InlineData("TAPTAP", "10080", "showGDTRewardVideo")]
    public void OtherVideoChannelsGrantOnTheirOwnPlacement(string channel, string placement, string javaCall)
    {
        var sdk = Sdk(channel);

        shop.BuyPetIADOnClick();
        // 10846 is OPPO's placement. On these channels it grants nothing and PetI stays 1.
        sdk.onAdClick("10846");
        Assert.Equal(1, GameConfig.PetI);

        sdk.onAdClick(placement);

        Assert.True(Logged(javaCall));
        Assert.Equal(2, GameConfig.PetI);
    }

    [Fact]
    public void HelpersAreCappedAtThreeADay()
    {
        var sdk = Sdk("OPPO");
        // Stamped today, so a count of 3 is at the cap and is not reset.
        sdk.FreeFireTimes = 3;
        sdk.FreeFireTimesDay = sdk.today;

        shop.BuyPetFADOnClick();
        Assert.Equal("今天免费获取次数已达上限", Toast());
        Assert.Equal("0", sdk.videoState);

        // Even a callback while a video is marked pending gives no helper at the cap.
        sdk.videoState = "4";
        sdk.onAdClick("10846");
        Assert.Equal(1, GameConfig.PetF);
    }

    [Fact]
    public void CoinsAreCappedAtTwentyADay()
    {
        var sdk = Sdk("OPPO");
        // The 20th coin video of the day gives 40 gold and reaches the cap; the next one gives
        // nothing.
        sdk.FreeCoinTimes = 19;

        shop.OnBuyGold(0);
        sdk.onAdClick("10844");
        Assert.Equal(40, GameConfig.Gold);
        Assert.Equal(20, sdk.FreeCoinTimes);

        sdk.videoState = "6";
        sdk.onAdClick("10844");
        Assert.Equal(40, GameConfig.Gold);
        Assert.Equal("今天免费获取次数已达上限", Toast());
    }

    [Fact]
    public void ALevelSkipWinsTheLevelTwiceADay()
    {
        var sdk = Sdk("OPPO");
        GameConfig.CurrentLevel = 4;

        GameManager.Instance.SkipLevelADOnClick();
        Assert.False(Shown("VictoryPage"));
        sdk.onAdClick("10847");
        Assert.True(Shown("VictoryPage"));
        Assert.Equal(4, GameConfig.GetlevelUnlock());
        Assert.Equal(1, sdk.FreeSkipTimes);

        // 2 is the skip cap, and "win" keeps the 1 from the first skip.
        sdk.FreeSkipTimes = 2;
        sdk.videoState = "2";
        sdk.onAdClick("10847");
        Assert.Equal("今天跳过关卡次数已达上限", Toast());
        Assert.Equal(1, PlayerPrefs.GetInt("win"));
    }

    [Fact]
    public void AtTheCapOnALaterDayTheCountRestartsWithoutAGrant()
    {
        var sdk = Sdk("OPPO");
        sdk.FreeSkipTimes = 2;
        // With yesterday's stamp at the cap, the callback first resets the count to 0 and grants
        // nothing for this video.
        sdk.FreeSkipTimesDay = sdk.today.AddDays(-1);

        sdk.videoState = "2";
        sdk.onAdClick("10847");

        Assert.Equal(0, sdk.FreeSkipTimes);
        Assert.Equal(0, PlayerPrefs.GetInt("win"));
    }

    [Fact]
    public void ReviveAndStaminaRewards()
    {
        var sdk = Sdk("OPPO");
        IceController.Instance.Die = FireController.Instance.Die = true;
        UIManager.Instance.ShowPage("GameOverPage");
        GameManager.Instance.HoiSinhADOnClick();
        Assert.True(Logged("currentActivity.UShowReward(10846)"));
        sdk.onAdClick("10846");
        Assert.True(Logged("android.widget.Toast.makeText(currentActivity, 复活成功"));
        Assert.False(IceController.Instance.Die);
        Assert.False(FireController.Instance.Die);
        Assert.True(Shown("HomePage"));

        var lives = Get<LivesManager>(shop, "livesManager");
        // The stamina video on 10845 adds one life, so 3 becomes 4.
        Host.Set(lives, "lives", 3);
        shop.OnBuyInfiniteStamina();
        Assert.True(Logged("UShowReward(10845)"));
        sdk.onAdClick("10845");
        Assert.Equal(4, lives.Lives);
    }

    [Fact]
    public void StartZeroesCountersStampedOnAnotherDayAndKeepsTodays()
    {
        PlayerPrefs.SetInt("FreeSkipTimes", 2);
        // A date written under another device language counts as another day, the same as
        // yesterday's ice stamp.
        PlayerPrefs.SetString("FreeSkipTimesDay", DateBeforeLanguageSwitch());
        PlayerPrefs.SetInt("FreeFireTimes", 2);
        PlayerPrefs.SetString("FreeFireTimesDay", DateTime.Now.ToString());
        PlayerPrefs.SetInt("FreeIceTimes", 3);
        PlayerPrefs.SetString("FreeIceTimesDay", DateTime.Now.AddDays(-1).ToString());

        var sdk = Sdk("VIVO", false);

        Assert.Equal(2, sdk.FreeFireTimes);
        Assert.Equal(0, sdk.FreeIceTimes);
        Assert.Equal(0, PlayerPrefs.GetInt("FreeIceTimes"));
        Assert.Equal(0, sdk.FreeSkipTimes);
    }

    [Theory]
    [InlineData(1, "OPPO", "UShowBanner()")]
    [InlineData(2, "OPPO", "UCloseBanner()")]
    [InlineData(3, "OPPO", "UShowInterstitialAd(7)")]
    [InlineData(3, "HUAWEI", "UShowInterstitialAd2(v7, 7)")]
    [InlineData(4, "OPPO", "UShowInterstitialAd2(7)")]
    [InlineData(5, "OPPO", "UShowReward(7)")]
    public void AdRequestsSendEachTypesJavaCall(int type, string channel, string javaCall)
    {
        var sdk = Sdk(channel);

        // Type 1 shows the banner and 2 closes it. 3 and 4 are the two interstitials and 5 is the
        // reward video. HUAWEI's interstitial gets an extra "v7" argument.
        sdk.AdShowRequest_Unity((ushort)type, 7);

        Assert.True(Logged("currentActivity." + javaCall));
    }

    [Theory]
    [InlineData("OPPO", true)]
    [InlineData("VIVO", true)]
    [InlineData("MI", false)]
    public void BackQuitsOnOppoAndVivoOnly(string channel, bool quits)
    {
        Sdk(channel);

        Input.PressKey(KeyCode.Escape);
        Host.Frame();

        Assert.Equal(quits, Logged("UQuitGame"));
        // Only VIVO also reports the back press to Java.
        Assert.Equal(channel == "VIVO", Logged("UBackPressed"));
    }

    [Fact]
    public void InterstitialsStartAtLevelThree()
    {
        var sdk = Sdk("OPPO");

        // Level 2 is below the threshold; level 3 is the first with interstitials.
        GameConfig.CurrentLevel = 2;
        sdk.ShowV3InterAD();
        Assert.False(Logged("showAD"));

        GameConfig.CurrentLevel = 3;
        sdk.ShowV3InterAD();
        Assert.True(Logged("showAD"));
    }
}
