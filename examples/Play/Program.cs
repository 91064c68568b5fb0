// The example host: it plays Unity's part through the engine stand-in. It builds the menu and level
// scenes, steps frames, moves the ball as the physics engine would, and hands over input, contacts
// and animation events. Every class of the game comes from src/ and stubs/.
using System;
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

// One frame lasts 0.02 s, and the same step drives both the ball's motion in Frame and every
// Host.Step, so game time and physics advance together.
const float dt = 1f / 50;
GameObject ball = null, floor = null;
// Records whether the previous Frame ended with the ball on the floor; it chooses between
// OnCollisionEnter2D and OnCollisionStay2D and tells when to send OnCollisionExit2D.
bool onFloor = false;
// These arrays are filled by Menu, and the number after "level" or "ball" indexes them, so an
// index outside 0 to 2 or 0 to 7 throws.
levelControl[] levels = null;
nvControl[] tiles = null;
// Holds the named objects that Touch can hand to the ball, keyed by the command's word; it is
// emptied before each Level build because Host.Clear destroys their objects.
var things = new System.Collections.Generic.Dictionary<string, GameObject>();

GameObject Go(string name, float x = 0, float y = 0, string tag = "Untagged") =>
    new GameObject(name) { tag = tag, transform = { position = new Vector3(x, y) } };
T Add<T>(GameObject g) where T : Component, new() => g.AddComponent<T>();
Sprite[] Sprites(int n) => Enumerable.Range(0, n).Select(i => new Sprite { name = "sprite" + i }).ToArray();
// Each scene gets its own AudioControl, because Host.Clear empties everything; OpenSound finds a
// clip only by these ten names.
void Audio() {
    var a = Add<AudioControl>(Go("audio"));
    a.source = Add<AudioSource>(a.gameObject);
    a.clips = "jump hitpl diepl win checkpoint diedie star eexplo e1die bt".Split(' ').Select(n => new AudioClip { name = n }).ToArray();
}

void Menu() => Host.Load(() => {
    Audio();
    (Add<MenuDemoControl>(Go("menu")).cms = Go("cms")).SetActive(false);
    levels = Enumerable.Range(0, 3).Select(i => {
        var l = Add<levelControl>(Go("level" + i));
        (l.index, l._bt, l._spr, l.lv) = (i, Add<Image>(l.gameObject), Sprites(3), Add<Text>(l.gameObject));
        l.star = Enumerable.Range(0, 3).Select(s => Add<Image>(Go("star"))).ToArray();
        return l;
    }).ToArray();
    Add<IapControl>(Go("iap"));
    // Builds eight character tiles, shared by the shop and by tiles for MenuLine; the price is
    // 0.99 + i, so tile 3 costs 3.99.
    tiles = Add<SelectNvControl>(Go("shop")).nv = Enumerable.Range(0, 8).Select(i => {
        var n = Add<nvControl>(Go("ball" + i));
        (n.index, n._ani, n._textTus, n._bt, n._spr, n.prices) = (i, Add<Animator>(n.gameObject), Add<Text>(n.gameObject), Add<Image>(n.gameObject), Sprites(2), 0.99f + i);
        return n;
    }).ToArray();
});

