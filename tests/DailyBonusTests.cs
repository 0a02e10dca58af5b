using UnityEngine;
using Xunit;

public class DailyBonusTests : EngineTest
{
    [Fact]
    public void FirstClaimGivesTheFirstDaysRewardAndHidesTheClaimButton()
    {
        var stamina = Add<Stamina>();
        Host.Frame();
        Assert.True(stamina.canGetBonus);

        stamina.clam();

        Assert.Equal(GameConfig.DailyReward[0], GameConfig.Gold);
        Assert.False(stamina.btnClam.activeSelf);
    }
}
