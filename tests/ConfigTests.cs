using System.Linq;
using UnityEngine;
using Xunit;

public class ConfigTests : EngineTest
{
    [Fact]
    public void GoldReadsZeroWhenNegativeAndOnlyGainsCountAsCollected()
    {
        PlayerPrefs.SetFloat("Gold", -5);
        Assert.Equal(0, GameConfig.Gold);

        // Gold reads 0 first, so collected gold counts 500 + 1000 = 1500. The 700 spent takes
        // nothing off.
        GameConfig.Gold = 500;
        GameConfig.Gold = 1500;
        GameConfig.Gold -= 700;

        Assert.Equal(800, GameConfig.Gold);
        Assert.Equal(1500, GameConfig.CollectGold);
    }

    [Fact]
    public void UnlocksAndStarsOnlyGoUp()
    {
        GameConfig.SetLevelUnLock(5);
        GameConfig.SetLevelUnLock(3);
        GameConfig.SetStarLevel("Frozen2", 3);
        GameConfig.SetStarLevel("Frozen2", 1);

        Assert.Equal(5, GameConfig.GetlevelUnlock());
        Assert.Equal(3, GameConfig.GetStarLevel("Frozen2"));
    }

    [Fact]
    public void CorrectStringDropsCarriageReturnsAndGivesNullForEmpty()
    {
        Assert.Equal("a\nb", "a\r\nb".CorrectString());
        Assert.Null("".CorrectString());
    }

    [Fact]
    public void ShuffleKeepsEveryItem()
    {
        var list = Enumerable.Range(0, 50).ToList();

        list.Shuffle();

        // Sorting back to 0..49 shows no item was lost or repeated.
        Assert.Equal(Enumerable.Range(0, 50), list.OrderBy(i => i));
    }
}