void Level() => Host.Load(() => {
    Audio();
    var m = Add<GameManagerDemo>(Go("manager"));
    (m.scoreText, m.winPanel, m.losePanel, m.bi) = (Add<Text>(Go("score")), Go("win"), Go("lose"), new biControl[0]);
    m.winPanel.SetActive(false);
    m.losePanel.SetActive(false);
    Add<HpControl>(Go("hearts"));
    ball = Go("ball");
    // Layer 8 is the one that LazerControl's raycast mask 256 (1 << 8) tests.
    ball.layer = 8;
    Add<BoxCollider2D>(ball).size = new Vector2(0.5f, 0.5f);
    Add<Rigidbody2D>(ball).mass = 6;
    var p = Add<PlayerControl>(ball);
    (p._skeani, p.animator, p.clampX, p.ScaleRotation, p.velocity, p.hightJump) = (Add<SkeletonAnimator>(ball), Add<Animator>(ball), 3, -50, 0.2f, 4.5f);
    p.animatorController = Enumerable.Range(0, 8).Select(i => new RuntimeAnimatorController { name = "ball" + i }).ToArray();
    p.skeletonData = Enumerable.Range(0, 8).Select(i => new SkeletonDataAsset { name = "ball" + i }).ToArray();
    (p.tim, p.effStar, p.EffDie) = (Host.Prefab("heart"), Host.Prefab("effStar"), Host.Prefab("effDie"));
    Add<BallDieEff>(p.EffDie);
    // Any copy of EffDie sends EndAni to its own scripts on its first Start, so the effect ends
    // one step after it is made.
    Add<AnimationEnd>(p.EffDie).end = "EndAni";
    var body = Go("body");
    // The body must be the ball's first child, because Frame reaches it through GetChild(0).
    body.transform.parent = ball.transform;
    Add<BodiControl>(body)._pl = p;
    var cam = Go("camera", 0, 0, "MainCamera");
    Add<Camera>(cam).orthographicSize = 3.6f;
    var dz = Add<DeadzoneCamera>(cam);
    (dz.target, dz.zone) = (ball.transform, new Vector2(1, 1));
    // The floor has no collider: Frame lands the ball at y = 0 and hands the floor's contacts over
    // itself.
    floor = Go("floor", 0, -0.5f, "ground");
    things["star"] = Go("star", 3, 0, "star");
    things["checkpoint"] = Go("checkpoint", 8, 0, "checkpoin");
    Add<Animator>(things["checkpoint"]);
    var e = Add<enemyControl>(things["enemy"] = Go("enemy", 12, 0, "enemy"));
    (e.rb2d, e.speed, e.direction, e.ListPos, e.EfDes) = (Add<Rigidbody2D>(e.gameObject), 200, 1, new[] { 10f, 14f }, Host.Prefab("effDes"));
    things["die"] = Go("die", 16, -3, "die");
    things["finish"] = Go("finish", 20, 0, "Finish");
    foreach (var t in things.Values) Add<BoxCollider2D>(t);
});

// The physics engine's part: the ball moves by its velocity, falls, and lands on the floor at y = 0.
void Frame() {
    var rb = ball.GetComponent<Rigidbody2D>();
    if (ball.activeSelf && !rb.isKinematic) {
        // Gravity takes 9.8 × 0.02 = 0.196 off the vertical speed each frame before the position
        // moves; from rest, the ball drops about 0.0039 in the first frame.
        rb.velocity += new Vector2(0, -9.8f * dt);
        ball.transform.position += (Vector3)(rb.velocity * dt);
        bool landed = ball.transform.position.y <= 0;
        if (landed) {
            // Landing snaps y to 0 and zeroes only the vertical speed, so horizontal motion
            // carries on along the floor.
            ball.transform.position = new Vector3(ball.transform.position.x, 0);
            rb.velocity = new Vector2(rb.velocity.x, 0);
            ball.SendMessage(onFloor ? "OnCollisionStay2D" : "OnCollisionEnter2D", Contact(floor, 0, -0.25f));
        } else if (onFloor) ball.SendMessage("OnCollisionExit2D", Contact(floor, 0, -0.25f));
        onFloor = landed;
    }
    // The scripts' step comes after the contact messages, so their Update sees this frame's
    // landing.
    Host.Step(dt);
    // The death animation's end is handed over as its event, through the ball's body.
    if (ball.activeSelf && ball.GetComponent<Animator>().state == "BallDie") ball.transform.GetChild(0).gameObject.SendMessage("CallEndDie");
}
// The normal points back toward the ball: x is -sign(dx), and y is 1 when the contact lies below.
// For example, Contact(e, 0.25, 0) gives the point ball + (0.25, 0) and the normal (-1, 0).
Collision2D Contact(GameObject other, float dx, float dy) => new Collision2D {
    gameObject = other,
    contacts = new[] { new ContactPoint2D { point = (Vector2)ball.transform.position + new Vector2(dx, dy), normal = new Vector2(-Math.Sign(dx), dy < 0 ? 1 : 0) } }
};
// Hands the ball the contact that the physics engine would give for one of the scene's objects.
void Touch(string what) {
    var pos = ball.transform.position;
    // "enemy-top" places the enemy 0.5 below the ball and touches from above; any other word
    // starting with "enemy" places it 0.5 to the right and touches from the side.
    if (what.StartsWith("enemy")) {
        var e = things["enemy"];
        // A destroyed enemy compares equal to null, so touching it afterwards returns at once,
        // without a frame.
        if (e == null) return;
        bool top = what == "enemy-top";
        e.transform.position = pos + (top ? new Vector3(0, -0.5f) : new Vector3(0.5f, 0));
        ball.SendMessage("OnCollisionEnter2D", top ? Contact(e, 0, -0.25f) : Contact(e, 0.25f, 0));
    } else if (things.TryGetValue(what, out var t) && t != null) ball.SendMessage("OnTriggerEnter2D", t.GetComponent<Collider2D>());
    Frame();
}

