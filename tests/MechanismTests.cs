/*
 * Builds small scenes of elevators, ropes, platforms and chain pieces, sends collision messages by
 * hand with SendMessage, then advances frames with Host and checks positions, active flags and
 * sizes. Private fields are wired through Host.Set inside the Add callbacks. Elevators() pairs two
 * RopeElevator instances as siblings over two FixedWheelController instances, and the first three
 * tests start from that pair.
 */
using UnityEngine;
using Xunit;

public class MechanismTests : EngineTest
{
    /// <summary>
    /// The Rigidbody2D mass is the only weight these tests give a rider.
    /// </summary>
    static GameObject Body(float mass, string tag = "Untagged")
    {
        var body = new GameObject("body") { tag = tag };
        body.AddComponent<Rigidbody2D>().mass = mass;
        return body;
    }

    /// <summary>
    /// The parent is set before the position, so the given x and y end up as world coordinates
    /// whatever the parent's offset.
    /// </summary>
    static Transform At(string name, float x, float y, Transform parent = null)
    {
        var t = new GameObject(name).transform;
        t.SetParent(parent);
        t.position = new Vector3(x, y);
        return t;
    }

    /// <summary>
    /// A wheel with no right-hand partner is passed null, and its own transform then fills
    /// fixedWheelRight.
    /// </summary>
    static FixedWheelController Wheel(float x, bool isLeft, Transform[] chains, Transform rightWheel)
    {
        return Add<FixedWheelController>(w =>
        {
            w.transform.position = new Vector3(x, 5);
            Host.Set(w, "chains", chains);
            Host.Set(w, "fixedWheelRight", rightWheel ?? w.transform);
            Host.Set(w, "isLeft", isLeft);
            Host.Set(w, "movingSpeed", 0.5f);
        });
    }

    /// <summary>
    /// Each elevator is a child of its own rope transform at x. It has one rope link at y 5.5 under
    /// the rope and a 2 by 0.5 box collider for riders.
    /// </summary>
    static RopeElevator Side(float x, FixedWheelController wheel)
    {
        var rope = At("rope", x, 0);
        return Add<RopeElevator>(e =>
        {
            e.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(2, 0.5f);
            Host.Set(e, "fixedWheel", wheel.transform);
            Host.Set(e, "speed", 1f);
            Host.Set(e, "chains", new[] { At("ropeLink", x, 5.5f, rope) });
        }, rope);
    }

    // Two elevators hang from wheels at (0, 5) and (4, 5); each has a rope link at y 5.5, and the
    // left wheel's chain links run between the wheels.
    static (RopeElevator left, RopeElevator right, Transform[] wheelChain) Elevators()
    {
        // The links sit at x 0.2, 2 and 4.3. The first test expects only link2, past the right
        // wheel at x 4, to start inactive.
        var wheelChain = new[] { At("link0", 0.2f, 5), At("link1", 2, 5), At("link2", 4.3f, 5) };
        // The right wheel is built first so its transform can be handed to the left wheel.
        var rightWheel = Wheel(4, false, new Transform[0], null);
        var left = Side(0, Wheel(0, true, wheelChain, rightWheel.transform));
        var right = Side(4, rightWheel);
        // Both directions are set so either elevator can be the loaded one in a test.
        Host.Set(left, "siblingRopeElevator", right);
        Host.Set(right, "siblingRopeElevator", left);
        return (left, right, wheelChain);
    }

    [Fact]
    public void TheHeavierElevatorGoesDownAndPullsItsSiblingUp()
    {
        var (left, right, wheelChain) = Elevators();
        // The rope moves by its speed, whatever the elevator's place inside it.
        right.transform.localPosition = new Vector3(0, -2);
        var rider = Body(2);
        Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(wheelChain, l => l.gameObject.activeSelf));

        // A mass-2 rider lands on the left side only, so that side is the heavier. After one frame
        // at speed 1, the left rope is expected at y -1 and the right at +1, and the rider moves
        // down with the left elevator.
        left.SendMessage("OnCollisionEnter2D", new Collision2D(rider));
        Host.Frame();

        Assert.Equal(-1, left.transform.parent.position.y);
        Assert.Equal(1, right.transform.parent.position.y);
        Assert.Equal(-1, rider.transform.position.y);
        // The wheel chain is expected to flip: link0 turns off and link2 turns on. Child 1 of the
        // descending rope is active, while child 1 of the rising rope is not.
        Assert.Equal(new[] { false, true, true }, System.Array.ConvertAll(wheelChain, l => l.gameObject.activeSelf));
        Assert.True(left.transform.parent.GetChild(1).gameObject.activeSelf);
        Assert.False(right.transform.parent.GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void ABarrierBelowStopsTheElevator()
    {
        var (left, _, _) = Elevators();
        // A mask of -1 sets every layer bit, so the barrier counts whatever layer it is on.
        Host.Set(left, "collisionMask", (LayerMask)(-1));
        var barrier = new GameObject("barrier").AddComponent<BoxCollider2D>();
        // The barrier spans y -0.5 to -0.3, just under the elevator, and the loaded rope is
        // expected to stay at 0.
        barrier.transform.position = new Vector3(0, -0.4f);
        barrier.size = new Vector2(4, 0.2f);

        left.SendMessage("OnCollisionEnter2D", new Collision2D(Body(2)));
        Host.Frame();

        Assert.Equal(0, left.transform.parent.position.y);
    }

    [Fact]
    public void WeightLeavesWithTheBodyThatLeaves()
    {
        var (left, right, _) = Elevators();
        var rider = Body(2);

        // Enter then exit for the same rider must leave no weight and undo the parenting. A
        // collider without a Rigidbody2D on the right adds nothing, so neither side is heavier and
        // the rope stays at 0.
        left.SendMessage("OnCollisionEnter2D", new Collision2D(rider));
        left.SendMessage("OnCollisionExit2D", new Collision2D(rider));
        right.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject("no body")));
        Host.Frame();

