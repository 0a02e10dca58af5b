using UnityEngine;
using Xunit;

public class EnemyTests : EngineTest
{
    /// <summary>
    /// The waypoints sit one unit either side of the start at x = 0.
    /// </summary>
    static void Waypoints(Component mover)
    {
        Get<Transform>(mover, "pos1").position = new Vector3(1, 0);
        Get<Transform>(mover, "pos2").position = new Vector3(-1, 0);
    }

    [Fact]
    public void AnEnemyTurnsAtEachWaypoint()
    {
        var enemy = Add<enemeMove>(Waypoints);

        // 55 frames is past the first turn, so the enemy faces left (scale -1) heading back from x
        // = 1. 100 more frames take it past the second turn.
        Host.Frames(55);
        Assert.Equal(-1, enemy.transform.localScale.x);
        Assert.True(enemy.transform.position.x < 1);

        Host.Frames(100);
        Assert.Equal(1, enemy.transform.localScale.x);
        Assert.True(enemy.transform.position.x > -1);
    }

    [Fact]
    public void ASpiderFlipsAndAnimatesOnlyOnTheWayBack()
    {
        var spider = Add<SpiderMove>(s =>
        {
            s.gameObject.AddComponent<Animator>();
            Waypoints(s);
        });
        var animator = spider.GetComponent<Animator>();

        Host.Frames(55);
        Assert.Equal(-1, spider.transform.localScale.y);
        Assert.False(animator.enabled);

        Host.Frames(100);
        Assert.Equal(1, spider.transform.localScale.y);
        Assert.True(animator.enabled);
    }

    [Fact]
    public void AFallingEnemyIsRemovedByAnythingButACoin()
    {
        var trigger = Add<TriggerEF>();
        var fall = Add<enemyFall>(f => f.enemy = trigger.gameObject);
        var rock = new GameObject("rock").AddComponent<BoxCollider2D>();
        var coin = Add<CoinItem>(c => c.gameObject.AddComponent<BoxCollider2D>()).GetComponent<BoxCollider2D>();

        // While fall is false, even a rock leaves the enemy alone.
        fall.SendMessage("OnTriggerEnter2D", rock);
        Assert.True(trigger.gameObject);

        trigger.fall = true;
        // A coin never removes it, even while falling.
        fall.SendMessage("OnTriggerEnter2D", coin);
        Assert.True(trigger.gameObject);

        fall.SendMessage("OnTriggerEnter2D", rock);
        Assert.False(trigger.gameObject);
    }

    [Fact]
    public void ASnowballMovesOnceEnabledAndBreaksOnAnythingButGround()
    {
        var ball = Add<snowBall>(b =>
        {
            b.gameObject.AddComponent<CircleCollider2D>();
            b.index = -2;
        });
        // Until SB is enabled the ball stays at x = 0. With index -2 it then ends at x = -2.
        Host.Frames(10);
        Assert.Equal(0, ball.transform.position.x);

        snowBall.SB.enabled = true;
        Host.Frames(50);
        Assert.Equal(-2, ball.transform.position.x, 3);

        var ground = new GameObject("ground") { tag = "Ground" }.AddComponent<BoxCollider2D>();
        // A Ground-tagged collider leaves the ball whole; any other breaks it.
        ball.SendMessage("OnTriggerEnter2D", ground);
        Assert.True(ball);
        ball.SendMessage("OnTriggerEnter2D", new GameObject("wall").AddComponent<BoxCollider2D>());
        Assert.False(ball);
    }
}
