/*
 * Drives the menus through the shared static Game: each test calls Game.Start, feeds input strings
 * to Game.Play and checks the returned state text, which names the current screen and, on the
 * title, the cursor entry. Parallel test runs are turned off for the assembly so tests never
 * interleave on that shared state.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    [Fact]
    public void TitleCursorMovesOncePerPushWrapsAndConfirms()
    {
        Game.Start();
        // From Start, up wraps round to Quit, the last entry.
        Assert.EndsWith("cursor: Quit", Game.Play("W"));
        Assert.EndsWith("cursor: Start", Game.Play("DownArrow"));
        // Holding the stick for five steps still moves the cursor by only one entry.
        Assert.EndsWith("cursor: Quit", Game.Play("5 VerticalStick=-1"));
        Assert.EndsWith("cursor: Credits", Game.Play("VerticalPad=1"));
        Assert.Contains("| CreditsScreen |", Game.Play("XBoxA"));
        Game.Start();
        Assert.Contains("| IntroScreen |", Game.Play("Space"));
        Game.Start();
        Game.Play("UpArrow");
        Assert.EndsWith("| quit", Game.Play("Return"));
    }

    [Fact]
    public void ControlsAndCreditsGoBackToTitle()
    {
        Game.Start();
        Game.Play("S");
        Assert.Contains("| ControlsScreen |", Game.Play("Return"));
        Assert.Contains("| ControlsScreen |", Game.Play("S"));
        Assert.Contains("| TitleScreen |", Game.Play("XBoxA"));
        Game.Play("S");
        Game.Play("S");
        Assert.Contains("| CreditsScreen |", Game.Play("Return"));
        Assert.Contains("| TitleScreen |", Game.Play("Space"));
    }

    [Fact]
    public void IntroWaitsTenSecondsOrIsSkipped()
    {
        Game.Start();
        Game.Play("Return");
        Assert.Contains("| IntroScreen |", Game.Play("590"));
        Assert.Contains("| MainGame |", Game.Play("10"));
        Game.Start();
        Game.Play("Return");
        Assert.Contains("| MainGame |", Game.Play("XBoxA"));
    }
}
