// The example: does the Unity editor's part for the game. It builds the three scenes that the scripts
// load, registers them with the stand-in's SceneManager, starts in SampleScene and plays frames from
// standard input, printing the scene after each line.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Stands in for the editor: Register stores one build action per scene name in SceneManager.build,
/// Main loads SampleScene, then each line of standard input goes to Run and Print lists the scene.
/// The GAME builder makes the objects, attaches the scripts chosen by name and wires their fields
/// through Set. Set looks each field up by reflection and turns a GameObject into its component of
/// the field's type. The frame count is the one state kept between lines: Run adds to it and Print
/// shows it.
/// </summary>
public static class Play
{
    static int frame;

    public static void Main(string[] args)
    {
        Register(args);
        World.Load("SampleScene");
        Print();
        // Print is the loop's step, so the scene is listed after every line until standard input
        // ends.
        for (string line; (line = Console.ReadLine()) != null; Print()) Run(line);
    }

    /// <summary>The arguments name the mover, the camera and the chaser, in that order.</summary>
    public static void Register(params string[] args)
    {
        string mover = Pick(args, 0, "JetMM", "Movement", "PlayerMovemento", "MouseMovement");
        string camera = Pick(args, 1, "CameraFollow", "cameratrack", "cameratracknew");
        string chaser = Pick(args, 2, "MissileMOve", "MissileMM", "MISSILE");
        // The builders capture the chosen names, and World.Load runs the matching one on every
        // load, so each visit to a scene gets new objects.
        SceneManager.build["SampleScene"] = () =>
        {
            var menu = Menu();
            menu.GetComponent<AudioSource>().clip = new AudioClip { name = "menu theme" };
            Set(menu.AddComponent<wawawa>(), "audi", menu);
        };
        SceneManager.build["GAMEOVER"] = () => Sound(Menu(), "game over");
        SceneManager.build["GAME"] = () => Game(mover, camera, chaser);
    }

    /// <summary>
    /// Index i is taken only if it exists and is among the listed alternatives; anything else ends
    /// in the fallback. Example: Register("MissileMM") offers MissileMM as the mover, which is not
    /// in the mover list, so JetMM is used.
    /// </summary>
    static string Pick(string[] args, int i, string fallback, params string[] others) =>
        args.Length > i && others.Contains(args[i]) ? args[i] : fallback;

    static GameObject Menu()
    {
        var menu = new GameObject("Menu");
        menu.AddComponent<Menu_Buttonss>();
        menu.AddComponent<AudioSource>();
        return menu;
    }

    static void Sound(GameObject owner, string clip)
    {
        var player = owner.AddComponent<audiplayer>();
        Set(player, "audi", owner);
        Set(player, "clip", new AudioClip { name = clip });
    }

    static void Game(string mover, string camera, string chaser)
    {
        var jet = Body("Jet", "Jet", 0, 0);
        Add(jet, mover);
        var explosion = new GameObject("Explosion");
        // Taken out of the scene list at once, so it gets no frame messages, no physics and no
        // line in Print; it lives on only through the field set on the jet.
        World.objects.Remove(explosion);
        explosion.AddComponent<AudioSource>();
        Sound(explosion, "explosion");
        Set(jet.AddComponent<JetExplosian>(), "explosion", explosion);
        jet.AddComponent<PlaneController>();

        var view = new GameObject("Main Camera") { tag = "MainCamera" };
        view.transform.position = new Vector3(0, 0, -10);
        view.AddComponent<Camera>();
        var follow = Add(view, camera);
        // Set passes over fields that a script lacks, so these three calls serve whichever camera
        // script was chosen.
        Set(follow, "player", jet);
        Set(follow, "offset", new Vector3(0, 0, -10));
        Set(follow, "interpSpeed", 0.1f);

        var counter = new GameObject("PointCounter");
        var score = counter.AddComponent<Text>();
        Set(counter.AddComponent<PointCounter>(), "scorePoints", score);

        var missiles = new GameObject("Missiles");
        var missile = Body("Missile", "Missile", -8, -8);
        missile.transform.parent = missiles.transform;
        var chase = Add(missile, chaser);
        Set(chase, "target", jet);
        // Each chaser takes whichever of these fields it declares, filled with the object's
        // component of that field's type.
        Set(chase, "planerb", jet);
        Set(chase, "rb", missile);
        // The score Text lies outside the missile, so copies made by the stub's Instantiate keep
        // pointing at this same Text.
        Set(missile.AddComponent<CollisionHandler>(), "scorePoints", score);
        var create = missiles.AddComponent<Missilecreate>();
        Set(create, "OGmissile", missile);
        Set(create, "MissileParent", missiles);

        var rocket = Body("Rocket", "Missile", 0, 0);
        World.objects.Remove(rocket);
        rocket.AddComponent<MissileController>();
        rocket.AddComponent<CollisionHandlers>();
        var launcher = new GameObject("Launcher");
        launcher.transform.position = new Vector3(5, 6);
        var launch = launcher.AddComponent<UsingInstantiate>();
        Set(launch, "rocketPrefab", rocket);
        Set(launch, "spawn", launcher);

        var music = new GameObject("Music");
        music.AddComponent<AudioSource>().clip = new AudioClip { name = "game theme" };
        Set(music.AddComponent<wawawaa>(), "audi", music);
    }

