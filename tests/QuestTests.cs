/*
 * Sets up the daily quest UI and checks rolling, the daily reset, progress texts, claims, Go
 * buttons and gift boxes. Quest state is read from PlayerPrefs keys: nhanQuestE, N and H hold the
 * rolled indices, and keys such as win or questE hold progress, which the tests set directly.
 * checkTimeReset rolls quests and clears counters, so Roll calls it before writing fixed indices.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class QuestTests : EngineTest
{
    readonly UIQuest quest;
    readonly dailyMission mission;
    readonly Stamina stamina;
    readonly TextData coins;

    static string[] Texts(string prefix)
    {
        // Fifteen texts per tier, E0 to E14 and so on, so every rolled index has a text, and the
        // shown text reveals which index was rolled.
        return Enumerable.Range(0, 15).Select(i => prefix + i).ToArray();
    }

    public QuestTests()
    {
        Add<AudioManager>();
        Add<buttonStartGame>();
        Add<shopController>();
        quest = Add<UIQuest>();
        mission = Add<dailyMission>(m =>
        {
            m.textQuestE = Texts("E"); m.textQuestN = Texts("N"); m.textQuestH = Texts("H");
            m.textDetailE = Texts("dE"); m.textDetailN = Texts("dN"); m.textDetailH = Texts("dH");
        });
        stamina = Add<Stamina>(s => s.Quest = new[] { "questE", "questN", "questH" });
        coins = Add<TextData>();
        Host.Frame();
    }

    void Roll(int e, int n, int h)
    {
        // The check runs first so that its own roll is overwritten by the fixed indices that
        // follow.
        mission.checkTimeReset();
        PlayerPrefs.SetInt("nhanQuestE", e);
        PlayerPrefs.SetInt("nhanQuestN", n);
        PlayerPrefs.SetInt("nhanQuestH", h);
    }

    [Fact]
    public void FirstCheckRollsThreeQuestsAndWritesTheirTexts()
    {
        mission.checkTimeReset();

        int e = PlayerPrefs.GetInt("nhanQuestE"), h = PlayerPrefs.GetInt("nhanQuestH");
        // The expected ranges differ per tier: E is within 0 to 10 and H within 0 to 13.
        Assert.InRange(e, 0, 10);
        Assert.InRange(h, 0, 13);
        Assert.Equal("E" + e, quest.textQuestE.text);
        Assert.Equal("dH" + h, quest.textDetailQuestH.text);
        // A freshly rolled quest offers Go, not Claim.
        Assert.True(quest.btnGo[0].activeSelf);
        Assert.False(quest.btnClaim[0].activeSelf);
    }

    [Fact]
    public void CountersClearOnlyOnceADayHasPassed()
    {
        mission.checkTimeReset();
        PlayerPrefs.SetInt("win", 3);
        PlayerPrefs.SetInt("questE", 2);
        GameConfig.Gold += 500;

        // A second check on the same day must keep the win count of 3.
        mission.checkTimeReset();
        Assert.Equal(3, PlayerPrefs.GetInt("win"));

        // Setting lastQuest to yesterday makes the next check count as a new day, clearing win,
        // questE and the collected gold.
        PlayerPrefs.SetString("lastQuest", DateTime.Today.AddDays(-1).ToString());
        mission.checkTimeReset();

        Assert.Equal(0, PlayerPrefs.GetInt("win"));
        Assert.Equal(0, PlayerPrefs.GetInt("questE"));
        Assert.Equal(0, GameConfig.CollectGold);

        // A day written under another device language reads as long ago.
        PlayerPrefs.SetInt("win", 3);
        PlayerPrefs.SetString("lastQuest", DateBeforeLanguageSwitch());
        mission.checkTimeReset();
        Assert.Equal(0, PlayerPrefs.GetInt("win"));
    }

    [Fact]
    public void OpeningTheQuestsShowsClaimForEachQuestAtItsTarget()
    {
        // With indices 3, 10 and 14, E at 4 of 4 red diamonds and N at 650 of 600 gold can be
        // claimed. H at 1 of 2 skips cannot.
        Roll(3, 10, 14);
        PlayerPrefs.SetInt("collectRedDiamond", 4);
        GameConfig.Gold += 650;
        PlayerPrefs.SetInt("useItemSkip", 1);

        stamina.btnDailymission();

        Assert.True(quest.btnClaim[0].activeSelf);
        Assert.Equal("4/4", quest.textQuestE.text);
        Assert.True(quest.btnClaim[1].activeSelf);
        Assert.Equal("650/600", quest.textQuestN.text);
        Assert.False(quest.btnClaim[2].activeSelf);
        Assert.Equal("1/2", quest.textQuestH.text);
    }

    [Fact]
    public void AClaimedQuestDoesNotOfferItsClaimAgain()
    {
        // E index 6 with win and questE both at 2 is expected to show as cleared, without a claim
        // button.
        Roll(6, 0, 0);
        PlayerPrefs.SetInt("win", 2);
        PlayerPrefs.SetInt("questE", 2);

        stamina.btnDailymission();

        Assert.False(quest.btnClaim[0].activeSelf);
        Assert.True(quest.textClear[0].activeSelf);
    }

    [Fact]
    public void ClaimingAllThreeGivesGoldPointsAndTheCompletionBonus()
    {
        // Claims run without any roll. After two claims the points are 3; the third brings gold to
        // 900 and points to 8, completion bonus included.
        quest.BtnClaim(0);
        quest.BtnClaim(1);
        Assert.Equal(3, PlayerPrefs.GetInt("point"));

        quest.BtnClaim(2);

        Assert.Equal(900, GameConfig.Gold);
        Assert.Equal("900", coins.textGold.text);
        Assert.Equal(8, PlayerPrefs.GetInt("point"));
        Assert.Equal("8", stamina.textPoint.text);
        Assert.True(quest.textClear[2].activeSelf);
    }

    [Fact]
    public void GoOpensWhatAdvancesEachQuest()
    {
        // E index 8, N index 9 and H index 0 each lead somewhere different: shop tab 4 with the
        // daily popup closed, an ad view counted in watchAds, and the level select.
        Roll(8, 9, 0);
        stamina.popDaily.SetActive(true);

        quest.BtnGo(0);
        Assert.False(stamina.popDaily.activeSelf);
        Assert.True(buttonStartGame.Instance.popShop.activeSelf);
        Assert.True(shopController.SC.shop[4].activeSelf);
        Assert.False(shopController.SC.shop[0].activeSelf);

        quest.BtnGo(1);
        Assert.Equal(1, PlayerPrefs.GetInt("watchAds"));

        quest.BtnGo(2);
        Assert.True(buttonStartGame.Instance.popSelectLevel.activeSelf);
    }

    [Fact]
    public void WatchingAnAdFromTheMissionPanelCountsForTheQuests()
    {
        mission.watchAds();
        Assert.Equal(1, PlayerPrefs.GetInt("watchAds"));
    }

    [Fact]
    public void GiftBoxesPayOnlyAtTheirThresholdAndOnce()
    {
        // Box 0 needs 8 points. At 7 it pays nothing; at 8 it pays 1000 once, and the repeat click
        // adds nothing.
        PlayerPrefs.SetInt("point", 7);
        mission.hopQua(0);
        Assert.Equal(0, GameConfig.Gold);

        PlayerPrefs.SetInt("point", 8);
        mission.hopQua(0);
        mission.hopQua(0);
        Assert.Equal(1000, GameConfig.Gold);
        Assert.Equal("1000", coins.textGold.text);
        Assert.False(stamina.box[0].activeSelf);
        Assert.True(mission.panelbox[0].activeSelf);
    }

    [Fact]
    public void TheLastGiftBoxResetsThePoints()
    {
        // Box 3 at 45 points pays 5000 and clears both the points and box 0's claimed flag.
        PlayerPrefs.SetInt("point", 45);
        PlayerPrefs.SetInt("boxQua0", 1);

        mission.hopQua(3);

        Assert.Equal(5000, GameConfig.Gold);
        Assert.Equal(0, PlayerPrefs.GetInt("point"));
        Assert.Equal(0, PlayerPrefs.GetInt("boxQua0"));
    }
}
