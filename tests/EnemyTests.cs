/*
 * Drives the enemy and boss scripts through scripted scenes. Each test builds objects, sets their
 * fields by hand, advances time with Host.Step or Run and sends the collision and trigger messages
 * the engine would send. It then checks positions, velocities, hp, animator states, sounds, score
 * and made effects. Small helpers fake a landing, a player touch, a boss hp bar and a ready bomb.
 * Across the E2 rows, direction 1 is chosen for a player on the left and -1 for one on the right,
 * which agrees with E1 (spin -100 at direction -1) and E3 (x speed -1.5 at direction 1).
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : Scene
{
    /// <summary>
    /// Fakes touching down: the component's object gets OnCollisionEnter2D from a new floor object,
    /// made by Hit with the component's x and -1. The enemy and boss tests use it to trigger
    /// whatever the scripts do on landing.
    /// </summary>
    static void Land(Component c) => c.gameObject.SendMessage("OnCollisionEnter2D", Hit(Go("floor"), c.transform.position.x, -1));
    /// <summary>
    /// Makes the player report a contact with the other object, placed at that object's x. The boss
    /// tests then compare the player's and the boss's hp to see which side the contact hurt.
    /// </summary>
    static void Touch(Component player, Component other) =>
        player.gameObject.SendMessage("OnCollisionEnter2D", Hit(other.gameObject, other.transform.position.x, 0, 1, 0));
    /// <summary>
    /// Builds an hp bar of n icon objects. Shown counts the active ones, and the boss tests expect
    /// that count to follow the boss's hp, for example one of five icons shown at hp 1.
    /// </summary>
    static hpBossControl Icons(int n)
    {
        var h = Add<hpBossControl>("hpb");
        h.hp = Enumerable.Range(0, n).Select(i => Go("icon")).ToArray();
        return h;
    }
    static int Shown(hpBossControl h) => h.hp.Count(i => i.activeSelf);
    /// <summary>
    /// A bomb with its body, blast prefabs, facing and speed set. Speed 0 with direction 0 gives
    /// the idle case; the defaults give a bomb that is already rolling.
    /// </summary>
    static E2Control Bomb(float x, int direction, float speed = 200)
    {
        var e = Add<E2Control>("e2", x);
        (e.rb2d, e.EfDes, e.effNo, e.direction, e.speed) = (e.gameObject.AddComponent<Rigidbody2D>(), Prefab("fx"), Prefab("effNo"), direction, speed);
        return e;
    }

    [Fact]
    public void E1_PatrollerTurnsAndDiesToASaw()
    {
        Host.Load(Services);
        var e = Add<enemyControl>("e1");
        (e.rb2d, e.EfDes, e.speed, e.direction, e.ListPos) = (e.gameObject.AddComponent<Rigidbody2D>(), Prefab("fx"), 100, -1, new[] { -1f, 1f });
        // One step sets the spin from speed and direction: 100 × -1 gives -100.
        Host.Step(0.02f);
        Assert.Equal(-100, e.rb2d.angularVelocity);
        // Placed at 1.5, past the right end of ListPos, the next step puts it back on 1 and flips
        // direction to 1.
        e.transform.position = new Vector3(1.5f, 0);
        Host.Step(0.02f);
        Assert.Equal((1f, 1), (e.transform.position.x, e.direction));
        // A wall contact and then a landing leave direction at -1. A contact with a cua-tagged
        // object then kills it: a step later it is destroyed, with one fx effect, the e1die sound
        // and 300 points.
        e.gameObject.SendMessage("OnCollisionEnter2D", Hit(Go("wall"), 0.5f, 0, 1, 0));
        Land(e);
        Assert.Equal(-1, e.direction);
        e.gameObject.SendMessage("OnCollisionEnter2D", Hit(Go("saw", 0, 0, "cua"), 1, 0));
        Host.Step(0.02f);
        Assert.True(e == null);
        Assert.Equal((1, "e1die", 300), (Made("fx"), Sound, GameManagerDemo.Instance.score));
    }

    [Fact]
    public void E2_BombSeesThePlayerChargesAndBlastsWithin08()
    {
        var p = Level();
        var e = Bomb(2, 1);
        // With the player at 0 and the bomb at 2, one step has the bomb switch to the charging
        // speed 600 and keep direction 1, toward the player's side.
        Host.Step(0.02f);
        Assert.Equal((600f, 1), (e.speed, e.direction));
        // Moved to 0.5 from the player, the bomb is gone within 3 s. The player is at hp 0 in
        // BallDie, and there is one effNo effect, the eexplo sound and 300 points.
        e.transform.position = new Vector3(0.5f, 0);
        Run(3f);
        Assert.True(e == null);
        Assert.Equal((0, "BallDie"), (p.hp, p.animator.state));
        Assert.Equal((1, "eexplo", 300), (Made("effNo"), Sound, GameManagerDemo.Instance.score));
    }

    [Theory]
    [InlineData(-2f, 1)]
    [InlineData(2f, -1)]
    public void E2_IdleLooksLeftThenRight_BlastMissesBeyond08(float player, int direction)
    {
        // An idle bomb at 0 picks its direction from the player: -2 gives 1 and 2 gives -1, and
        // its speed goes to 600. From 2 units away, its end after 3 s leaves the player's 3 hp
        // whole, unlike the 0.5 case.
        var p = Level(player);
        var e = Bomb(0, 0, 0);
        Host.Step(0.02f);
        Assert.Equal((600f, direction), (e.speed, e.direction));
        Run(3f);
        Assert.True(e == null);
        Assert.Equal(3, p.hp);
    }

    [Fact]
    public void E3_JumperJumpsAfterEachLandingAndTakesTwoHits()
    {
        Host.Load(Services);
        var e = Add<E3Control>("e3");
        (e.rb2d, e.EfDes, e.direction, e.hightJump) = (e.gameObject.AddComponent<Rigidbody2D>(), Prefab("fx"), 1, 3);
        // With no landing yet, 1.54 s is enough for the first hop: x speed 1.5 toward direction 1
        // and y speed equal to hightJump 3.
        Run(1.54f);
        Assert.Equal(new Vector2(-1.5f, 3), e.rb2d.velocity);
        // A landing that arrives while the body still rises at 2 does not start the next hop: 1.6
        // s later it is still at rest.
        e.rb2d.velocity = new Vector2(0, 2);
        Land(e);
        e.rb2d.velocity = Vector2.zero;
        Run(1.6f);
        Assert.Equal(Vector2.zero, e.rb2d.velocity);
        // A landing at rest does start it: there is no hop after 1.4 s, and the hop comes by 1.6
        // s.
        Land(e);
        Run(1.4f);
        Assert.Equal(Vector2.zero, e.rb2d.velocity);
        Run(0.2f);
        Assert.Equal(3, e.rb2d.velocity.y);
        // The first hit leaves it alive after a step. The second destroys it with the same fx,
        // sound and 300 points as E1.
        e.hit();
        Host.Step(0.02f);
        Assert.False(e == null);
        e.hit();
        Host.Step(0.02f);
        Assert.True(e == null);
        Assert.Equal((1, "e1die", 300), (Made("fx"), Sound, GameManagerDemo.Instance.score));
    }

    [Fact]
    public void E4_RespawnerMakesAnEnemyOnceEmpty()
    {
        // A spawner at (4, 1) with one enemy prefab and limits 2 to 6. Nothing appears in the
        // first 0.98 s; a child does by 1.04 s.
        var q = Add<CreateQuaiControl>("spawn", 4, 1);
        var e = Host.Prefab("e");
        e.AddComponent<enemyControl>().rb2d = e.AddComponent<Rigidbody2D>();
        (q.E, q.LimitPos) = (new[] { e }, new[] { 2f, 6f });
        Run(0.98f);
        Assert.Equal(0, q.transform.childCount);
        Run(0.06f);
        // The child sits at the spawner's position and gets LimitPos as its ListPos.
        var child = q.transform.GetChild(0);
        Assert.Equal(new Vector3(4, 1), child.position);
        Assert.Equal(new[] { 2f, 6f }, child.GetComponent<EControl>().ListPos);
        // Once the child is destroyed, a different one appears within another 1.06 s, and the
        // count is back to one.
        Object.Destroy(child.gameObject);
        Run(1.06f);
        Assert.Equal(1, q.transform.childCount);
        Assert.NotSame(child, q.transform.GetChild(0));
    }

    /// <summary>
    /// Builds a boss fight inside one Host.Load. The player is at (0, -2) and the boss at x on
    /// layer 10, tagged boss1. The boss has five hp icons, jump 5, speed 100, a bomb prefab for
    /// minions and eight dapControl plates whose end position is local (0, -1).
    /// </summary>
    static (PlayerControl, Boss1Control) Boss1(int hp, float x = -2)
    {
        PlayerControl p = null;
        Boss1Control b = null;
        Host.Load(() =>
        {
            p = Player(0, -2);
            b = Add<Boss1Control>("boss1", x, 0, "boss1", 10);
            Box(b.gameObject);
            (b._hpb, b._ani, b.rb2d, b.hp, b.hightJump, b.speed, b.EffDes) = (Icons(5), b.gameObject.AddComponent<Animator>(), b.gameObject.AddComponent<Rigidbody2D>(), hp, 5, 100, Prefab("effDes"));
            b.E2 = Prefab("e2");
            b.E2.AddComponent<E2Control>().rb2d = b.E2.AddComponent<Rigidbody2D>();
            b._dap = Enumerable.Range(0, 8).Select(i => Add<dapControl>("dap" + i)).ToArray();
            foreach (var d in b._dap) (d.trs, d.congtac, d.EndPos, d.startSpeed, d.endSpeed) = (d.transform, true, new Vector3(0, -1), 1, 1);
        });
        return (p, b);
    }
    /// <summary>
    /// A plate counts as pressed once it has moved below its start height of 0.
    /// </summary>
    static bool[] Pressed(Boss1Control b) => b._dap.Select(d => d.trs.localPosition.y < 0).ToArray();

    [Fact]
    public void B1_Boss1JumpsSweepsRunsWrapsAndJumpsAgain()
    {
        var (p, b) = Boss1(5);
        // After 1.02 s the idle boss leaps with y speed 5, its hightJump.
        Run(1.02f);
        Assert.Equal(("idle", 5f), (b._ani.state, b.rb2d.velocity.y));
        // After the landing, the plates go down from index 7 toward index 0: only plate 7 after
        // 0.22 s, and plates 1 to 7 after 2.12 s. Meanwhile the boss runs with angular velocity
        // 100.
        Land(b);
        Run(0.22f);
        Assert.Equal(new[] { false, false, false, false, false, false, false, true }, Pressed(b));
        Run(1.9f);
        Assert.Equal(new[] { false, true, true, true, true, true, true, true }, Pressed(b));
        Assert.Equal(100, b.rb2d.angularVelocity, 3);
        // Past the left edge at -6.1 it wraps to 5.8 and turns yellow. At 3.1 with zero velocity
        // it stops spinning, and 1.5 s later it is idle and leaps again.
        b.transform.position = new Vector3(-6.1f, 0);
        Host.Step(0.02f);
        Assert.Equal((5.8f, "yellow"), (b.transform.position.x, b._ani.state));
        b.transform.position = new Vector3(3.1f, 0);
        b.rb2d.velocity = Vector2.zero;
        Host.Step(0.02f);
        Assert.Equal(0, b.rb2d.angularVelocity);
        Run(1.5f);
        Assert.Equal(("idle", 5f), (b._ani.state, b.rb2d.velocity.y));
    }

    [Fact]
    public void B1_ContactHurtsWhenIdleCostsHpInCanhitOnlyAndKillsAtZero()
    {
        // At hp 2, touching the idle boss costs the player one hp (3 to 2) and the boss none.
        // After OnCanHit, two touches still cost the boss just one hp, show one icon and play hit.
        // A second OnCanHit and touch bring it to 0, and a step later it is gone with one effDes.
        var (p, b) = Boss1(2);
        Host.Step(0.02f);
        Touch(p, b);
        Assert.Equal((2, 2), (p.hp, b.hp));
        b.gameObject.SendMessage("OnCanHit");
        Touch(p, b);
        Touch(p, b);
        Assert.Equal((2, 1, 1, "hit"), (p.hp, b.hp, Shown(b._hpb), b._ani.state));
        b.gameObject.SendMessage("OnCanHit");
        Touch(p, b);
        Host.Step(0.02f);
        Assert.True(b == null);
        Assert.Equal(1, Made("effDes"));
    }

    [Fact]
    public void B1_At3HpLowPatternThenMinionsAtTheFarEdge()
    {
        // At hp 3, the plates pressed 0.52 s after landing are 3 and 4, instead of the sweep that
        // starts from 7.
        var (p, b) = Boss1(3);
        Run(1.02f);
        Land(b);
        Run(0.52f);
        Assert.Equal(new[] { false, false, false, true, true, false, false, false }, Pressed(b));
        Run(0.5f);
        // Taken past the left edge from -5.5 to -6.1, the boss ends at 5.8 after 11.8 s. Back at
        // 3, its next landing makes one e2 clone at (-5.58, -0.6) with direction -1.
        b.transform.position = new Vector3(-5.5f, 0);
        Host.Step(0.02f);
        b.transform.position = new Vector3(-6.1f, 0);
        Run(11.8f);
        Assert.Equal(5.8f, b.transform.position.x);
        b.transform.position = new Vector3(3f, 0);
        Run(1.6f);
        Land(b);
        var e2 = Mark.made.Single(g => g.name == "e2(Clone)");
        Assert.Equal((new Vector3(-5.58f, -0.6f), -1), (e2.transform.position, e2.GetComponent<E2Control>().direction));
    }

    [Theory]
    [InlineData(0.5f, 4)]
    [InlineData(2f, 5)]
    public void B1_StompedBombStopsThenItsBlastCostsBoss1OneHpWithin08(float away, int hp)
    {
        // Boss at 4 and a bomb at 4 plus away. A hit stops the bomb, setting speed and direction
        // to 0; it still stands after 2.9 s and has gone off by 4.1 s. At 0.5 away the boss drops
        // to 4 hp, at 2 away it keeps 5, and in both cases it runs with angular velocity -100.
        var (p, b) = Boss1(5, 4);
        var e = Bomb(4 + away, 1);
        Host.Step(0.02f);
        e.hit();
        Assert.Equal((0f, 0), (e.speed, e.direction));
        Run(2.9f);
        Assert.False(e == null);
        Run(1.2f);
        Assert.Equal(hp, b.hp);
        Assert.Equal(-100, b.rb2d.angularVelocity, 3);
    }

    /// <summary>
    /// The second boss fight: player at (1, -2), boss at 2 with six hp and icons, and LimitPos -3
    /// to 3. Its minion prefab is an e3 jumper, and two hidden saws sit at each limit. One step
    /// runs the scripts' start before the test begins.
    /// </summary>
    static (PlayerControl, Boss2Control) Boss2()
    {
        PlayerControl p = null;
        Boss2Control b = null;
        Host.Load(() =>
        {
            p = Player(1, -2);
            b = Add<Boss2Control>("boss2", 2, 0, "boss1");
            (b._hpb, b._ani, b.rb2d, b.hp, b.hightJump, b.speed, b.LimitPos, b.EffDes, b.E) = (Icons(6), b.gameObject.AddComponent<Animator>(), b.gameObject.AddComponent<Rigidbody2D>(), 6, 5, 100, new[] { -3f, 3f }, Prefab("effDes"), Prefab("e3"));
            var e3 = b.E.AddComponent<E3Control>();
            (e3.rb2d, e3.EfDes) = (b.E.AddComponent<Rigidbody2D>(), Prefab("fx"));
            b.CuaTrai = new[] { Saw(-3), Saw(-3) };
            b.CuaPhai = new[] { Saw(3), Saw(3) };
        });
        Host.Step(0.02f);
        return (p, b);
    }
    /// <summary>
    /// A saw left inactive at x, with LimitSpeed from x to x/3; the boss fight expects the boss to
    /// switch these on.
    /// </summary>
    static GameObject Saw(float x)
    {
        var c = Add<cuaControl>("saw", x, 0, "cua");
        (c.LimitSpeed, c.speed) = (new[] { x, x / 3 }, 10);
        c.gameObject.SetActive(false);
        return c.gameObject;
    }
    /// <summary>
    /// Puts the boss just past the left limit at the given hp, lets one step pull it back to -3,
    /// then lands it.
    /// </summary>
    static void AttackAtLeftEnd(Boss2Control b, int hp)
    {
        b.hp = hp;
        b.transform.position = new Vector3(-3.5f, 0);
        Host.Step(0.02f);
        Land(b);
    }
    /// <summary>
    /// Running is detected from spin: zeroed, the spin is non-zero after one step only while the
    /// boss runs.
    /// </summary>
    static bool Running(Boss2Control b)
    {
        b.rb2d.angularVelocity = 0;
        Host.Step(0.02f);
        return b.rb2d.angularVelocity != 0;
    }

    [Fact]
    public void B2_Boss2RunsJumpsOpensADoorCanBeHitAndRunsWhenTheSawIsBack()
    {
        var (p, b) = Boss2();
        Assert.Equal(6, Shown(b._hpb));
        Run(1.02f);
        // At the left end with 6 hp, the landing opens CuaTrai[0] and turns the boss yellow. A
        // touch now costs the boss one hp, 6 to 5 with five icons shown, and the player none.
        AttackAtLeftEnd(b, 6);
        Assert.Equal(-3, b.transform.position.x);
        Land(b);
        Assert.True(b.CuaTrai[0].activeSelf);
        Assert.Equal("yellow", b._ani.state);
        Touch(p, b);
        Assert.Equal((3, 5, 5), (p.hp, b.hp, Shown(b._hpb)));
        // The saw is still out at 0.2 s and gone by 0.7 s. The boss then runs, and a touch hurts
        // the player, 3 to 2.
        Run(0.2f);
        Assert.True(b.CuaTrai[0].activeSelf);
        Run(0.5f);
        Assert.False(b.CuaTrai[0].activeSelf);
        Assert.True(Running(b));
        Touch(p, b);
        Assert.Equal(2, p.hp);
        // After running, a landing at rest is followed by the next leap of 5 within 1.02 s.
        Run(1.02f);
        Land(b);
        b.rb2d.velocity = Vector2.zero;
        Run(1.02f);
        Assert.Equal(5, b.rb2d.velocity.y);
    }

    [Theory]
    [InlineData(6, 1, false)]
    [InlineData(5, 2, false)]
    [InlineData(3, 0, true)]
    public void B2_LandingByHp(int hp, int doors, bool minion)
    {
        // Landing at the left end depends on hp: 6 opens one left saw, 5 opens a second by 4.02 s,
        // and 3 opens none but drops one e3 minion at (1, 3). The right saws stay shut in every
        // case.
        var (p, b) = Boss2();
        AttackAtLeftEnd(b, hp);
        Assert.True(doors == 0 ? !b.CuaTrai[0].activeSelf : b.CuaTrai[0].activeSelf);
        Run(4.02f);
        Assert.Equal(doors == 2, b.CuaTrai[1].activeSelf);
        Assert.False(b.CuaPhai[0].activeSelf);
        Assert.Equal(minion ? 1 : 0, Made("e3"));
        if (!minion) return;
        var e3 = Mark.made.Single().GetComponent<E3Control>();
        Assert.Equal(new Vector3(1, 3), e3.transform.position);
        // While the minion lives the boss does not run; two hits on the minion set it running
        // again.
        Assert.False(Running(b));
        e3.hit();
        e3.hit();
        Assert.True(Running(b));
    }

    [Fact]
    public void B3_BossEndEffectGoesAndWins()
    {
        // The boss death effect: its Des message removes it on the next step and shows the win
        // panel.
        Level();
        var fx = Add<desBos>("effDes");
        Host.Step(0.02f);
        fx.gameObject.SendMessage("Des");
        Host.Step(0.02f);
        Assert.True(fx == null);
        Assert.True(GameManagerDemo.Instance.winPanel.activeSelf);
    }
}
