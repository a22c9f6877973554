// The engine's part: opens TitleScreen, holds the keys, buttons and axes of each typed line for
// its frames, and prints what the line left on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public static class Game
{
    static bool quit;

    static Game()
    {
        Application.quitting += () => quit = true;
        Scenes.Register();
    }

    public static void Main()
    {
        Start();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
            Console.WriteLine(Play(line));
    }

    public static void Start()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        quit = false;
        Time.timeScale = 1;
        SceneManager.LoadScene("TitleScreen");
        Hold(new string[0]);
    }

    // A line is "[N] name...": keys, buttons and Axis=value held for N frames (1 if no N), then
    // one frame with nothing held.
    public static string Play(string line)
    {
        List<string> names = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
        int frames = 1;
        if (names.Count > 0 && int.TryParse(names[0], out frames)) names.RemoveAt(0);
        else frames = 1;
        for (int i = 0; i < frames && !quit; i++) Hold(names);
        if (!quit) Hold(new string[0]);
        return Screen();
    }

    static void Hold(IEnumerable<string> names)
    {
        Input.held = new HashSet<string>(names.Where(n => !n.Contains('=')));
        Input.axes = names.Where(n => n.Contains('=')).ToDictionary(n => n.Split('=')[0], n => float.Parse(n.Split('=')[1]));
        float horizontal = (Input.held.Overlaps(new[] { "D", "RightArrow" }) ? 1 : 0) - (Input.held.Overlaps(new[] { "A", "LeftArrow" }) ? 1 : 0);
        if (horizontal != 0) Input.axes["Horizontal"] = horizontal;
        Engine.Frame();
    }

    // The frame, the scene, its visible texts (non-white ones with their colour), the title's
    // cursor entry and the player's position.
    static string Screen()
    {
        var parts = new List<string> { Time.frameCount.ToString(), SceneManager.GetActiveScene().name };
        foreach (TextMeshProUGUI t in Object.FindObjectsOfType<TextMeshProUGUI>().Where(t => t.color.a > 0 && t.text != ""))
            parts.Add(t.text + (t.color.r == 1 && t.color.g == 1 && t.color.b == 1 ? "" : $" #{(int)(t.color.r * 255):X2}{(int)(t.color.g * 255):X2}{(int)(t.color.b * 255):X2}"));
        CursorController cursor = Object.FindObjectOfType<CursorController>();
        if (cursor) parts.Add("cursor: " + cursor.buttons.First(b => b.transform.position.y == cursor.transform.position.y).name);
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player) parts.Add($"player ({player.transform.position.x:0.00}, {player.transform.position.y:0.00})");
        if (quit) parts.Add("quit");
        return string.Join(" | ", parts);
    }
}
