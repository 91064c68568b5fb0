/*
 * Tests for the level mechanisms. Each test builds only the parts it needs on an empty scene
 * through the Scene helpers, sets their public fields directly, and advances simulated time with
 * Run or Host.Step. It then checks positions, sizes, angles and flags against values worked out
 * from the configured speeds and distances. The Tiling, Belt and Crusher factories fix the numbers
 * shared by the switch test and the single-part tests, so changing a factory value moves several
 * expected results. The switch test sends trigger messages by name to drive all the linked parts
 * at once.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MechanismTests : Scene
{
    /// <summary>
    /// Starts at 1, ends at 3, speed 2, so M3 expects a full grow or shrink to take one second; the
    /// box collider is 1 by 1.
    /// </summary>
    static TilingObject Tiling(bool isY = false)
    {
        var t = Add<TilingObject>("block");
        (t._render, t._box, t.isY, t.startpos, t.endpos, t.speed) = (t.gameObject.AddComponent<SpriteRenderer>(), Box(t.gameObject), isY, 1, 3, 2);
        return t;
    }
    static xichMeshControl Belt(float speed)
    {
        // Only the belt's starting speed is chosen per test; M1 uses 1 and M4 uses 0.5.
        var m = Add<xichMeshControl>("belt");
        (m.render, m.speed) = (m.gameObject.AddComponent<SpriteRenderer>(), speed);
        return m;
    }
    static dapControl Crusher(bool congtac)
    {
        // Drop target (0, -1), speeds 2 and 1 and delay 0.5. M8's timings fit a descent at 2
        // units/s after the delay and a return at 1 unit/s.
        var d = Add<dapControl>("dap");
        (d.trs, d.congtac, d.EndPos, d.startSpeed, d.endSpeed, d.delay) = (d.transform, congtac, new Vector3(0, -1), 2, 1, 0.5f);
        return d;
    }
    /// <summary>
    /// Unity reports Euler angles in 0..360, so a tilt of -22.5 reads 337.5 and -30 reads 330, as
    /// M7 expects.
    /// </summary>
    static float Z(Component c) => c.transform.eulerAngles.z;

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void M1_SwitchDrivesItsPartsInAndMeshOnlyOnEnter(bool changeToAutoMove)
    {
        ContacControl s = null;
        // The switch is wired to one of each part it drives. changeToAutoMove picks whether the
        // door's isMove or its autoMove flag is the one that toggles.
        Host.Load(() =>
        {
            s = Add<ContacControl>("switch");
            (s._move, s._mesh, s._rotation, s.dap, s._lazer, s._tiling, s.Listtiling, s._roll) =
                (Add<MoveObjControl>("door"), Belt(1), Add<RotationObj>("fan"), Crusher(true), Add<LazerControl>("laser"), Tiling(), new[] { Tiling() }, Add<rotationContacControl>("roll"));
            (s._move.changeToAutoMove, s._rotation.speed) = (changeToAutoMove, 10);
        });
        Host.Step(0.02f);
        // The box that enters the switch carries the tag congtac.
        var box = Box(Go("box", 0, 0, "congtac"));
        s.gameObject.SendMessage("OnTriggerEnter2D", box);
        Assert.Equal((!changeToAutoMove, changeToAutoMove), (s._move.isMove, s._move.autoMove));
        Assert.True(s._tiling.isMove && s.Listtiling[0].isMove && s._lazer.checkRayCast && s._roll.isroll);
        // The belt's defSpeed is -1 after entry and stays -1 after exit; the mesh reacts only on
        // enter.
        Assert.Equal(-1, s._mesh.defSpeed);
        Run(0.1f);
        // The crusher was built with congtac true, and the switch starts it descending within 0.1
        // s.
        Assert.True(s.dap.trs.localPosition.y < 0);
        // While the switch is held, the fan's speed falls below its starting 10. After exit it
        // rises again within a single step.
        Assert.True(s._rotation.speed < 10);
        s.gameObject.SendMessage("OnTriggerExit2D", box);
        Assert.False((changeToAutoMove ? s._move.autoMove : s._move.isMove) || s._tiling.isMove || s.Listtiling[0].isMove || s._lazer.checkRayCast || s._roll.isroll);
        Assert.Equal(-1, s._mesh.defSpeed);
        var speed = s._rotation.speed;
        Host.Step(0.02f);
        Assert.True(s._rotation.speed > speed);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void M2_PlatformPingPongsByPositionOrHingeAnchor(bool hinge)
    {
        // Starts at the origin heading to (1, 0) at 1 unit/s. Half a second gives x = 0.5, and one
        // second reaches the end.
        var m = Add<MoveObjControl>("platform");
        (m.endpos, m.speed, m.autoMove, m.isMove) = (new Vector2(1, 0), 1, true, true);
        // With a hinge, the motion is read from the joint's connectedAnchor instead of the
        // transform.
        if (hinge) m._joint = m.gameObject.AddComponent<HingeJoint2D>();
        Vector2 At() => hinge ? m._joint.connectedAnchor : m.transform.localPosition;
        Run(0.5f);
        Assert.Equal(0.5f, At().x, 3);
        Run(0.5f);
        Assert.Equal(1, At().x, 3);
        // isMove is false at the far end. After a further second the platform is back at 0 with
        // isMove true again.
        Assert.False(m.isMove);
        Run(1f);
        Assert.Equal(0, At().x, 3);
        Assert.True(m.isMove);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void M3_BlockGrowsAndShrinksKeepingItsPivotEdge(bool isY)
    {
        TilingObject t = null;
        Host.Load(() => t = Tiling(isY));
        (t.autoMove, t.isMove) = (true, true);
        // When isY is true, the x components are measured, and when it is false, the y components
        // are.
        float Size() => isY ? t._render.size.x : t._render.size.y;
        float Offset() => isY ? t._box.offset.x : t._box.offset.y;
        Run(0.5f);
        // After 0.5 s at speed 2 the size is 2 and the offset is -1, that is, minus half the size.
        // The edge at 0 stays put while the block grows.
        Assert.Equal(-1, Offset(), 3);
        Run(0.52f);
        // At 3 the offset is -1.5 and movement stops. After another second it has shrunk back to 1
        // with offset -0.5 and is moving again.
        Assert.Equal((3f, -1.5f, false), (Size(), Offset(), t.isMove));
        Run(1.02f);
        Assert.Equal((1f, -0.5f, true), (Size(), Offset(), t.isMove));
    }

    [Fact]
    public void M4_ConveyorScrollsWrapsAndReversesWithItsWheel()
    {
        xichMeshControl m = null;
        BanhxexichControl w = null;
        // The wheel holds the belt, so the wheel's turning and the belt's scrolling run together.
        Host.Load(() => (w = Add<BanhxexichControl>("wheel")).xichmesh = m = Belt(0.5f));
        w.speed = 10;
        Run(1f);
        // Scrolling at 0.5 for one second gives an offset of -0.5. After about two seconds the
        // offset is back near 0 rather than at -1.
        Assert.Equal(-0.5f, m.render.material.mainTextureOffset.x, 3);
        Assert.Equal(5, Z(w), 2);
        Run(1.02f);
        Assert.InRange(m.render.material.mainTextureOffset.x, -0.011f, 0);
        // Two back-to-back Change calls leave defSpeed at -0.5. The speed then passes 0 after one
        // second and reaches -0.5 after about two.
        m.Change();
        m.Change();
        Assert.Equal(-0.5f, m.defSpeed);
        Run(1f);
        Assert.Equal(0, m.speed, 3);
        Run(1.02f);
        Assert.Equal(-0.5f, m.speed);
        m.Change();
        // A third Change sets defSpeed back to 0.5.
        Assert.Equal(0.5f, m.defSpeed);
    }

    [Fact]
    public void M5_ChainLinksGrowSlideShrinkAndFreeze()
    {
        var link = Host.Prefab("link");
        // Each link has a spacing of 0.54 and speed 1. The track runs from the origin to x = 2.
        var c = link.AddComponent<matxichControl>();
        (c.render, c._box, c.speed, c.OOriSize) = (link.AddComponent<SpriteRenderer>(), Box(link), 1, 0.54f);
        var x = Add<xichdichuyen>("track");
        (x.matxich, x.endPos) = (link, new Vector3(2, 0));
        Host.Step(0.02f);
        var links = Enumerable.Range(0, 4).Select(i => x.transform.GetChild(i).GetComponent<matxichControl>()).ToArray();
        // Links are laid 0.54 apart from 0, and the fourth, at 1.62, is the last one placed before
        // 2.
        Assert.Equal(new[] { 0f, 0.54f, 1.08f, 1.62f }, links.Select(l => (float)System.Math.Round(l.transform.position.x, 2)));
        Run(0.6f);
        // After 0.6 s the first link has grown slightly, a fifth link has been added, and the last
        // link is flipped.
        Assert.InRange(links[0].render.size.x, 0.54f, 0.56f);
        Assert.Equal(5, x.transform.childCount);
        Assert.True(links[3].render.flipX);
        Run(0.6f);
        // Unity's overloaded == reports a destroyed component as null, so this checks that the
        // fourth link has been removed.
        Assert.True(links[3] == null);
        x.speed = -1;
        var at = links[0].transform.position;
        // With speed set to -1, the links do not move back; they hold where they are.
        Run(0.2f);
        Assert.Equal(at, links[0].transform.position);
    }

    [Fact]
    public void M6_HangingChainJoinsEachLinkToThePrevious()
    {
        // The link prefab is marked, so Mark.made collects each created link in creation order.
        var link = Prefab("link");
        link.AddComponent<HingeJoint2D>();
        link.AddComponent<DistanceJoint2D>();
        link.AddComponent<Rigidbody2D>();
        var end = Host.Prefab("end");
        // The end child sits 0.5 below each link. Three links therefore land at y = 0, -0.5 and
        // -1.
        end.transform.position = new Vector3(0, -0.5f);
        end.transform.parent = link.transform;
        var c = Add<CreateXickControl>("chain");
        (c.xich, c.countXich) = (link, 3);
        c.CreateXich();
        var l = Mark.made;
        Assert.Equal(new[] { 0f, -0.5f, -1f }, l.Select(g => g.transform.position.y));
        // Each link's hinge targets the previous link's body, and link 1's distance joint targets
        // link 0's body.
        Assert.Same(l[1].GetComponent<Rigidbody2D>(), l[2].GetComponent<HingeJoint2D>().connectedBody);
        Assert.Same(l[0].GetComponent<Rigidbody2D>(), l[1].GetComponent<DistanceJoint2D>().connectedBody);
    }

    [Fact]
    public void M7_PendulumSwingsEasedQuartersAlternatingSides()
    {
        var p = Add<pendulumControl>("pendulum");
        (p.LeftPush, p.RightPush, p.speed, p.isPush) = (-30, 30, 1, true);
        Run(0.52f);
        Assert.Equal(22.5f, Z(p), 0);
        Run(0.5f);
        Assert.Equal(0, Z(p), 0);
        Run(0.5f);
        Assert.Equal(360 - 22.5f, Z(p), 0);
        Run(0.52f);
        Assert.Equal(330, Z(p), 0);
        // After the -30 extreme, two more seconds bring it to the +30 side.
        Run(2f);
        Assert.Equal(30, Z(p), 0);
    }

    [Fact]
    public void M8_CrusherLoopsAfterItsDelay()
    {
        var d = Crusher(false);
        Run(0.5f);
        // During the 0.5 s delay the crusher stays at the top.
        Assert.Equal(0, d.trs.localPosition.y, 3);
        Run(0.52f);
        Assert.Equal(-1, d.trs.localPosition.y);
        Run(1f);
        Assert.Equal(0, d.trs.localPosition.y, 3);
        Run(0.2f);
        // Once back at the top, it starts descending again within 0.2 s without waiting out the
        // delay again.
        Assert.True(d.trs.localPosition.y < 0);
    }

    [Fact]
    public void M8_SwitchedCrusherWaitsAndHaltsAtStartOnlyAfterOutchange()
    {
        var d = Crusher(true);
        Run(1f);
        // A switched crusher stays at the top until Change is called.
        Assert.Equal(0, d.trs.localPosition.y, 3);
        d.Change();
        Run(1.6f);
        Assert.True(d.trs.localPosition.y < 0);
        d.Outchange();
        // After Outchange it finishes its stroke and halts at the start position.
        Run(1.5f);
        Assert.Equal(0, d.trs.localPosition.y, 3);
    }

    [Fact]
    public void M9_SpinnersTurnReverseAndReturn()
    {
        var r = Add<RotationObj>("fan");
        r.speed = 90;
        var roll = Add<rotationContacControl>("roll");
        (roll.speed, roll.isroll) = (20, true);
        roll.transform.eulerAngles = new Vector3(0, 0, 10);
        // The fan turns 90° in one second at speed 90. The roll turns 20° from 10 to 30.
        Run(1f);
        Assert.Equal(90, Z(r), 2);
        Assert.Equal(30, Z(roll), 2);
        r.Change();
        roll.Change();
        Run(1f);
        // After Change the fan's speed has dropped to 63 within a second, and the roll has turned
        // back to its starting 10°.
        Assert.Equal(63, r.speed, 2);
        Assert.Equal(10, Z(roll), 2);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void M10_PressableItemWakesOnTaggedEntryAndReleasesAfterDelay(bool notBack)
    {
        var c = Add<ContacParControl>("item");
        // An inner child placed at (3, 3). The test expects con at the local origin after the
        // first step.
        Go("inner", 3, 3).transform.parent = c.transform;
        (c._ani, c.NotBack) = (c.gameObject.AddComponent<Animator>(), notBack);
        c._ani.enabled = false;
        Host.Step(0.02f);
        Assert.Equal(Vector3.zero, c.con.localPosition);
        var star = Box(Go("star", 0, 0, "star"));
        // A star entering leaves the animator disabled, while an entering Player enables it.
        c.gameObject.SendMessage("OnTriggerEnter2D", star);
        Assert.False(c._ani.enabled);
        var ball = Box(Go("ball", 0, 0, "Player"));
        c.gameObject.SendMessage("OnTriggerEnter2D", ball);
        Assert.True(c._ani.enabled);
        c.gameObject.SendMessage("OnTriggerExit2D", star);
        // The ball is still inside, so isTat stays false.
        Run(0.6f);
        Assert.False(c._ani.GetBool("isTat"));
        c.gameObject.SendMessage("OnTriggerExit2D", ball);
        Run(0.4f);
        Assert.False(c._ani.GetBool("isTat"));
        Run(0.2f);
        // About half a second after the ball leaves, isTat turns on unless NotBack is set.
        Assert.Equal(!notBack, c._ani.GetBool("isTat"));
    }

    [Fact]
    public void M11_RopePointsAtItsJointAndStretches()
    {
        var d = Add<dayThungconTrol>("rope");
        (d._joint, d._render) = (Go("joint", 3, 4).transform, d.gameObject.AddComponent<SpriteRenderer>());
        Host.Step(0.02f);
        // The joint is at (3, 4) from the rope at the origin. The rope's right axis becomes (3,
        // 4)/5 = (0.6, 0.8), and its width becomes the distance 5.
        Assert.Equal(new Vector3(0.6f, 0.8f), d.transform.right);
        Assert.Equal(5, d._render.size.x, 3);
    }

    [Fact]
    public void M12_BreakableBreaksOnASaw()
    {
        var b = Add<biControl>("bi");
        b.effDes = Prefab("fx");
        // A collision with an untagged object leaves it intact. A collider tagged cua deactivates
        // it and spawns exactly one effect copy.
        b.gameObject.SendMessage("OnCollisionEnter2D", Hit(Go("rock"), 0, 0));
        Assert.True(b.gameObject.activeSelf);
        b.gameObject.SendMessage("OnCollisionEnter2D", Hit(Go("saw", 0, 0, "cua"), 0, 0));
        Assert.False(b.gameObject.activeSelf);
        Assert.Equal(1, Made("fx"));
    }

    [Fact]
    public void M12_DestroyDelayRemovesAfterItsDelay()
    {
        var d = Add<destroyDelay>("fx");
        var keep = Add<destroyDelay>("keep");
        d.DelayDes = 1;
        // With DelayDes 1, the object still exists after 49 steps and is gone after 51. The second
        // object was left at its default delay.
        Run(0.98f);
        Assert.False(d == null);
        Run(0.04f);
        Assert.True(d == null);
        Assert.False(keep == null);
    }

    [Fact]
    public void M12_ButtonShowsAndHidesItsObject()
    {
        var b = Add<buttonCondungcontrol>("bt");
        b.Obj = Go("panel");
        b.deactive();
        Assert.False(b.Obj.activeSelf);
        b.active();
        Assert.True(b.Obj.activeSelf);
    }

    [Fact]
    public void M12_ButtonScalesOnPress()
    {
        var b = Add<ButtonControl>("bt");
        b.OnBtDown();
        Assert.Equal(new Vector3(1.1f, 1.1f), b.transform.localScale);
        b.OutBtDown();
        Assert.Equal(new Vector3(1, 1), b.transform.localScale);
    }

    [Fact]
    public void M12_BossHpShowsNIcons()
    {
        var h = Add<hpBossControl>("hp");
        h.hp = new[] { Go("a"), Go("b"), Go("c") };
        // ChangeHp(2) leaves the first two of the three icons active.
        h.ChangeHp(2);
        Assert.Equal(new[] { true, true, false }, h.hp.Select(i => i.activeSelf));
    }

    [Fact]
    public void M12_LaserHurtsThePlayerOnItsRayWhileOn()
    {
        // The player starts at (3, 0) with 3 hp and the laser at the origin with distance 5.
        // Nothing is lost while checkRayCast is off.
        var p = Level(3, 0);
        var l = Add<LazerControl>("laser");
        l.distance = 5;
        Run(0.04f);
        Assert.Equal(3, p.hp);
        l.checkRayCast = true;
        Host.Step(0.02f);
        Assert.Equal(2, p.hp);
        // After a 90° turn, another step leaves hp at 2.
        l.transform.eulerAngles = new Vector3(0, 0, 90);
        Host.Step(0.02f);
        Assert.Equal(2, p.hp);
    }
}
