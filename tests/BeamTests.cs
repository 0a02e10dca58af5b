using UnityEngine;
using Xunit;

public class BeamTests : EngineTest
{
    static ReflectRays Beam(Vector2 at, Vector2 direction, bool blue)
    {
        return Add<ReflectRays>(r =>
        {
            r.transform.position = at;
            Host.Set(r, "direction", direction);
            r.tiaxanh = blue;
        });
    }

    static T Box<T>(string tag, Vector2 at, Vector2 size, System.Action<T> setup = null) where T : Component
    {
        return Add<T>(c =>
        {
            c.gameObject.tag = tag;
            c.transform.position = at;
            // Box<BoxCollider2D> finds itself here, so it gets no second box for raycasts to hit.
            var box = c.GetComponent<BoxCollider2D>() ?? c.gameObject.AddComponent<BoxCollider2D>();
            box.size = size;
            setup?.Invoke(c);
        });
    }

    static Vector3[] Points(ReflectRays beam)
    {
        var line = beam.GetComponent<LineRenderer>();
        var points = new Vector3[line.positionCount];
        for (int i = 0; i < points.Length; i++) points[i] = line.GetPosition(i);
        return points;
    }

    [Fact]
    public void TheBlueBeamBouncesOffAMirrorAndFreezesWater()
    {
        var snow = new GameObject("snow");
        snow.SetActive(false);
        var water = Box<dongBang>("watter", new Vector2(1, 8), new Vector2(2, 2), w =>
        {
            w.snow = snow;
            w.snowScaleMax = 2;
        });
        Box<BoxCollider2D>("guong", new Vector2(5, 0), new Vector2(2, 20));
        var beam = Beam(Vector2.zero, new Vector2(1, 1), true);

        // The (1,1) ray meets the mirror's face x = 4 at (4,4). Reflected to (-1,1), it meets the
        // water's bottom y = 7 at (1,7).
        Host.Frame();
        Assert.Equal(new[] { Vector3.zero, new Vector3(4, 4), new Vector3(1, 7) }, Points(beam));

        Host.Frames(12);
        Assert.True(snow.activeSelf);
        Assert.Equal(2, snow.transform.localScale.x);
        Assert.False(water.gameObject.activeSelf);
    }

    [Fact]
    public void ABeamOffTwoMirrorsOntoASensorMovesItsRopeUntilItIsBlocked()
    {
        Box<BoxCollider2D>("guong", new Vector2(5, 0), new Vector2(2, 20));
        Box<BoxCollider2D>("guong", new Vector2(0, 8), new Vector2(4, 2));
        var sensor = Box<RopeMove>("pos", new Vector2(-3, 4), new Vector2(2, 2),
            r => Get<Transform>(r, "pos2").position = new Vector3(-3, 14));
        var rope = Get<GameObject>(sensor, "Rope").transform;
        var beam = Beam(Vector2.zero, new Vector2(1, 1), false);

        Host.Frames(10);
        // The second bounce is off the upper mirror's bottom at (1,7). Heading (-1,-1), it lands
        // on the sensor's face x = -2 at (-2,4).
        Assert.Equal(new Vector3(-2, 4), Points(beam)[3]);
        Assert.True(sensor.move);
        float lifted = rope.position.y;
        Assert.True(lifted > 4);

        // This box spans x 1.5..2.5 and y 1..3, so it cuts the first leg at (1.5,1.5), before the
        // mirror.
        Box<BoxCollider2D>("Untagged", new Vector2(2, 2), new Vector2(1, 2));
        Host.Frames(5);

        Assert.False(sensor.move);
        Assert.True(rope.position.y < lifted);
    }

    [Fact]
    public void TheRedBeamMeltsSnowAndTheBlueOneDoesNot()
    {
        var snow = Box<tanBang>("snow", new Vector2(5, 0), new Vector2(1, 1));
        var blue = Beam(Vector2.zero, Vector2.right, true);
        Host.Frames(3);
        Assert.Equal(1, snow.transform.localScale.x);

        blue.tiaxanh = false;
        Host.Frames(3);
        Assert.True(snow.transform.localScale.x < 1);
        Host.Frames(10);

        Assert.False(snow.gameObject.activeSelf);
        Assert.Equal(0, snow.transform.localScale.x);
    }

    [Fact]
    public void ABeamThatHitsNothingEndsAlongItsDirection()
    {
        var beam = Beam(new Vector2(2, 3), new Vector2(0, 2), true);

        // (0,2) counts only as a direction, so the end is 999 units out, not 1998.
        Host.Frame();

        Assert.Equal(new[] { new Vector3(2, 3), new Vector3(2, 3 + 999) }, Points(beam));
    }
}
