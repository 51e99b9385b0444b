/*
 * Each test runs Program.Main with timed presses and asserts on the lines it prints, each stamped
 * with the time to two decimals. Main resets the frame count, quit flag and objects before loading
 * Intro, so every run starts from the first frame.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

// Rounds played through the example's scenes. The engine's state is static: one class runs them one at a time.
public class GameTests
{
    /// <summary>
    /// Engine.Log writes to the console, so the output is captured here; Main returns only once
    /// Escape quits or 30 seconds pass.
    /// </summary>
    static string Run(params string[] presses)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Program.Main(presses);
        return output.ToString();
    }

    [Theory]
    [InlineData("Left", "Box (-3.50, 0.00)")]
    [InlineData("Right", "Box (3.50, 0.00)")]
    [InlineData("Down", "Box (0.00, -210.00)")]
    [InlineData("texted", "Box (0.00, 210.00)")]
    public void IntroButtonsMoveTheBox(string button, string shown)
    {
        // Position checks match the listing Main prints every 60 frames, so the box is read at
        // whole seconds.
        Assert.Contains(shown, Run("0.5:" + button, "1:Escape"));
    }

    [Fact]
    public void ButtonFunctionLoadsTheMinigameOneAndAHalfSecondsLater()
    {
        Assert.Contains("2.50 scene Minigame", Run("1:ButtonFunction", "3:Escape"));
    }

    [Theory]
    [InlineData("1.00 scene Intro", "0.5:Left", "1:restart", "2:Escape")]
    [InlineData("11.00 scene Intro", "1:ButtonFunction", "11:restart", "12:Escape")]
    public void RestartGoesBackToIntro(string shown, params string[] presses)
    {
        Assert.Contains(shown, Run(presses));
    }

    [Fact]
    public void EnemyThrowsOneFireballAtThreeSecondsThatFliesLeft()
    {
        var log = Run("1:ButtonFunction", "7:Escape");
        // Exactly one match means the enemy creates a single Fireball within the seven seconds.
        Assert.Single(Regex.Matches(log, "created Fireball"));
        Assert.Matches(@"7.00 .*Fireball \(-2.60, 0.00\)", log);
    }

    [Fact]
    public void TimedParryDestroysTheFireballAndWins()
    {
        var log = Run("1:ButtonFunction", "6.8:Space", "7:Space", "10:Escape");
        Assert.Single(Regex.Matches(log, "created Parry"));
        Assert.Contains("9.50 scene Win", log);
    }

    [Theory]
    [InlineData]
    [InlineData("6.2:Space")]
    public void WithoutATimedParryThePlayerIsHitAndLoses(params string[] space)
    {
        var log = Run(space.Append("1:ButtonFunction").Append("10:Escape").ToArray());
        // The Particles line marks the hit; no later listing shows the player, because a disabled
        // sprite is left out.
        var hit = log.IndexOf("7.30 created Particles");
        Assert.True(hit > 0);
        Assert.DoesNotContain("Player (", log[hit..]);
        Assert.Contains("9.50 scene Lose", log);
    }

    [Fact]
    public void CountdownShowsMinutesAndSecondsAndNeverGoesBelowZero()
    {
        Run("1:ButtonFunction", "3:Escape");
        // After Escape, Engine.objects still holds the Minigame scene, so its Countdown can be
        // driven by calling Frame by hand.
        var timer = Engine.objects.Select(o => o.GetComponent<Countdown>()).Single(c => c != null);
        foreach (var (left, shown) in new[] { (7.5f, "00:07"), (75.5f, "01:15"), (0.01f, "00:00") })
        {
            timer.timeValue = left;
            Engine.Frame();
            Assert.Equal(shown, timer.GetComponent<Text>().text);
        }
    }

    [Fact]
    public void UpArrowSetsTheParryInputOnceAndTheParryGoesAfterFourFifthsOfASecond()
    {
        // Two UpArrow presses log the trigger once, because the Animator prints only a newly set
        // trigger.
        var log = Run("1:ButtonFunction", "5:Space", "5.2:UpArrow", "5.4:UpArrow", "6:Escape");
        Assert.Single(Regex.Matches(log, "Parry trInput"));
        Assert.Contains("5.00 created Parry", log);
        Assert.Contains("5.82 destroyed Parry", log);
    }

    [Fact]
    public void EscapeQuits()
    {
        // Trim removes the trailing newline so the quit line is last.
        Assert.EndsWith("1.00 quit", Run("1:Escape").Trim());
    }

    [Fact]
    public void ButtonSoundPlays()
    {
        Assert.Contains("1.00 Buttons sound", Run("1:playThisSoundEffect", "2:Escape"));
    }
}
