/*
 * Plays the player script through a level built by Level. Buttons, held keys and faked contacts
 * and triggers go in. The checks read the body's velocity, spin, mass and parent, hp and hearts,
 * the camera position, sounds, score, panels and the PlayerPrefs values for stars and unlocks.
 * Hearts counts the active children of the HpControl instance. The slnv preference picks the
 * character before Level runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelPlayTests : Scene
{
    static Rigidbody2D Body(PlayerControl p) => p.GetComponent<Rigidbody2D>();
    static int Hearts() => Enumerable.Range(0, HpControl.Instance.transform.childCount).Count(i => HpControl.Instance.transform.GetChild(i).gameObject.activeSelf);

    [Fact]
    public void L1_MoveClampedToTheCameraThatFollows()
    {
        var p = Level();
        p.OnLeftBt();
        // Holding the right arrow for 0.4 s gives x speed 3 and spin -150. One 0.02 s step after
        // release, the x speed is 2.8.
        Host.Hold(KeyCode.RightArrow);
        Run(0.4f);
        Assert.Equal(3, Body(p).velocity.x, 3);
        Assert.Equal(-150, Body(p).angularVelocity, 2);
        Host.Hold(KeyCode.RightArrow, false);
        Host.Step(0.02f);
        Assert.Equal(2.8f, Body(p).velocity.x, 3);
        // With the player at 0.5 the camera stays at 0. At 20 the player is held to 12 and the
        // camera moves to (11, 0, -10).
        p.transform.position = new Vector3(0.5f, 0);
        Host.Step(0.02f);
        Assert.Equal(0, Camera.main.transform.position.x);
        p.transform.position = new Vector3(20, 0);
        Host.Step(0.02f);
        Assert.Equal(12, p.transform.position.x, 3);
        Assert.Equal(new Vector3(11, 0, -10), Camera.main.transform.position);
    }

    [Fact]
    public void L2_JumpFromGroundOnly_RidesAndIsPushed()
    {
        var p = Level();
        // After one step in the air the jump button does nothing: y speed stays 0.
        Host.Step(0.02f);
        p.OnJumpBt();
        Assert.Equal(0, Body(p).velocity.y);
        // Touching a dungdua ground that is a child of a platform makes the platform the player's
        // parent and sets mass 1. Leaving it clears the parent and sets mass to 6.
        var ride = Go("platform");
        var ground = Go("ground", 0, -0.5f, "dungdua");
        ground.transform.parent = ride.transform;
        p.gameObject.SendMessage("OnCollisionEnter2D", Hit(ground, 0, -0.25f));
        Assert.Same(ride.transform, p.transform.parent);
        Assert.Equal(1, Body(p).mass);
        // Jumping from it gives y speed 4.48 and the jump sound.
        Host.Hold(KeyCode.UpArrow);
        Host.Step(0.02f);
        Assert.Equal(4.48f, Body(p).velocity.y, 3);
        Assert.Equal("jump", Sound);
        p.gameObject.SendMessage("OnCollisionExit2D", Hit(ground, 0, -0.25f));
        Assert.Null(p.transform.parent);
        Assert.Equal(6, Body(p).mass);
        xichMeshControl belt = null;
        // A xichdua belt of speed 0.1 gives a push of (2, 0). Holding right for 0.6 s then ends at
        // 5, the 3 from L1 plus the push of 2.
        Host.Load(() => (belt = Add<xichMeshControl>("belt", 0, -0.5f, "xichdua")).render = belt.gameObject.AddComponent<SpriteRenderer>());
        belt.speed = 0.1f;
        p.gameObject.SendMessage("OnCollisionEnter2D", Hit(belt.gameObject, 0, -0.25f));
        Assert.Equal(new Vector2(2, 0), p.Pushvelocity);
        Host.Hold(KeyCode.RightArrow);
        Run(0.6f);
        Assert.Equal(5, Body(p).velocity.x, 3);
    }

    [Fact]
    public void L2_Character5JumpsTwiceInTheAir()
    {
        // Character 5 jumps once in the air with y speed 2.6; a second press right after gives
        // nothing.
        PlayerPrefs.SetInt("slnv", 5);
        var p = Level();
        Host.Step(0.02f);
        p.OnJumpBt();
        Assert.Equal(2.6f, Body(p).velocity.y);
        Body(p).velocity = Vector2.zero;
        p.OnJumpBt();
        Assert.Equal(0, Body(p).velocity.y);
    }

    [Fact]
    public void L3_HitThenSawKills_DeathEndsOnTheLosePanel()
    {
        var p = Level();
        Host.Step(0.02f);
        // A hit costs one heart and plays Hitted and hitpl. A cua contact then drops hp to 0,
        // plays BallDie and diepl and makes the body kinematic.
        p.hit();
        Assert.Equal(2, Hearts());
        Assert.Equal("Hitted", p.animator.state);
        Assert.Equal("hitpl", Sound);
        p.gameObject.SendMessage("OnCollisionEnter2D", Hit(Go("saw", 1, 0, "cua"), 0.3f, 0, -1, 0));
        Assert.Equal(0, p.hp);
        Assert.Equal("BallDie", p.animator.state);
        Assert.Equal("diepl", Sound);
        Assert.True(Body(p).isKinematic);
        // CallEndDie on the first child hides the player. EndAni on the single effDie clone then
        // leads, a step later, to the lose panel.
        p.transform.GetChild(0).gameObject.SendMessage("CallEndDie");
        Assert.False(p.gameObject.activeSelf);
        Mark.made.Single(g => g.name == "effDie(Clone)").SendMessage("EndAni");
        Host.Step(0.02f);
        Assert.True(GameManagerDemo.Instance.losePanel.activeSelf);
        // Exactly one effDie clone was made.
        Assert.Equal(0, Made("effDie") - 1);
    }

    [Theory]
    [InlineData(0.5f, 0f, 3, true)]   // stomp: the enemy goes, the ball bounces
    [InlineData(0.5f, 2f, 2, false)]  // rising faster than 1: knocked back and hurt
    [InlineData(0f, 0f, 2, false)]    // side contact: knocked back and hurt
    public void L3_StompAgainstSideAndRisingContact(float above, float rising, int hp, bool stomped)
    {
        // The player is at height above, with the enemy at 0.4 to the right, and the contact comes
        // at (0.2, above - 0.1). A stomp leaves x speed 0 and adds 300 points; a hurtful contact
        // pushes the player left to -1.2.
        var p = Level(0, above);
        var e = Add<enemyControl>("enemy", 0.4f, 0, "enemy");
        (e.EfDes, e.rb2d) = (Host.Prefab("fx"), e.gameObject.AddComponent<Rigidbody2D>());
        Host.Step(0.02f);
        Body(p).velocity = new Vector2(0, rising);
        p.gameObject.SendMessage("OnCollisionEnter2D", Hit(e.gameObject, 0.2f, above - 0.1f, -1, 0));
        Host.Step(0.02f);
        Assert.Equal(hp, p.hp);
        Assert.Equal(stomped, e == null);
        Assert.Equal(stomped ? 0 : -1.2f, Body(p).velocity.x, 1);
        Assert.Equal(stomped ? 300 : 0, GameManagerDemo.Instance.score);
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(9, 3)]
    [InlineData(8, 3)]
    public void L3_CrushedByGroundEachFrameExceptLayers8And9(int layer, int hp)
    {
        // A ground box 0.3 above the player costs one hp per step on layer 0, taking hp from 3 to
        // 1 over two 0.02 s steps. On layer 8 or 9 it costs nothing.
        var p = Level();
        Box(Go("crusher", 0, 0.3f, "ground", layer));
        Run(0.04f);
        Assert.Equal(hp, p.hp);
    }

    [Fact]
    public void L4_CheckpointThenDieRespawnsThereAndMendsBroken()
    {
        var p = Level();
        // The checkpoin flag at (5, 1) plays flagmove and the checkpoint sound. The biControl at
        // (7, 0) is listed in the game manager's bi.
        var flag = Go("flag", 5, 1, "checkpoin").AddComponent<Animator>();
        var bi = Add<biControl>("bi", 7, 0);
        bi.effDes = Host.Prefab("fx");
        GameManagerDemo.Instance.bi = new[] { bi };
        Host.Step(0.02f);
        p.gameObject.SendMessage("OnTriggerEnter2D", Box(flag.gameObject));
        Assert.Equal("flagmove", flag.state);
        Assert.Equal("checkpoint", Sound);
        // A saw hits the bi object. Then it and the player are moved into a die trigger at (9,
        // -3).
        bi.gameObject.SendMessage("OnCollisionEnter2D", Hit(Go("saw", 8, 0, "cua"), 7.5f, 0));
        bi.transform.position = new Vector3(9, -3);
        p.transform.position = new Vector3(9, -3);
        p.gameObject.SendMessage("OnTriggerEnter2D", Box(Go("pit", 9, -3, "die")));
        // The fall costs one hp. It returns the player, the camera and DeadzoneCamera's smoothPos
        // to the flag, and makes the bi object active again at (7, 0).
        Assert.Equal(2, p.hp);
        Assert.Equal("diedie", Sound);
        Assert.Equal(new Vector3(5, 1), p.transform.position);
        Assert.Equal(new Vector3(5, 1, -10), Camera.main.transform.position);
        Assert.Equal(new Vector3(5, 1, -10), DeadzoneCamera.Instance.smoothPos);
        Assert.True(bi.gameObject.activeSelf);
        Assert.Equal(new Vector3(7, 0), bi.transform.position);
    }

    [Theory]
    [InlineData(7, 6)]
    [InlineData(0, 3)]
    public void L4_FreeReviveOnceAtZeroLives(int character, int diesToTheEnd)
    {
        // Character 7 needs 6 deaths to reach BallDie, twice its 3 hp, while character 0 needs 3.
        // Every death before that puts the player back at (0, 0).
        PlayerPrefs.SetInt("slnv", character);
        var p = Level();
        Host.Step(0.02f);
        for (int i = 1; i < diesToTheEnd; i++) p.Die();
        Assert.Equal(new Vector3(0, 0), p.transform.position);
        Assert.NotEqual("BallDie", p.animator.state);
        p.Die();
        Assert.Equal("BallDie", p.animator.state);
    }

    [Fact]
    public void L5_StarIsTakenForScore()
    {
        var p = Level();
        var star = Go("star", 0, 0, "star");
        // The star is removed on the next step, with one effStar, the star sound, 100 points and a
        // score text of 100.
        var c = Box(star);
        Host.Step(0.02f);
        p.gameObject.SendMessage("OnTriggerEnter2D", c);
        Host.Step(0.02f);
        Assert.True(star == null);
        Assert.Equal(1, Made("effStar"));
        Assert.Equal("star", Sound);
        Assert.Equal(100, GameManagerDemo.Instance.score);
        Assert.Equal("100", GameManagerDemo.Instance.scoreText.text);
    }

    [Theory]
    [InlineData(0, 3, 3)]
    [InlineData(3, 1, 3)]
    [InlineData(1, 2, 2)]
    public void L6_FinishWinsUnlocksAndKeepsTheBetterStars(int before, int hp, int stars)
    {
        // Scene 4 keeps its stars under startlevel2, and finishing it raises unlock from 2 to 3.
        // The stars stored are the hp, but never fewer than before: 0 then hp 3 gives 3, 3 then hp
        // 1 keeps 3, and 1 then hp 2 gives 2.
        Application.LoadLevel(4);
        PlayerPrefs.SetInt("startlevel2", before);
        PlayerPrefs.SetInt("unlock", 2);
        var p = Level();
        Host.Step(0.02f);
        p.hp = hp;
        p.gameObject.SendMessage("OnTriggerEnter2D", Box(Go("end", 0, 0, "Finish")));
        Assert.True(GameManagerDemo.Instance.winPanel.activeSelf);
        Assert.Equal("win", Sound);
        Assert.Equal(3, PlayerPrefs.GetInt("unlock"));
        Assert.Equal(stars, PlayerPrefs.GetInt("startlevel2"));
    }

    [Fact]
    public void L7_CharacterPicksStatsSkeletonAndController()
    {
        // Expected clampX, hightJump and hp for slnv 0 to 7. Character 1 has clampX 4.8, character
        // 2 jumps 5.1, and characters 3, 4 and 6 have hp 2, 4 and 5. The rest have the base 3, 4.5
        // and 3.
        var expected = new[] { (3f, 4.5f, 3), (4.8f, 4.5f, 3), (3f, 5.1f, 3), (3f, 4.5f, 2), (3f, 4.5f, 4), (3f, 4.5f, 3), (3f, 4.5f, 5), (3f, 4.5f, 3) };
        for (int i = 0; i < 8; i++)
        {
            // Each character gets a cleared host. Its index also picks the skeleton data and the
            // animator controller, and Hearts must equal hp.
            Host.Clear();
            PlayerPrefs.SetInt("slnv", i);
            var p = Level();
            Host.Step(0.02f);
            Assert.Equal(expected[i], (p.clampX, p.hightJump, p.hp));
            Assert.Equal(expected[i].Item3, Hearts());
            Assert.Same(p.skeletonData[i], p._skeani.skeletonBuiltFrom);
            Assert.Same(p.animatorController[i], p.animator.runtimeAnimatorController);
        }
    }
}
