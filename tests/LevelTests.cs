/*
 * xUnit tests that play MainGame through Game.Play lines and check positions, parents, scales,
 * printed screens and sounds. Level sends console output to heard, so Heard can count the "play
 * <clip>" lines that AudioSource writes, then opens the title and plays Return and Space. Each
 * line runs one idle frame after its held frames, and the tests expect a held run key to move the
 * player 5 / 60 of a unit per frame, which is how counts such as "12 D" turn into distances.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Cinemachine;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class LevelTests
{
    internal static StringWriter heard;

    static Transform Player => GameObject.FindGameObjectWithTag("Player").transform;

    // From the title into MainGame, with what is printed kept.
    internal static void Level()
    {
        Console.SetOut(heard = new StringWriter());
        Game.Start();
        Game.Play("Return");
        Game.Play("Space");
    }

    static int Heard(string sound) => Regex.Matches(heard.ToString(), "play " + sound).Count;

    // Walks onto the platform when it comes by, rides it and walks off onto the far side.
    internal static Transform CrossPit(params string[] walk)
    {
        // With no lines given, 228 frames of D bring the player to x 19 at the pit edge and 175
        // idle frames wait for the platform; the next 15 frames of D add 1.25, onto it.
        foreach (string line in walk.Length > 0 ? walk : new[] { "228 D", "175" }) Game.Play(line);
        Game.Play("15 D");
        // The platform is read from the player's parent while the player stands on it; 90 idle
        // frames ride it, and 70 frames of D then walk off onto FarGround.
        Transform platform = Player.parent;
        Game.Play("90");
        Game.Play("70 D");
        return platform;
    }

    [Fact]
    public void RunTurnsAndJumpsOnlyFromTheGround()
    {
        Level();
        Game.Play("12 D");
        // 12 × 5 / 60 = 1; the trailing idle frame adds nothing.
        Assert.Equal(1, Player.position.x, 3);
        Game.Play("6 A");
        Assert.Equal(0.5f, Player.position.x, 3);
        Assert.Equal(-1, Player.localScale.x);
        // With D held, Hold writes Horizontal = 1, and the test expects a 0.5 move to the right
        // and a right-facing scale even though HorizontalStick reads -1.
        Game.Play("6 D HorizontalStick=-1");
        Assert.Equal(1, Player.position.x, 3);
        Assert.Equal(1, Player.localScale.x);
        Game.Play("6 HorizontalStick=-1");
        Assert.Equal(0.5f, Player.position.x, 3);
        Game.Play("6 HorizontalPad=1");
        Assert.Equal(1, Player.position.x, 3);
        Assert.Equal(1, Player.localScale.x);
        // One jump from the ground; the Space pressed in the air below adds no jump, so exactly
        // one jump sound is heard.
        Game.Play("W");
        Game.Play("10");
        Assert.True(Player.position.y > -3.5f);
        Assert.False(Player.GetComponent<Animator>().GetBool("isGrounded"));
        float rising = Player.GetComponent<Rigidbody2D>().velocity.y;
        Game.Play("Space");
        Assert.True(Player.GetComponent<Rigidbody2D>().velocity.y < rising);
        Game.Play("90");
        // -4.5 is the centre of a 1-high box resting on Ground's top at -5.
        Assert.Equal(-4.5f, Player.position.y, 3);
        Assert.True(Player.GetComponent<Animator>().GetBool("isGrounded"));
        Assert.Equal(1, Heard("jump"));
    }

    [Fact]
    public void SquirrelKillsAndPlayerRespawnsAtStart()
    {
        Level();
        Transform first = Player;
        // Left toward the ledge and the squirrel, with a jump on the way; the hit sound plays
        // once.
        Game.Play("40 A");
        Game.Play("A W");
        Game.Play("50 A");
        Game.Play("30");
        Assert.Equal(1, Heard("hit"));
        // A respawn gives a different player object, back at the start, and the camera follows
        // that new one.
        Assert.NotEqual(first, Player);
        Assert.Equal(0, Player.position.x, 3);
        Assert.Equal(-4.5f, Player.position.y, 3);
        Assert.Equal(Player, Object.FindObjectOfType<CinemachineVirtualCameraBase>().Follow);
    }

    [Fact]
    public void CheckpointMovesSpawnAndItsDeathplaneCatchesAFall()
    {
        Level();
        // 270 × 5 / 60 = 22.5 passes the checkpoint at x 10, which is then gone, and ends over the
        // pit beyond x 20, so the player falls until the moved deathplane catches it and it
        // respawns at x 10.
        Game.Play("270 D");
        Assert.Null(Object.FindObjectOfType<CheckpointController>());
        Transform deathplane = Object.FindObjectOfType<DeathplaneController>().transform;
        Assert.Equal(-9.5f, deathplane.position.y, 3);
        Game.Play("60");
        Assert.Equal(10, Player.position.x, 3);
        Assert.Equal(-4.5f, Player.position.y, 3);
    }

    [Fact]
    public void NutsCountOnceEachAndTurnGoldWhenAllAreTaken()
    {
        Level();
        // "0" parses as a frame count, so nothing is held and only the idle frame runs.
        Assert.Contains("| 0 / 2 |", Game.Play("0"));
        // After 30 frames x is 2.5, so the player's right edge at 3 passes the first nut's left
        // edge at 2.75.
        Assert.Contains("| 1 / 2 |", Game.Play("30 D"));
        // Walking back over the spot where the nut was taken counts nothing more.
        Assert.Contains("| 1 / 2 |", Game.Play("30 A"));
        Assert.Contains("| 2 / 2 #FFCC00 |", Game.Play("80 D"));
        Assert.Equal(2, Heard("pickup"));
    }

    [Fact]
    public void PlatformCarriesAGroundedPlayerAcrossThePit()
    {
        Level();
        Transform platform = CrossPit();
        Assert.NotNull(platform.GetComponent<PlatformController>());
        Assert.Null(Player.parent);
        Assert.True(Player.position.x > 30);
        Game.Play("60");
        Assert.Equal(-4.5f, Player.position.y, 3);
    }

    [Fact]
    public void MushroomSquashesThenLaunchesThenBounces()
    {
        Level();
        CrossPit();
        Transform mushroom = Object.FindObjectOfType<MushroomController>().transform;
        Game.Play("40 D");
        // Squashed by the landing, before any bounce has played.
        Assert.True(mushroom.localScale.y < 1);
        Assert.Equal(0, Heard("bounce"));
        Game.Play("20");
        Assert.Equal(1, mushroom.localScale.y, 3);
        Assert.Equal(-4.5f, mushroom.position.y, 3);
        Assert.Equal(1, Heard("bounce"));
        Assert.True(Player.position.y > -1);
    }

    [Fact]
    public void SquirrelTurnsAtBothEdgesOfItsLedge()
    {
        Level();
        Transform squirrel = Object.FindObjectOfType<SquirrelController>().transform;
        // Each line is 15 frames, so the 20 samples cover 300 frames of the squirrel's patrol.
        var seen = Enumerable.Range(0, 20).Select(i => { Game.Play("14"); return squirrel.position.x; }).ToList();
        Assert.InRange(seen.Min(), -10, -9);
        Assert.InRange(seen.Max(), -5, -4);
        Assert.Equal(-2.5f, squirrel.position.y, 3);
    }
}
