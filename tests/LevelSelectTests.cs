using Com.LuisPedroFonseca.ProCamera2D;
using ExaGames.Common.TimeBasedLifeSystem;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests : EngineTest
{
    public LevelSelectTests()
    {
        Add<AudioManager>();
        Pages("HomePage", "ReadyPage");
    }

    static selectLevel Level(int level)
    {
        return Add<selectLevel>(s => s.level = level);
    }

    [Fact]
    public void LevelsShowTheirLockAndStars()
    {
        GameConfig.SetLevelUnLock(2);
        GameConfig.SetStarLevel("Forest2", 2);
        var done = Level(2);
        var locked = Level(4);
        Host.Frame();

        Assert.False(Get<GameObject>(done, "lockObj").activeSelf);
        Assert.True(Get<GameObject>(done, "starObj").activeSelf);
        Assert.True(Get<GameObject>(done, "star2").activeSelf);
        Assert.False(Get<GameObject>(done, "star3").activeSelf);
        Assert.True(Get<GameObject>(locked, "lockObj").activeSelf);
        Assert.False(Get<GameObject>(locked, "starObj").activeSelf);
    }

    [Fact]
    public void PressingALockedLevelDoesNothing()
    {
        GameConfig.SetLevelUnLock(2);
        var locked = Level(4);
        Host.Frame();

        locked.selectLV();

        Assert.Equal(1, GameConfig.CurrentLevel);
        Assert.True(Shown("HomePage"));
    }

    [Theory]
    [InlineData(30, "Forest30")]
    [InlineData(31, "Frozen1")]
    [InlineData(70, "Desert20")]
    public void PressingAnOpenLevelChoosesItsSceneAndShowsReady(int level, string scene)
    {
        GameConfig.SetLevelUnLock(69);
        var button = Level(level);
        Host.Frame();

        button.selectLV();

        Assert.Equal(scene, GameConfig.CurrentScene);
        Assert.Equal(level, GameConfig.CurrentLevel);
        Assert.Equal(level, GameConfig.CurrentLevelID);
        Assert.True(Shown("ReadyPage"));
    }

    [Fact]
    public void PlayingTheChosenLevelSpendsALifeAndLoadsItsSceneOnItsDefaultPage()
    {
        GameConfig.SetLevelUnLock(1);
        Add<ProCamera2DTransitionsFX>();
        var start = Add<buttonStartGame>();
        var level = Level(2);
        Host.Frame();

        level.selectLV();
        start.PlayLevel();
        Host.Frames(5);

        Assert.Equal("Forest2", SceneManager.GetActiveScene().name);
        Assert.Equal(4, Get<LivesManager>(start, "livesManager").Lives);
        Pages("HomePage", "ReadyPage");
        Host.Frame();
        Assert.True(Shown("HomePage"));
    }

    [Fact]
    public void WithoutLivesPlayShowsTheOutOfStaminaPopupAndStays()
    {
        Add<ProCamera2DTransitionsFX>();
        var stamina = Add<Stamina>();
        var start = Add<buttonStartGame>(b => Host.Set(Get<LivesManager>(b, "livesManager"), "lives", 0));
        var level = Level(1);
        Host.Frame();

        level.selectLV();
        start.PlayLevel();
        Host.Frames(5);

        Assert.True(stamina.popOutStamina.activeSelf);
        Assert.Equal("", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CreateMakesTheButtonsFromStartToEnd()
    {
        var prefab = Host.Prefab("level", typeof(RectTransform), typeof(selectLevel)).GetComponent<selectLevel>();
        Wire(prefab);
        var creator = Add<CreateLevel>(c =>
        {
            Host.Set(c, "prefab", prefab);
            c.start = 3;
            c.end = 5;
        });

        creator.Create();

        var buttons = creator.transform;
        Assert.Equal(3, buttons.childCount);
        Assert.Equal("lv5", buttons.GetChild(2).gameObject.name);
        var last = buttons.GetChild(2).GetComponent<selectLevel>();
        Assert.Equal(5, last.level);
        Assert.Equal("5", Get<Text>(last, "lvText").text);
        Assert.Equal("", Get<Text>(prefab, "lvText").text);
    }
}
