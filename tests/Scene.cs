/*
 * Base class for the tests. The constructor, which xUnit runs for each test, clears the Host
 * scene, PlayerPrefs and the Mark registry so no state carries over between tests. The static
 * helpers build objects, colliders, collisions and the wired-up service and player scenes, and Run
 * advances time in fixed steps. Test parallelization is turned off because every test shares this
 * static state.
 */
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene; the helpers build the least scene a job needs.</summary>
public class Scene
{
    /// <summary>
    /// Mark.made is static, so it must be cleared here or Made counts would include copies from
    /// earlier tests.
    /// </summary>
    public Scene() { Host.Clear(); PlayerPrefs.DeleteAll(); Mark.made.Clear(); }

    /// <summary>A prefab that marks each copy made of it.</summary>
    public static GameObject Prefab(string name)
    {
        var g = Host.Prefab(name);
        g.AddComponent<Mark>();
        return g;
    }
    /// <summary>
    /// Counts Unity's "(Clone)"-named copies, so the prefab itself is never counted.
    /// </summary>
    public static int Made(string name) => Mark.made.Count(g => g.name == name + "(Clone)");

    public static GameObject Go(string name, float x = 0, float y = 0, string tag = "Untagged", int layer = 0)
    {
        var g = new GameObject(name) { tag = tag, layer = layer };
        g.transform.position = new Vector3(x, y);
        return g;
    }
    public static T Add<T>(string name, float x = 0, float y = 0, string tag = "Untagged", int layer = 0) where T : Component, new() =>
        Go(name, x, y, tag, layer).AddComponent<T>();
    public static BoxCollider2D Box(GameObject g, float w = 1, float h = 1)
    {
        var b = g.AddComponent<BoxCollider2D>();
        b.size = new Vector2(w, h);
        return b;
    }
    public static void Run(float seconds, float dt = 0.02f)
    {
        // Rounding rather than truncating keeps 0.6/0.02 at 30 steps despite float error. 0.52
        // gives 26 steps, one more than 0.5.
        for (int i = (int)System.Math.Round(seconds / dt); i > 0; i--) Host.Step(dt);
    }
    /// <summary>
    /// A single contact point whose normal points up unless one is given.
    /// </summary>
    public static Collision2D Hit(GameObject other, float px, float py, float nx = 0, float ny = 1) =>
        new Collision2D { gameObject = other, contacts = new[] { new ContactPoint2D { point = new Vector2(px, py), normal = new Vector2(nx, ny) } } };

    /// <summary>
    /// Null when nothing has played, which U1 expects after a click on a locked tile.
    /// </summary>
    public static string Sound => AudioControl.Instance.source.lastPlayed?.name;

    /// <summary>AudioControl, GameManagerDemo and the main camera: what every level script reaches.</summary>
    public static void Services()
    {
        var a = Go("audio").AddComponent<AudioControl>();
        a.source = a.gameObject.AddComponent<AudioSource>();
        // One clip per name, in this order, named so that Sound can report which one played.
        a.clips = "jump hitpl diepl win checkpoint diedie star eexplo e1die bt".Split(' ').Select(n => new AudioClip { name = n }).ToArray();
        var m = Go("manager").AddComponent<GameManagerDemo>();
        m.scoreText = Go("score").AddComponent<Text>();
        m.winPanel = Go("win");
        m.losePanel = Go("lose");
        m.winPanel.SetActive(false);
        m.losePanel.SetActive(false);
        m.bi = new biControl[0];
        Go("hearts").AddComponent<HpControl>();
    }

    /// <summary>The ball at (x, y) with the camera following it, built as the level scene wires it.</summary>
    public static PlayerControl Player(float x = 0, float y = 0)
    {
        Services();
        var g = Go("ball", x, y, layer: 8);
        g.tag = "Player";
        Go("body").transform.parent = g.transform;
        // The body child gets its BodiControl and is linked back to the player a few lines below.
        g.transform.GetChild(0).gameObject.AddComponent<BodiControl>();
        Box(g, 0.5f, 0.5f);
        g.AddComponent<Rigidbody2D>();
        var p = g.AddComponent<PlayerControl>();
        g.transform.GetChild(0).GetComponent<BodiControl>()._pl = p;
        p._skeani = g.AddComponent<SkeletonAnimator>();
        p.animator = g.AddComponent<Animator>();
        // Eight animator controllers and eight skeleton assets, one per skin slot.
        p.animatorController = Enumerable.Range(0, 8).Select(i => new RuntimeAnimatorController { name = "ctl" + i }).ToArray();
        p.skeletonData = Enumerable.Range(0, 8).Select(i => new SkeletonDataAsset { name = "skin" + i }).ToArray();
        p.clampX = 3; p.ScaleRotation = -50; p.velocity = 0.2f; p.hightJump = 4.5f;
        p.tim = Host.Prefab("heart");
        p.effStar = Prefab("effStar");
        p.EffDie = Prefab("effDie");
        p.EffDie.AddComponent<BallDieEff>();
        // The main camera starts on the ball, and a 1 by 1 deadzone follows it.
        var cam = Go("camera", x, y, "MainCamera");
        cam.AddComponent<Camera>().orthographicSize = 7.2f;
        var dz = cam.AddComponent<DeadzoneCamera>();
        dz.target = g.transform;
        dz.zone = new Vector2(1, 1);
        return p;
    }

    public static PlayerControl Level(float x = 0, float y = 0)
    {
        PlayerControl p = null;
        // Builds the player inside Host.Load so it is created as part of a level load.
        Host.Load(() => p = Player(x, y));
        return p;
    }
}

public class Mark : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by all tests and reset in the Scene constructor. Awake adds each
    /// marked copy as it is created, so the list is in creation order, which M6 relies on.
    /// </summary>
    public static readonly System.Collections.Generic.List<GameObject> made = new();
    void Awake() => made.Add(gameObject);
}
