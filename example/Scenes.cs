// The scenes that the scripts load, built in the plainest layout when each one loads.
using Cinemachine;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Layer index for solid ground; masks are built from it as 1 &lt;&lt; 8 = 256, which Raycast
    /// and OverlapCircle match against each object's layer bit. Move lands bodies on solid boxes of
    /// any layer.
    /// </summary>
    const int Ground = 8;

    /// <summary>
    /// Each builder runs from SceneManager.Open at the end of a frame, after Engine has cleared the
    /// last scene's objects, so every GameObject it makes belongs to the new scene. A name passed
    /// to LoadScene that is not registered here throws KeyNotFoundException when that scene opens.
    /// </summary>
    public static void Register()
    {
        SceneManager.scenes["TitleScreen"] = TitleScreen;
        SceneManager.scenes["ControlsScreen"] = () => BackScreen("A/D run, W or Space jump, Escape pause");
        SceneManager.scenes["CreditsScreen"] = () => BackScreen("Credits");
        SceneManager.scenes["IntroScreen"] = () => Transition("Intro", false);
        SceneManager.scenes["NeutralEndScreen"] = () => Transition("Neutral Ending", true);
        SceneManager.scenes["GoodEndScreen"] = () => Transition("Good Ending", true);
        SceneManager.scenes["MainGame"] = MainGame;
    }

    static void TitleScreen()
    {
        Make("MenuManager", 0, 0).AddComponent<MenuManager>();
        // Entries stacks Start, Controls, Credits and Quit at y 0, -1, -2 and -3; the cursor
        // starts at x -2, y 0, level with Start, and Game.Screen names the entry whose y equals
        // the cursor's.
        Make("Cursor", -2, 0).AddComponent<CursorController>().buttons = Entries("Start", "Controls", "Credits", "Quit");
    }

    static void BackScreen(string text)
    {
        // Name and text are the same; opaque white, so Game.Screen prints it without a colour
        // suffix.
        Text(text, text, 1);
        Make("BackButtonManager", 0, 0).AddComponent<BackButtonManager>();
    }

    static void Transition(string text, bool isEnding)
    {
        Text(text, text, 1);
        Make("TransitionManager", 0, 0).AddComponent<TransitionManager>().isEnding = isEnding;
    }

    // The level, left to right: the squirrel's ledge, the spawn point, two nuts, the checkpoint,
    // the pit with its platform, the mushroom and the goal.
    static void MainGame()
    {
        GameObject audio = Make("AudioManager", 0, 0, "AudioManager");
        AudioManager am = audio.AddComponent<AudioManager>();
        am.bgm = Source(audio, "bgm");
        am.hit = Source(audio, "hit");
        am.jump = Source(audio, "jump");
        am.bounce = Source(audio, "bounce");
        am.pickup = Source(audio, "pickup");
        UIManager ui = Make("UIManager", 0, 0, "UIManager").AddComponent<UIManager>();
        // Created empty, and Game.Screen skips empty texts, so the count shows only once something
        // writes it, as in the tests' "0 / 2".
        ui.nutCount = Text("NutCount", "", 1);
        foreach (float x in new[] { 3f, 6f })
        {
            // At y -4.5 each nut sits at the height of a grounded player's centre, so walking
            // through it overlaps its trigger.
            GameObject nut = Make("Nut", x, -4.5f, "Nut");
            Box(nut, 0.5f, 0.5f, true);
            nut.AddComponent<NutController>();
        }
        // Ground spans x -30..20 with its top at -5, where a 1-high box rests centred at -4.5;
        // FarGround spans 30..60, leaving a pit from 20 to 30 for the platform to cross.
        Box(Make("Ground", -5, -5.5f), 50, 1, false).gameObject.layer = Ground;
        Box(Make("FarGround", 45, -5.5f), 30, 1, false).gameObject.layer = Ground;
        // Ledge spans x -10..-4 with its top at -3, the squirrel's floor.
        Box(Make("Ledge", -7, -3.5f), 6, 1, false).gameObject.layer = Ground;

        // The Player tag is what Game.Screen and the tests look up.
        GameObject player = Make("Player", 0, 0, "Player");
        player.AddComponent<Rigidbody2D>();
        Box(player, 1, 1, false);
        PlayerController pc = player.AddComponent<PlayerController>();
        pc.speed = 5;
        pc.jump = 7;
        pc.groundLayer = 1 << Ground;
        pc.anim = player.AddComponent<Animator>();
        // Placed at the bottom edge of the 1-high box before parenting; setting the parent keeps
        // that world position, so the local offset becomes (0, -0.5).
        pc.feet = Make("Feet", 0, -0.5f).transform;
        pc.feet.parent = player.transform;
        // Taking the player and its Feet out of Engine.objects leaves them as a template: they get
        // no messages and no tag search finds them, so a player seen in play is a copy, and
        // Instantiate re-points the copy's feet and anim to its own parts.
        Engine.Prefab(player);
        PlayerSpawner spawner = Make("PlayerSpawner", 0, 0).AddComponent<PlayerSpawner>();
        spawner.player = player;
        spawner.cam = Make("Camera", 0, 0).AddComponent<CinemachineVirtualCameraBase>();

        // A 200-wide trigger tagged Enemy, also taken out as a template; the checkpoint keeps it
        // in dp, and the tests find a live deathplane at y -9.5 once the checkpoint is taken.
        GameObject deathplane = Make("Deathplane", 0, 0, "Enemy");
        Box(deathplane, 200, 1, true);
        deathplane.AddComponent<DeathplaneController>();
        Engine.Prefab(deathplane);
        GameObject checkpoint = Make("Checkpoint", 10, -4.5f);
        Box(checkpoint, 1, 1, true);
        checkpoint.AddComponent<CheckpointController>().dp = deathplane;

        GameObject platform = Make("Platform", 25, -5.5f);
        platform.layer = Ground;
        Box(platform, 4, 1, false);
        // The solid 4x1 box carries the player, its top at -5; this 1.4-high trigger reaches 0.2
        // higher, to -4.8. A player resting with its bottom at -5 does not overlap the solid box,
        // since Overlaps needs strict inequality, but does overlap the trigger, so enter and exit
        // messages reach the platform while it is stood on.
        Box(platform, 4, 1.4f, true);
        PlatformController moving = platform.AddComponent<PlatformController>();
        moving.speed = 0.05f;
        moving.bounds = 3;
        moving.isHorizontal = true;

        GameObject mushroom = Make("Mushroom", 34, -4.5f);
        Box(mushroom, 1, 1, true);
        mushroom.AddComponent<SpriteRenderer>().size = new Vector2(1, 1);
        mushroom.AddComponent<MushroomController>().spring = 12;

        GameObject squirrel = Make("Squirrel", -7, -2.5f, "Enemy");
        Box(squirrel, 1, 1, true);
        SquirrelController sc = squirrel.AddComponent<SquirrelController>();
        sc.rb = squirrel.AddComponent<Rigidbody2D>();
        // Gravity 0 keeps Move from pulling the squirrel down; its centre at -2.5 puts its bottom
        // on the ledge top at -3.
        sc.rb.gravityScale = 0;
        sc.speed = 2;
        sc.groundLayers = 1 << Ground;
        // Half a unit ahead of the squirrel's centre at x -7 and level with it; parenting keeps
        // this world place, giving a local offset of (0.5, 0).
        sc.groundCheck = Make("GroundCheck", -6.5f, -2.5f).transform;
        sc.groundCheck.parent = squirrel.transform;
        sc.isFacingRight = true;

        TextMeshProUGUI timer = Text("Timer", "", 1);
        timer.gameObject.AddComponent<TimeController>();
        GameObject pause = Make("Pause", 0, 0);
        pause.AddComponent<SpriteRenderer>();
        PauseController paused = pause.AddComponent<PauseController>();
        paused.sprite = new Sprite { name = "pause" };
        // Alpha 0 hides it, since Game.Screen lists only texts with alpha above 0.
        paused.text = Text("Paused", "Paused", 0).gameObject;
        GameObject[] entries = Entries("Resume", "Restart", "Back", "Quit");
        foreach (GameObject entry in entries)
        {
            // Transparent and not interactable, so the pause entries stay out of Game.Screen while
            // their alpha is 0.
            entry.GetComponent<TextMeshProUGUI>().color = new Color(1, 1, 1, 0);
            entry.AddComponent<Button>().interactable = false;
        }
        Make("PauseCursor", 0, 0).AddComponent<PauseCursorController>().buttons = entries;
        Make("MenuManager", 0, 0).AddComponent<MenuManager>();

        // Height 2 centred at -4 puts its bottom on FarGround's top at -5.
        GameObject goal = Make("Goal", 50, -4);
        Box(goal, 1, 2, true);
        GoalController gc = goal.AddComponent<GoalController>();
        gc.nuts = ui;
        gc.timer = timer;
        gc.fade = Make("Fade", 0, 0).AddComponent<SpriteRenderer>();
        gc.fade.color = new Color(0, 0, 0, 0);
    }

    static GameObject Make(string name, float x, float y, string tag = "Untagged")
    {
        // The GameObject constructor adds the object to Engine.objects, so everything made here
        // joins the scene being built.
        var g = new GameObject(name) { tag = tag };
        g.transform.position = new Vector3(x, y);
        return g;
    }

    static TextMeshProUGUI Text(string name, string text, float alpha)
    {
        TextMeshProUGUI t = Make(name, 0, 0).AddComponent<TextMeshProUGUI>();
        t.text = text;
        t.color = new Color(1, 1, 1, alpha);
        return t;
    }

    // Menu entries one below another, each a text of its own name.
    static GameObject[] Entries(params string[] names)
    {
        var entries = new GameObject[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            // Entry i sits at x 0, y -i, one whole unit below the one before; Game.Screen's exact
            // match on y relies on these steps.
            entries[i] = Make(names[i], 0, -i);
            entries[i].AddComponent<TextMeshProUGUI>().text = names[i];
        }
        return entries;
    }

    static BoxCollider2D Box(GameObject g, float width, float height, bool trigger)
    {
        // A trigger box only raises enter and exit messages; a solid one is what Move lands bodies
        // on.
        BoxCollider2D box = g.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    static AudioSource Source(GameObject g, string clip)
    {
        AudioSource source = g.AddComponent<AudioSource>();
        // The clip's name is what AudioSource prints as "play <name>", which the tests count.
        source.clip = new AudioClip { name = clip };
        return source;
    }
}
