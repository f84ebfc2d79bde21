// Tests of the game's scripts, each run through the Unity stand-in as a scene holds it, and of the
// example's scenes.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// The constructor sends console output here, so tests can check what scripts and the stub
    /// print.
    /// </summary>
    readonly StringWriter console = new StringWriter();

    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts from an empty World and
    /// freshly registered scenes. Parallel runs are off because World, Input and Console are
    /// static.
    /// </summary>
    public GameTests()
    {
        World.Clear();
        Console.SetOut(console);
        Play.Register();
    }

    /// <summary>
    /// The body is named after its tag, so GameObject.Find and the tests below use the tag as its
    /// name.
    /// </summary>
    static GameObject Body(float x, float y, string tag = "Missile", params Type[] scripts)
    {
        var body = Play.Body(tag, tag, x, y);
        foreach (var script in scripts) body.AddComponent(script);
        return body;
    }

    /// <summary>
    /// The same keys stay held for all count frames; keys held earlier are dropped first.
    /// </summary>
    static void Frames(int count, params KeyCode[] keys)
    {
        Input.held.Clear();
        Input.held.UnionWith(keys);
        for (int i = 0; i < count; i++) World.Step();
    }

    static Rigidbody2D Rb(GameObject o) => o.GetComponent<Rigidbody2D>();

    /// <summary>
    /// Only x and y are compared, to three decimal places: z is copied from the actual value.
    /// </summary>
    static void Near(float x, float y, Vector3 actual) => Assert.Equal(0, (new Vector3(x, y, actual.z) - actual).magnitude, 3);

    [Fact]
    public void JetMMTurnsWithTheAxisAndFliesAtSix()
    {
        var jet = Rb(Body(0, 0, "Jet", typeof(JetMM)));
        Frames(2, KeyCode.D);
        Assert.True(jet.angularVelocity < 0 && jet.rotation < 0);
        Assert.Equal(6, ((Vector3)jet.velocity).magnitude, 3);
        // 0.24 is 6 units a second over two physics steps of 0.02, so the jet flies almost
        // straight along y.
        Assert.Equal(0.24f, jet.position.y, 2);
        Frames(2, KeyCode.A);
        Assert.True(jet.angularVelocity > 0);
    }

    [Fact]
    public void MovementTurnsThroughTorque()
    {
        var jet = Rb(Body(0, 0, "Jet", typeof(Movement)));
        Frames(3, KeyCode.D);
        // The stub's AddTorque adds torque straight to angularVelocity, so these values are sums
        // of the script's torques.
        Assert.Equal(-8, jet.angularVelocity, 3);
        Assert.Equal(30, ((Vector3)jet.velocity).magnitude, 3);
        Frames(3, KeyCode.A);
        Assert.Equal(-4, jet.angularVelocity, 3);
    }

    [Fact]
    public void PlayerMovementoMovesNoFasterDiagonally()
    {
        var player = Rb(Body(0, 0, "Jet", typeof(PlayerMovemento)));
        Frames(2);
        Near(0, 0, player.position);
        Frames(2, KeyCode.W, KeyCode.D);
        // (0.0707, 0.0707) lies 0.1 from the start, a distance of 0.1 in all rather than 0.1 on
        // each axis.
        Near(0.0707f, 0.0707f, player.position);
    }

    [Fact]
    public void MouseMovementHeadsForTheMouse()
    {
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        var jet = new GameObject("Jet").AddComponent<MouseMovement>();
        // With the camera at the origin, pixel (580, 300) maps to world (3, 0): (580 - 400) / 60 =
        // 3 and (300 - 300) / 60 = 0.
        Input.mousePosition = new Vector3(580, 300);
        Frames(1);
        Near(0.1f, 0, jet.transform.position);
    }

    [Fact]
    public void CamerasFollowThePlayer()
    {
        var player = new GameObject("Jet");
        player.transform.position = new Vector3(4, 3);
        var follow = new GameObject("follow").AddComponent<CameraFollow>();
        Play.Set(follow, "player", player);
        follow.offset = new Vector3(0, 0, -10);
        var track = new GameObject("track").AddComponent<cameratrack>();
        track.transform.position = new Vector3(0, 1, -10);
        Play.Set(track, "player", player);
        track.interpSpeed = 0.5f;
        var fixedOffset = new GameObject("new").AddComponent<cameratracknew>();
        Play.Set(fixedOffset, "player", player);
        Frames(1);
        Near(4, 3, follow.transform.position);
        Near(2, 1, track.transform.position);
        Near(4, 8, fixedOffset.transform.position);
        // All three cameras keep z at -10, whatever their x and y do.
        Assert.All(new Component[] { follow, track, fixedOffset }, c => Assert.Equal(-10, c.transform.position.z));
    }

    [Fact]
    public void MissileMOveTurnsTowardItsTargetWhileFlying()
    {
        var missile = Body(0, 0, "Missile", typeof(MissileMOve));
        Play.Set(missile.GetComponent<MissileMOve>(), "target", new GameObject("Jet") { transform = { position = new Vector3(-5, 5) } });
        Frames(1);
        Assert.True(Rb(missile).rotation > 0);
        Assert.True(Rb(missile).position.y > 0);
    }

    [Fact]
    public void MissileMMMovesStraightAtThePlane()
    {
        var missile = new GameObject("Missile").AddComponent<MissileMM>();
        Play.Set(missile, "rb", Body(0, 0));
        Play.Set(missile, "planerb", Body(10, 0, "Jet"));
        Frames(1);
        // 0.22 in one frame is a speed of 11 over a 0.02 step, straight along x toward the plane
        // at (10, 0).
        Near(0.22f, 0, missile.rb.position);
    }

    [Fact]
    public void MISSILEFacesThePlaneAndClosesIn()
    {
        var missile = Body(0, 0, "Missile", typeof(MISSILE));
        Play.Set(missile.GetComponent<MISSILE>(), "rb", missile);
        Play.Set(missile.GetComponent<MISSILE>(), "planerb", Body(0, 10, "Jet"));
        Frames(2);
        Assert.Equal(-90, Rb(missile).rotation, 3);
        Near(0, 0.1f, missile.transform.position);
    }

    [Fact]
    public void MissileControllerFallsAndGoesBelowSix()
    {
        var rocket = new GameObject("Rocket").AddComponent<MissileController>();
        Frames(1);
        Near(0, -0.1f, rocket.transform.position);
        // At 0.1 a frame, the rocket is at -5.9 after 59 frames and below -6 after 61, so it is
        // present now and gone after three more.
        Frames(58);
        Assert.Contains(rocket.gameObject, World.objects);
        Frames(3);
        Assert.Empty(World.objects);
    }

    [Fact]
    public void MissilecreateMakesOneCopyUnderTheTemplatesParent()
    {
        var parent = new GameObject("Missiles");
        var template = Body(-8, -8);
        template.transform.parent = parent.transform;
        Play.Set(parent.AddComponent<Missilecreate>(), "OGmissile", template);
        Frames(1);
        // The parent must come from the script, since the stub's Instantiate leaves a clone's
        // Transform parent null.
        var copy = Assert.Single(World.objects, o => o.name == "Missile(Clone)").transform;
        Assert.Same(parent.transform, copy.parent);
        Assert.True(copy.position.x is >= 0 and <= 9 && copy.position.x % 1 == 0);
        Assert.True(copy.position.y is >= 0 and <= 9 && copy.position.y % 1 == 0);
    }

    [Fact]
    public void UsingInstantiateLaunchesARocketAboutEverySecond()
    {
        var rocket = Body(0, 0);
        World.objects.Remove(rocket);
        var launcher = new GameObject("Launcher") { transform = { position = new Vector3(5, 6) } };
        var launch = launcher.AddComponent<UsingInstantiate>();
        Play.Set(launch, "rocketPrefab", rocket);
        Play.Set(launch, "spawn", launcher);
        // 45 frames are 0.9 seconds, before any launch, so only the launcher is in the scene. 110
        // frames are 2.2 seconds, by which time two rockets have been made at the launcher.
        Frames(45);
        Assert.Single(World.objects);
        Frames(65);
        var rockets = World.objects.Where(o => o.name == "Missile(Clone)").ToList();
        Assert.Equal(2, rockets.Count);
        Assert.All(rockets, r => Near(5, 6, r.transform.position));
    }

    [Fact]
    public void HitRulesRemoveWhatTheirTagsSay()
    {
        var counter = new GameObject("PointCounter").AddComponent<PointCounter>();
        counter.scorePoints = counter.gameObject.AddComponent<Text>();
        // The partner sits 0.5 above, inside the touching distance of 1, and pairs lie 10 apart,
        // so only partners touch.
        GameObject[] Pair(float x, string tag, Type script, string otherTag) =>
            new[] { Body(x, 0, tag, script), Body(x, 0.5f, otherTag) };
        var gone = Pair(0, "Jet", typeof(CollisionHandlers), "Missile")
            .Concat(Pair(10, "Missile", typeof(CollisionHandlers), "Jet"))
            .Append(Pair(20, "Jet", typeof(PlaneController), "Missile")[0])
            .Append(Pair(30, "Toy", typeof(DestroyCollider), "Toy")[1])
            .Concat(Pair(40, "Missile", typeof(PointCounter), "Missile")).ToList();
        gone[^1].AddComponent<PointCounter>();
        var kept = Pair(50, "Missile", typeof(CollisionHandlers), "Toy")
            .Concat(Pair(60, "Jet", typeof(PlaneController), "Toy"))
            .Concat(Pair(70, "Toy", typeof(DestroyCollider), "Missile"))
            .Concat(Pair(80, "Missile", typeof(PointCounter), "Toy")).ToList();
        Frames(1);
        Assert.Equal(1, counter.points);
        Assert.Empty(gone.Intersect(World.objects));
        // The three extra objects are the PointCounter object, the Missile beside the
        // PlaneController jet and the Toy holding the DestroyCollider, all left out of gone.
        Assert.Equal(kept.Count + 3, World.objects.Count);
    }

    [Fact]
    public void JetExplosianWithoutExplosionWarnsAndStillEndsTheGame()
    {
        Body(0, 0, "Jet", typeof(JetExplosian));
        Body(0, 0.5f);
        Frames(1);
        Assert.Contains("Explosion prefab not assigned", console.ToString());
        // The one survivor is the GAMEOVER menu, the only object given an audiplayer, so GAMEOVER
        // was loaded even without an explosion.
        Assert.NotNull(World.objects.Single().GetComponent<audiplayer>());
    }

    [Fact]
    public void MenuButtonsMoveBetweenScenesWithTheirMusic()
    {
        World.Load("SampleScene");
        Play.Run("LoadScene");
        Assert.NotNull(GameObject.Find("Jet"));
        Frames(1);
        World.Load("GAMEOVER");
        Play.Run("main");
        Frames(1);
        Assert.NotNull(GameObject.Find("Menu").GetComponent<wawawa>());
        // Splitting on the phrase gives one more piece than there are matches: the theme played
        // twice, once on each load of SampleScene.
        Assert.Equal(2, console.ToString().Split("Menu plays menu theme").Length - 1);
        Assert.Contains("Music plays game theme", console.ToString());
    }

    [Fact]
    public void AMissileOnTheJetExplodesItAndLoadsGameOver()
    {
        World.Load("GAME");
        // 0.6 above the jet at the origin is inside the touching distance of 1.
        GameObject.Find("Missile").transform.position = new Vector3(0, 0.6f);
        Frames(1);
        Assert.Contains("Explosion(Clone) plays explosion", console.ToString());
        // Only the GAMEOVER menu remains, so the hit ended the game.
        Assert.Equal("Menu", World.objects.Single().name);
        Assert.NotNull(GameObject.Find("Menu").GetComponent<audiplayer>());
    }

    [Fact]
    public void TwoMissilesCollidingShowTheScore()
    {
        World.Load("GAME");
        // The jet is moved far away so that no missile touches it.
        GameObject.Find("Jet").transform.position = new Vector3(-50, 50);
        Frames(1);
        var copy = GameObject.Find("Missile(Clone)");
        // The copy made on the first frame is put 0.5 above the original, so the two touch on the
        // next step.
        copy.transform.position = GameObject.Find("Missile").transform.position + new Vector3(0, 0.5f);
        Frames(1);
        Assert.Equal(1, GameObject.Find("PointCounter").GetComponent<PointCounter>().points);
        Assert.Equal("Points: 1", GameObject.Find("PointCounter").GetComponent<Text>().text);
        // The original missile is destroyed by the hit.
        Assert.Null(GameObject.Find("Missile"));
    }
}
