/*
 * Drives Program.Main with swipe arguments and checks hitScript by the text written to the console
 * and by its static fields. The checks cover the direction and shot logged for a swipe, a single
 * swipe per ball, a strike only in the pitch trigger, the match reset and the drawn lines.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// hitScript's state is static: one class runs the tests one at a time.
public class hitScriptTests
{
    /// <summary>
    /// Time.frameCount is static and is never reset between tests, so times are measured from its
    /// value when the instance is constructed.
    /// </summary>
    float start = Time.time;
    StringWriter output = new();

    public hitScriptTests() => System.Console.SetOut(output);

    string Bowl(params string[] balls)
    {
        Program.Main(balls);
        return output.ToString();
    }

    /// <summary>
    /// Only the first match counts. For "ball destroyed at 5.04" with start 0.02, After gives 5.02.
    /// </summary>
    float After(string line) => float.Parse(Regex.Match(output.ToString(), line + " at (.+)").Groups[1].Value) - start;

    [Theory]
    [InlineData("600:450", "150", "sweep")]
    [InlineData("100:400", "-300", "rev_Sweep")]
    [InlineData("200:100", "100", "helicopter_Short")]
    public void SwipeGivesStartMinusEndAndTheShot(string ball, string direction, string shot)
    {
        // The logged direction must be startX minus endX. For "600:450" that is 600 - 450 = 150,
        // and the shot must be played after it.
        Assert.Matches($"Start Found\n(.*\n)*End Foundd:{direction}\n(.*\n)*batsman \\(batting plays {shot} ", Bowl(ball));
    }

    [Fact]
    public void OneSwipeABallAndNoStrikeAfterTriggerExit()
    {
        // With no arguments, Main only rebuilds the scene with the crowd sound and the batsman, so
        // the ball below is driven by hand.
        Bowl();
        GameObject ball = Program.Ball();
        Collider pitch = new GameObject("PitchTrigger").AddComponent<Collider>();
        ball.SendMessage("OnTriggerStay", pitch);
        ball.SendMessage("OnTriggerExit", pitch);
        for (int frame = 0; frame < 100; frame++)
        {
            // A press every twentieth frame gives five presses over the 100 frames, yet only one
            // swipe may be logged.
            Input.leftPressed = frame % 20 == 0;
            Engine.Frame();
        }
        Assert.Single(Regex.Matches(output.ToString(), "Start Found"));
        Assert.Single(Regex.Matches(output.ToString(), "End Foundd"));
        Assert.DoesNotContain("rackethit1", output.ToString());
    }

    [Theory]
    [InlineData("600:450", true)]
    [InlineData("600:450:Stumps", false)]
    public void StrikeOnlyInPitchTriggerAndCrowdAfterEverySwipe(string ball, bool struck)
    {
        string log = Bowl(ball);
        Assert.Equal(struck, log.Contains("ball plays rackethit1"));
        Assert.Equal(struck, log.Contains("ball velocity (750.00, 35.20, -1920.00)"));
        Assert.Equal(1.52f, After("Croud Sound plays its sound"), 0.01f);
    }

    [Fact]
    public void StartResetsTheMatchAndTheBallGoesFiveSecondsLater()
    {
        (hitScript.service, hitScript.foulTime, hitScript.setsOne, hitScript.duce, hitScript.serviceFor) = (false, 0, 2, "40", "2");
        Bowl("600:450");
        Assert.Equal((true, 4f, 0, "0", "1"), (hitScript.service, hitScript.foulTime, hitScript.setsOne, hitScript.duce, hitScript.serviceFor));
        Assert.Equal(5, After("ball destroyed"), 0.03f);
    }

    [Fact]
    public void EachUpdateDrawsALineAndMessagesAreLogged()
    {
        int frame = Time.frameCount;
        string log = Bowl("600:450", "600:450");
        var lines = Engine.scene.Select(g => g.GetComponent<LineRenderer>()).Where(l => l != null).ToList();
        Assert.Equal((Time.frameCount - frame) / 2 - 1, lines.Count);
        Assert.All(lines, l => Assert.Equal("Particles/Alpha Blended Premultiply", l.material.shader.name));
        Assert.Matches(":::::Pitch\n(.*\n)*ref_ballBoolean: True\n(.*\n)*ref_ballBoolean: False\n", log);
    }
}