        Assert.Equal(0, left.SumWeight);
        Assert.Equal(0, right.SumWeight);
        Assert.Null(rider.transform.parent);
        Assert.Equal(0, left.transform.parent.position.y);
    }

    [Fact]
    public void RopeSlidesToItsEndWhileMovedAndBackAfter()
    {
        var rope = new GameObject("rope");
        var mover = Add<RopeMove>(m =>
        {
            m.gameObject.AddComponent<SpriteRenderer>();
            // The rope object is what moves, not the mover; pos2, read back through Get, sets
            // where the rope should end.
            Host.Set(m, "Rope", rope);
            Get<Transform>(m, "pos2").position = new Vector3(0, -3);
            m.move = true;
        });
        var sprite = mover.GetComponent<SpriteRenderer>();

        // After 50 frames the rope is expected at -1, a third of the way from 0 to pos2 at -3. 200
        // more frames let it reach -3 exactly and stay there.
        Host.Frames(50);
        Assert.Equal(-1, rope.transform.position.y, 3);
        Host.Frames(200);
        Assert.Equal(-3, rope.transform.position.y);
        // The sprite follows move: lightActive while moving, and lighDeactive once move is cleared
        // and the rope is back at 0.
        Assert.Same(Get<Sprite>(mover, "lightActive"), sprite.sprite);

        mover.move = false;
        Host.Frames(200);
        Assert.Equal(0, rope.transform.position.y);
        Assert.Same(Get<Sprite>(mover, "lighDeactive"), sprite.sprite);
    }

    [Fact]
    public void APlatformCarriesItsRiderUntilItLeaves()
    {
        var platform = Add<PlatformMove>();
        var rider = Body(1);
        rider.transform.position = new Vector3(1, 1);

        // The rider starts at (1, 1). While it is attached, the platform's shift to (3, 0) carries
        // it to (4, 1). After the exit, the shift to (9, 0) leaves it there unparented.
        platform.SendMessage("OnCollisionEnter2D", new Collision2D(rider));
        platform.transform.position = new Vector3(3, 0);
        platform.SendMessage("OnCollisionExit2D", new Collision2D(rider));
        platform.transform.position = new Vector3(9, 0);

        Assert.Null(rider.transform.parent);
        Assert.Equal(new Vector3(4, 1), rider.transform.position);
    }

    /// <summary>
    /// The shrinks flag goes to xichlen; the growing test passes false and the shrinking test
    /// passes true.
    /// </summary>
    static xich ChainPiece(bool shrinks)
    {
        return Add<xich>(x =>
        {
            x.gameObject.AddComponent<SpriteRenderer>();
            x.gameObject.AddComponent<CapsuleCollider2D>().size = new Vector2(1, 1);
            x.xichlen = shrinks;
        });
    }

    [Fact]
    public void TheChainGrowsToItsLongestOnceItsHeadLeavesThePost()
    {
        var piece = ChainPiece(false);
        var head = Add<dauxich>();
        // The post is recognised by its "pos" tag. One frame runs before any exit message is sent.
        var post = new GameObject("post") { tag = "pos" };
        Host.Frame();

        // Once the head leaves the post, 500 frames bring the piece to its expected longest size:
        // sprite height 5, collider height 8.2, and the static xich.len cleared.
        head.SendMessage("OnCollisionExit2D", new Collision2D(post));
        Host.Frames(500);

        Assert.Equal(5, piece.GetComponent<SpriteRenderer>().size.y);
        Assert.Equal(8.2f, piece.GetComponent<CapsuleCollider2D>().size.y);
        Assert.False(xich.len);
    }

    [Fact]
    public void TheChainShrinksToItsShortestAndStopsWhenItsHeadTouchesThePost()
    {
        var piece = ChainPiece(true);
        var head = Add<dauxich>();
        var post = new GameObject("post") { tag = "pos" };
        var sprite = piece.GetComponent<SpriteRenderer>();
        Host.Frame();

        // Ten frames off the post and ten back on are expected to leave the sprite at about 0.9. A
        // further exit and 100 frames bring it to 0.35, with the collider height at 1.
        head.SendMessage("OnCollisionExit2D", new Collision2D(post));
        Host.Frames(10);
        head.SendMessage("OnCollisionEnter2D", new Collision2D(post));
        Host.Frames(10);
        Assert.Equal(0.9f, sprite.size.y, 3);

        head.SendMessage("OnCollisionExit2D", new Collision2D(post));
        Host.Frames(100);
        Assert.Equal(0.35f, sprite.size.y);
        Assert.Equal(1, piece.GetComponent<CapsuleCollider2D>().size.y);
    }
}
