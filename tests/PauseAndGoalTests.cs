/*
 * Checks the level timer, the pause menu and the goal sequence, starting each case with
 * LevelTests.Level and reading Game.Play's " | "-separated state text alongside live scene objects
 * and Time.timeScale. LevelTests.CrossPit gets the player past the pit, and LevelTests.heard holds
 * the text used to check each ending's announcement.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class PauseAndGoalTests
{
    [Fact]
    public void TimerCountsLevelTimeAndStandsStillWhilePaused()
    {
        LevelTests.Level();
        Assert.Contains("| 0:05.00 |", Game.Play("298"));
        Assert.Contains("| 0:05.02 |", Game.Play("Escape"));
        Assert.Contains("| 0:05.02 |", Game.Play("60"));
        Game.Play("Escape");
        Assert.Contains("| 0:05.10 |", Game.Play("3"));
        Assert.Contains("| 1:00.00 |", Game.Play("3293"));
    }

    [Fact]
    public void PauseMenuStopsTheLevelAndItsEntriesWork()
    {
        LevelTests.Level();
        Transform platform = Object.FindObjectOfType<PlatformController>().transform;
        // Pausing highlights Resume in #FFCC00 and sets Time.timeScale to 0.
        Assert.EndsWith("| Paused | Resume #FFCC00 | Restart | Back | Quit | player (0.00, -4.50)", Game.Play("StartButton"));
        Assert.Equal(0, Time.timeScale);
        Assert.All(Object.FindObjectsOfType<Button>(), b => Assert.True(b.interactable));
        float x = platform.position.x;
        // Up from Resume wraps to Quit, and the platform's x stays put over these 30 paused steps
        // because time is frozen.
        Assert.Contains("| Resume | Restart | Back | Quit #FFCC00 |", Game.Play("30 W"));
        Assert.Equal(x, platform.position.x);
        Assert.Contains("| Resume #FFCC00 | Restart |", Game.Play("S"));
        Assert.DoesNotContain("Resume", Game.Play("Escape"));
        Assert.Equal(1, Time.timeScale);
        Assert.NotEqual(x, platform.position.x);
        Game.Play("Escape");
        // Space while paused confirms Resume without reaching the player as a jump, so y stays at
        // -4.5 and the buttons are left non-interactable.
        Assert.DoesNotContain("Resume", Game.Play("Space"));
        Assert.Equal(-4.5f, GameObject.FindGameObjectWithTag("Player").transform.position.y, 3);
        Assert.All(Object.FindObjectsOfType<Button>(), b => Assert.False(b.interactable));
        Game.Play("Escape");
        Game.Play("S");
        Assert.Contains("| IntroScreen |", Game.Play("Return"));
        Assert.Equal(1, Time.timeScale);
        LevelTests.Level();
        Game.Play("Escape");
        Game.Play("S");
        Game.Play("S");
        Assert.Contains("| TitleScreen |", Game.Play("XBoxA"));
        Assert.Equal(1, Time.timeScale);
        LevelTests.Level();
        Game.Play("Escape");
        Game.Play("W");
        Assert.EndsWith("| quit", Game.Play("Return"));
    }

    [Fact]
    public void GoalFreezesTheTimerAndLeadsToTheEndingThatTheNutsEarn()
    {
        LevelTests.Level();
        LevelTests.CrossPit();
        string reached = Game.Play("250 D");
        Assert.Contains("#00FF00 |", reached);
        Assert.Null(Object.FindObjectOfType<PlayerController>());
        Assert.Null(Object.FindObjectOfType<PauseController>());
        // The fourth field is identical after 200 more steps, so it no longer advances once the
        // goal is reached.
        Assert.Equal(reached.Split(" | ")[3], Game.Play("200 D").Split(" | ")[3]);
        // The fade image is fully opaque before the ending screen appears 40 steps later.
        Assert.Equal(1, Object.FindObjectOfType<GoalController>().fade.color.a);
        Assert.Contains("| GoodEndScreen |", Game.Play("40"));
        Assert.Contains("Best Ending", LevelTests.heard.ToString());
        Assert.Contains("| TitleScreen |", Game.Play("Space"));
        LevelTests.Level();
        // These CrossPit inputs leave one of two nuts collected, "| 1 / 2 |", which leads to the
        // neutral ending instead of the good one.
        LevelTests.CrossPit("48 D", "90 D W", "90 D", "173");
        Assert.Contains("| 1 / 2 |", Game.Play("250 D"));
        Assert.Contains("| NeutralEndScreen |", Game.Play("240"));
        Assert.Contains("Neutral Ending", LevelTests.heard.ToString());
        Assert.Contains("| TitleScreen |", Game.Play("600"));
    }
}
