using System;
using UnityEngine;
using Xunit;

public class DailyBonusTests : EngineTest
{
    readonly Stamina stamina;

    public DailyBonusTests()
    {
        stamina = Add<Stamina>();
        // The frame sends Start, which checks whether a bonus can be claimed today.
        Host.Frame();
    }

    [Fact]
    public void FirstClaimGivesTheFirstDaysRewardAndHidesTheClaimButton()
    {
        Assert.True(stamina.canGetBonus);

        stamina.clam();

        Assert.Equal(GameConfig.DailyReward[0], GameConfig.Gold);
        Assert.False(stamina.btnClam.activeSelf);
    }

    [Fact]
    public void ClaimLocksTheDayAndCountsDownAndASecondClaimTheSameDayGivesNothing()
    {
        stamina.clam();
        Host.Frame();

        Assert.True(stamina.imalock[0].gameObject.activeSelf);
        Assert.True(stamina.textCDBonus.gameObject.activeSelf);
        Assert.Matches(@"^\d\d : \d\d : \d\d$", stamina.textCDBonus.text);

        stamina.clam();
        // A second panel reads the saved claim, so it also refuses today and keeps the marker on
        // day 1.
        var again = Add<Stamina>();
        Host.Frame();
        again.clam();

        Assert.False(again.canGetBonus);
        Assert.Equal(GameConfig.DailyReward[0], GameConfig.Gold);
        Assert.Equal(again.day[0].rectTransform.anchoredPosition, again.partical.anchoredPosition);
    }

    [Fact]
    public void ADayLaterTheNextDaysRewardIsAllowed()
    {
        stamina.clam();
        // Backdating the claim by a day opens the next reward. Gold becomes the first two rewards
        // together and DAYCOUNT becomes 2.
        PlayerPrefs.SetString("lastDay", DateTime.UtcNow.AddDays(-1).ToString());

        stamina.checkDailyBonus();
        Assert.True(stamina.btnClam.activeSelf);
        stamina.clam();

        Assert.Equal(GameConfig.DailyReward[0] + GameConfig.DailyReward[1], GameConfig.Gold);
        Assert.Equal(2, PlayerPrefs.GetInt("DAYCOUNT"));

        // A claim date written under another device language reads as long ago.
        PlayerPrefs.SetString("lastDay", DateBeforeLanguageSwitch());
        stamina.checkDailyBonus();
        Assert.True(stamina.canGetBonus);
    }

    [Fact]
    public void AfterTheSeventhDayTheRewardsStartAgain()
    {
        // The panel shows a week: seven days, seven locks.
        Array.Resize(ref stamina.day, 7);
        Array.Resize(ref stamina.imalock, 7);
        // Day 7 was claimed two days ago, so the next claim wraps to day 1 with the first reward.
        PlayerPrefs.SetInt("DAYCOUNT", 7);
        PlayerPrefs.SetString("lastDay", DateTime.UtcNow.AddDays(-2).ToString());

        stamina.checkDailyBonus();
        Assert.Equal(stamina.day[0].rectTransform.anchoredPosition, stamina.partical.anchoredPosition);
        stamina.clam();

        Assert.Equal(1, PlayerPrefs.GetInt("DAYCOUNT"));
        Assert.Equal(GameConfig.DailyReward[0], GameConfig.Gold);
    }
}
