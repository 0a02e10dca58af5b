using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class EffectTests : EngineTest
{
    [Fact]
    public void TheTextureScrollsWrapsAndIsPutBackWhenDisabled()
    {
        var material = new Material();
        material.SetTextureOffset("_MainTex", new Vector2(0, 0.3f));
        var scroller = Add<OffsetScroller>(s =>
        {
            s.scrollSpeed = 0.5f;
            s._renderer.sharedMaterial = material;
        });

        // The x offset wraps into 0..1. With 0.02 s frames, 150 frames scroll 0.5 × 3 = 1.5, which
        // wraps to 0.5. y keeps its 0.3.
        Host.Frames(150);
        var offset = material.GetTextureOffset("_MainTex");
        Assert.Equal(0.5f, offset.x, 3);
        Assert.Equal(0.3f, offset.y);

        // Disabling puts back the offset the material had before scrolling.
        scroller.enabled = false;
        Assert.Equal(new Vector2(0, 0.3f), material.GetTextureOffset("_MainTex"));
    }

    [Fact]
    public void TheHeartGoesOnTheThirdAnimationEnd()
    {
        var heart = Add<EffectHeart>();
        Host.Frame();

        heart.SendMessage("pEnd");
        heart.SendMessage("pEnd");
        // The bool check turns false once the object is destroyed.
        Assert.True(heart);
        heart.SendMessage("pEnd");
        Assert.False(heart);
    }

    [Fact]
    public void ALevelPieceLeavesItsEffectAfterItsTime()
    {
        var effect = Host.Prefab("spark", typeof(BoxCollider2D));
        var piece = Add<DestroyLv>(d =>
        {
            d.aliveTime = 1;
            d.Effect = effect;
            d.transform.position = new Vector3(2, 3);
            d.transform.rotation = new Quaternion { z = 1 };
        });

        // aliveTime 1 ends between frames 45 and 55. Until then the prefab's own collider is not
        // found, so the collider found later is the clone's.
        Host.Frames(45);
        Assert.True(piece);
        Assert.Null(Object.FindObjectOfType<BoxCollider2D>());

        Host.Frames(10);
        Assert.False(piece);
        var spark = Object.FindObjectOfType<BoxCollider2D>();
        Assert.Equal("spark(Clone)", spark.name);
        Assert.Equal(new Vector3(2, 3), spark.transform.position);
        Assert.Equal(1, spark.transform.rotation.z);
    }

    [Fact]
    public void DestroyMeGoesAfterItsTimeOrAtOnceOnPDie()
    {
        var timed = Add<DestroyMe>(d => d.aliveTime = 0.5f);
        var dying = Add<DestroyMe>(d => d.aliveTime = 5);

        Host.Frames(20);
        Assert.True(timed);
        // pDie destroys at once, well before aliveTime 5.
        dying.SendMessage("pDie");
        Assert.False(dying);

        Host.Frames(10);
        Assert.False(timed);
    }

    [Fact]
    public void AKeptObjectSurvivesASceneLoad()
    {
        var kept = Add<DontDesTroyGameObject>();
        var other = new GameObject("other");

        SceneManager.LoadScene("Forest1");

        Assert.True(kept);
        Assert.False(other);
        Assert.Equal("Forest1", SceneManager.GetActiveScene().name);
    }
}
