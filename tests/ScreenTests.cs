/*
 * Checks scene loading behind the camera fade, page navigation in UIManager, the settings popup,
 * the revive panel and the test buttons. The load tests add ProCamera2DTransitionsFX first, and
 * their frame counts expect the load to be done within six frames.
 */
using Com.LuisPedroFonseca.ProCamera2D;
using GameTool;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : EngineTest
{
    [Fact]
    public void LoadSceneWaitsForTheFadeThenClearsListenersAndOpensTheSceneOnThePage()
    {
        Add<ProCamera2DTransitionsFX>();
        int heard = 0;
        // The listener is registered before the load so the test can see it is gone afterwards.
        Add<CoinItem>().RegisterListener(EventID.UpdateCoin, (sender, param) => heard++);

        SceneMgr.LoadScene("Forest1", "ReadyPage");
        Host.Frame();
        // One frame in, the fade is still running and no scene is active yet.
        Assert.True(SceneMgr.isLoading);
        Assert.Equal("", SceneManager.GetActiveScene().name);

        Host.Frames(5);
        Assert.False(SceneMgr.isLoading);
        Assert.Equal("Forest1", SceneManager.GetActiveScene().name);
        Add<CoinItem>().PostEvent(EventID.UpdateCoin);
        // The posted UpdateCoin reaches no one, so the load cleared the listener registered
        // earlier.
        Assert.Equal(0, heard);

        // Pages are built only after the load, and ReadyPage, the page passed to LoadScene, opens
        // instead of HomePage.
        Pages("HomePage", "ReadyPage");
        Host.Frame();
        Assert.True(Shown("ReadyPage"));
        Assert.False(Shown("HomePage"));
    }

    [Fact]
    public void LoadSceneWithLoadingSetsThePageToOpenOnceTheFadeEnds()
    {
        Add<ProCamera2DTransitionsFX>();

        SceneMgr.LoadSceneWithLoading("Home", "ShopPage");
        Assert.True(SceneMgr.isLoading);
        // The page to open stays unset until the fade ends.
        Assert.Null(UIManager.pageOpen);
        Host.Frames(5);

        Assert.False(SceneMgr.isLoading);
        Assert.Equal("ShopPage", UIManager.pageOpen);
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PagesShowOneAtATimeAndGoBackAndHome()
    {
        var ui = Pages("HomePage", "ShopPage", "PetshopPage");
        Host.Frame();
        Assert.True(Shown("HomePage"));

        ui.ShowPage("ShopPage");
        ui.ShowPage("PetshopPage");
        Assert.False(Shown("ShopPage"));
        Assert.True(Shown("PetshopPage"));
        ui.ShowPreviousPage();
        Assert.True(Shown("ShopPage"));

        // Passing false keeps ShopPage out of the back history, so going back from PetshopPage
        // returns to HomePage.
        ui.ShowPage("PetshopPage", false);
        ui.ShowPreviousPage();
        Assert.True(Shown("HomePage"));

        ui.ShowPage("ShopPage");
        // After ShowDefaultPage, going back stays on HomePage.
        ui.ShowDefaultPage();
        ui.ShowPreviousPage();
        Assert.True(Shown("HomePage"));
        Assert.False(Shown("ShopPage"));
    }

    [Fact]
    public void SettingsOpenAndClose()
    {
        Add<AudioManager>();
        var settings = Add<SettingStartGame>(s => s.popSetting.SetActive(false));

        settings.Setting();
        Assert.True(settings.popSetting.activeSelf);
        settings.btnXSetting();
        Assert.False(settings.popSetting.activeSelf);
    }

    [Fact]
    public void TheRevivePanelShowsTheDeadCharactersPet()
    {
        var revive = Add<ReviveNotiMgr>();

        revive.ShowReviveNoti(false);

        Assert.True(Get<GameObject>(revive, "revivePanel").activeSelf);
        Assert.True(Get<GameObject>(revive, "petBlue").activeSelf);
        Assert.False(Get<GameObject>(revive, "petRed").activeSelf);
    }

    [Fact]
    public void TestButtonsWriteTheirStatusAndRateOpensTheMarket()
    {
        var test = Add<TestAPI>();

        test.ShowBanner();
        Assert.Equal("Call show banner!", test.TxtStatus.text);
        test.GotoStore();
        Assert.Equal("Call go to store!", test.TxtStatus.text);

        // The rate link is built from Application.identifier.
        Application.identifier = "com.example.fireice";
        FBAnalyticsHandle.RateGame();
        Assert.True(Logged("OpenURL market://details?id=com.example.fireice"));
    }
}
