/*
 * Drives the scene built by Player.Load with messages and Engine.Frame, and checks where
 * ResultManager's pieces land, how they move and sound, and when they leave the scene. xUnit makes
 * a new instance for each test, so the field initializer rebuilds the scene and spawned objects
 * start at index 2.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One class: the stand-in's scene and PublicData's edges are static.
public class Tests
{
    GameObject manager = Player.Load();

    (float x, float y)[] Send(string message, object value, string spawned)
    {
        manager.SendMessage(message, value);
        // Collects every scene object with that name in scene order, including ones spawned by
        // earlier sends.
        return Engine.scene.Where(g => g.name == spawned).Select(g => (g.transform.position.x, g.transform.position.y)).ToArray();
    }

    // Removed on the first frame past the right edge + margin, and not before.
    static void PlayUntilRemoved(GameObject g, float margin, System.Action eachFrame)
    {
        // The 600-frame cap is ten seconds of game time, so a piece that never leaves fails the
        // last assertion instead of looping forever.
        for (int f = 0; f < 600 && Engine.scene.Contains(g); f++)
        {
            Engine.Frame(1 / 60f);
            eachFrame();
            Assert.Equal(g.transform.position.x <= PublicData.rightEdge + margin, Engine.scene.Contains(g));
        }
        Assert.DoesNotContain(g, Engine.scene);
    }

    [Fact]
    public void EdgesFollowScreenRatio()
    {
        (Screen.width, Screen.height) = (1024, 768);
        Engine.Frame(1 / 60f);
        Assert.Equal(1.2525, PublicData.rightEdge, 4);
        Assert.Equal(-1.2525, PublicData.leftEdge, 4);
    }

    [Fact]
    public void ResultCodesSpawnTheirPieces()
    {
        manager.SendMessage("Result", 2);
        // Result 2 spawns nothing, which leaves only PublicData and the manager.
        Assert.Equal(2, Engine.scene.Count);
        var ball = Send("Result", 0, "jumpBall").Single();
        Assert.Equal(-2.4f, ball.x);
        Assert.InRange(ball.y, -0.30f, 0.29f);
        Assert.Equal(new[] { (-2.4f, -0.49f) }, Send("Result", 1, "bo"));
        Assert.Equal(new[] { (-4f, 0.42f), (-3.3f, 0.05f), (-2.6f, -0.32f) }, Send("Result", 4, "knife"));
    }

    [Fact]
    public void BallBouncesLowerFourTimesThenRestsAndLeaves()
    {
        manager.SendMessage("Result", 0);
        var ball = Engine.scene[2];
        ball.GetComponent<JumpBall>().horizontalSpeed = 0;
        var sound = ball.GetComponent<AudioSource>();
        // tops[k] is the highest y reached after k sounds; slot 0 starts at 9 so it always heads
        // the order, and a fifth sound would overflow the array.
        var tops = new[] { 9f, -9f, -9f, -9f, -9f };
        for (int f = 0; f < 600; f++)
        {
            Engine.Frame(1 / 60f);
            tops[sound.plays] = System.Math.Max(tops[sound.plays], ball.transform.position.y);
        }
        var rest = ball.transform.position.y;
        Engine.Frame(1 / 60f);
        Assert.Equal(4, sound.plays);
        Assert.Equal(tops.OrderDescending(), tops);
        // An unchanged y over one more frame shows that the ball has come to rest.
        Assert.Equal(rest, ball.transform.position.y);
        Assert.InRange(rest, -0.7f, -0.608f);
        manager.SendMessage("Result", 0);
        PlayUntilRemoved(Engine.scene[3], 0.3f, () => { });
    }

    [Fact]
    public void KnifeSoundsOnceOnPassingMinusTwoAndLeaves()
    {
        manager.SendMessage("Result", 4);
        var knife = Engine.scene[2];
        PlayUntilRemoved(knife, 0.5f, () => Assert.Equal(knife.transform.position.x > -2f ? 1 : 0, knife.GetComponent<AudioSource>().plays));
    }

    [Fact]
    public void AddYaoPlacesThreePiecesAroundX()
    {
        float x = 0.5f;
        Assert.Equal(new[] { (x - 0.1f, -0.645f), (x, -0.605f), (x + 0.033f, -0.665f) }, Send("AddYao", x, "yao"));
    }

    [Fact]
    public void AddBoxStacksThreeJitteredBoxes()
    {
        float x = -1;
        var boxes = Send("AddBox", x, "box");
        Assert.Equal(new[] { 1.34f, 1.14f, 1.54f }, boxes.Select(p => p.y));
        // With x = -1, the three boxes fall in [-1.1, -0.91], [-0.8, -0.61] and [-1.4, -1.21].
        Assert.InRange(boxes[0].x, x - 0.1f, x + 0.09f);
        Assert.InRange(boxes[1].x, x + 0.2f, x + 0.2f + 0.19f);
        Assert.InRange(boxes[2].x, x - 0.2f - 0.2f, x - 0.2f - 0.01f);
    }
}