    public static GameObject Body(string name, string tag, float x, float y)
    {
        var body = new GameObject(name) { tag = tag };
        body.transform.position = new Vector3(x, y);
        body.AddComponent<Rigidbody2D>();
        return body;
    }

    /// <summary>
    /// The name is looked up in the assembly that holds JetMM, and Pick keeps it to the listed
    /// names.
    /// </summary>
    static Component Add(GameObject owner, string script) => owner.AddComponent(typeof(JetMM).Assembly.GetType(script));

    /// <summary>Sets a field as the Inspector does: an object gives its component where the field wants
    /// one, and a field that the script lacks is passed over.</summary>
    public static void Set(object script, string field, object value)
    {
        var f = script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (f == null) return;
        // Example: a Rigidbody2D field given the jet receives the jet's Rigidbody2D; if the object
        // has no component of that type, the field is set to null.
        if (value is GameObject owner && f.FieldType != typeof(GameObject)) value = owner.GetComponent(f.FieldType);
        f.SetValue(script, value);
    }

    /// <summary>One line of play: frames to run, keys held, the mouse, buttons clicked.</summary>
    public static void Run(string line)
    {
        // One frame unless a number appears, and the last number wins, so "3 d w" runs three
        // frames with D and W held.
        int frames = 1;
        Input.held.Clear();
        // The menu is looked up once, before any word, from the scene as it stands at the start of
        // the line.
        var menu = World.objects.Select(o => o.GetComponent<Menu_Buttonss>()).FirstOrDefault(m => m != null);
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            if (int.TryParse(word, out int n)) frames = n;
            else if (word.Length == 1 && "adsw".Contains(word)) Input.held.Add(Enum.Parse<KeyCode>(word.ToUpper()));
            else if (word.StartsWith("mouse=") && word.Substring(6).Split(',') is [var x, var y]
                && float.TryParse(x, out float mouseX) && float.TryParse(y, out float mouseY))
                Input.mousePosition = new Vector3(mouseX, mouseY);
            else if (menu != null && word == "LoadScene") menu.LoadScene();
            else if (menu != null && word == "main") menu.main();
            else Console.WriteLine("not understood here: " + word);
        }
        // A scene change asked for by a button happens at the end of a World.Step, so the
        // remaining frames run in the new scene.
        for (int i = 0; i < frames; i++) World.Step();
        frame += frames;
    }

    static void Print()
    {
        Console.WriteLine("frame " + frame + ":");
        foreach (var o in World.objects)
        {
            var p = o.transform.position;
            var text = o.GetComponent<Text>();
            // Rotation is shown as the z angle in whole degrees, and the string of a Text is added
            // for objects that have one.
            Console.WriteLine($"  {o.name} ({p.x:0.00}, {p.y:0.00}) {o.transform.rotation.angle:0}°" + (text == null ? "" : $" \"{text.text}\""));
        }
    }
}