void MenuLine() => Console.WriteLine("menu: " + string.Join(" | ", tiles.Select(t => t._textTus.text)));

// Scene 1 is the menu; the loop's loadedLevel == 1 checks choose between menu and level commands.
Application.LoadLevel(1);
Menu();
Host.Step(dt);
MenuLine();
string line;
while ((line = Console.ReadLine()) != null) {
    var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (w.Length == 0) continue;
    // A missing number means 1, and an unreadable one leaves n at 0; for example, "right 25" runs
    // 25 frames and "right x" runs none.
    int.TryParse(w.Length > 1 ? w[1] : "1", out int n);
    if (Application.loadedLevel == 1) {
        if (w[0] == "level") levels[n].ClickMe();
        if (w[0] == "ball") tiles[n].ClickMe();
        Host.Step(dt);
        // When a click changed loadedLevel, the menu is cleared without messages and the level is
        // built and given its first step.
        if (Application.loadedLevel != 1) {
            Host.Clear();
            things.Clear();
            Level();
            Host.Step(dt);
        } else MenuLine();
    } else if (w[0] == "menu") {
        Application.LoadLevel(1);
        Host.Clear();
        Menu();
        Host.Step(dt);
        MenuLine();
        // Skips the level's status line, since the menu is showing again.
        continue;
    } else if (w[0] == "touch") Touch(w[1]);
    else {
        Host.Hold(KeyCode.LeftArrow, w[0] == "left");
        Host.Hold(KeyCode.RightArrow, w[0] == "right");
        Host.Hold(KeyCode.UpArrow, w[0] == "jump");
        for (int i = 0; i < n; i++) Frame();
        Host.Hold(KeyCode.LeftArrow, false);
        Host.Hold(KeyCode.RightArrow, false);
        Host.Hold(KeyCode.UpArrow, false);
    }
    if (Application.loadedLevel == 1) continue;
    var p = PlayerControl.Instance;
    var m = GameManagerDemo.Instance;
    // The printed level number is loadedLevel - 2, the same index GameManagerDemo uses for its
    // unlock and star keys.
    Console.WriteLine($"level {Application.loadedLevel - 2}: ball {ball.transform.position} v {ball.GetComponent<Rigidbody2D>().velocity} hp {p.hp} camera {Camera.main.transform.position} score {m.score} panel {(m.winPanel.activeSelf ? "win" : m.losePanel.activeSelf ? "lose" : "none")} sound {AudioControl.Instance.source.lastPlayed?.name} unlock {PlayerPrefs.GetInt("unlock")}");
}

/// <summary>The host's stand-in for an effect's animation: it ends at once, with its event.</summary>
class AnimationEnd : MonoBehaviour {
    public string end;
    /// <summary>
    /// Runs in the first step after the object is woken, and the message reaches every script on
    /// the same object.
    /// </summary>
    void Start() => gameObject.SendMessage(end);
}
