/*
 * Tests for the menu, shop, page and SDK wrapper scripts, plus the bundled Spine sample components
 * and a string utility. The level-tile and shop tests set PlayerPrefs first, build their scene
 * inside Host.Load on top of Services, and then check labels, sprites, the loaded level and the
 * name of the last played sound. The SDK tests capture console output with Log to see that the
 * dummy ad and SDK clients were reached. They also call the listener interfaces directly to check
 * that each callback is raised again as the matching event, in order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DarkTonic.MasterAudio;
using SDK.Api;
using SDK.Common;
using Spine.Unity;
using Spine.Unity.Examples;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuSdkTests : Scene
{
    static string Log(Action a)
    {
        // Console.Out is swapped for a StringWriter only while the action runs, so the returned
        // text is what that action printed.
        var w = new StringWriter();
        var o = Console.Out;
        Console.SetOut(w);
        a();
        Console.SetOut(o);
        return w.ToString();
    }
    static levelControl[] Tiles(params int[] index)
    {
        levelControl[] t = null;
        Host.Load(() =>
        {
            Services();
            (Add<MenuDemoControl>("menu").cms = Go("cms")).SetActive(false);
            t = index.Select(i => Add<levelControl>("level")).ToArray();
            for (int i = 0; i < t.Length; i++)
                (t[i].index, t[i]._bt, t[i]._spr, t[i].lv, t[i].star) = (index[i], t[i].gameObject.AddComponent<Image>(), new[] { new Sprite(), new Sprite(), new Sprite() }, t[i].gameObject.AddComponent<Text>(), new[] { Add<Image>("s"), Add<Image>("s"), Add<Image>("s") });
        });
        // Loading level 1 first gives the tests a baseline: a click that loads nothing leaves
        // loadedLevel at 1.
        Application.LoadLevel(1);
        Host.Step(0.02f);
        return t;
    }

    [Fact]
    public void U1_LevelTilesShowProgressAndLoadOnlyUnlockedLevels()
    {
        PlayerPrefs.SetInt("unlock", 1);
        PlayerPrefs.SetInt("startlevel0", 2);
        var t = Tiles(0, 1, 2);
        // Labels are index + 1 padded to two digits.
        Assert.Equal(new[] { "01", "02", "03" }, t.Select(l => l.lv.text));
        // With unlock 1, tile 0 (already played) uses sprite 0, tile 1 (the newest unlocked) uses
        // sprite 1, and locked tile 2 uses sprite 2.
        Assert.Equal(new[] { t[0]._spr[0], t[1]._spr[1], t[2]._spr[2] }, t.Select(l => l._bt.sprite));
        // startlevel0 = 2 turns two of tile 0's three stars white and leaves the third black.
        Assert.Equal(new[] { Color.white, Color.white, Color.black }, t[0].star.Select(s => s.color));
        Assert.Equal(new[] { true, false }, new[] { t[1], t[2] }.Select(l => l.star[0].gameObject.activeSelf));
        t[2].ClickMe();
        // Clicking the locked tile loads nothing and plays no sound.
        Assert.Equal((1, null), (Application.loadedLevel, Sound));
        Assert.Contains("Show Banner", Log(t[1].ClickMe));
        // Tile index 1 loads scene 3, that is, index + 2, after logging a banner request, and
        // plays the bt clip.
        Assert.Equal((3, "bt"), (Application.loadedLevel, Sound));
    }

    [Fact]
    public void U1_PastScene41OpensCms_RemoveadsSkipsTheBanner()
    {
        PlayerPrefs.SetInt("unlock", 40);
        PlayerPrefs.SetInt("removeads", 1);
        var t = Tiles(39, 40);
        // Index 40 would give scene 42. Instead the cms panel opens and the level stays 1.
        t[1].ClickMe();
        Assert.True(MenuDemoControl.Instance.cms.activeSelf);
        Assert.Equal(1, Application.loadedLevel);
        // With removeads set, index 39 loads scene 41 without any banner log.
        Assert.DoesNotContain("Banner", Log(t[0].ClickMe));
        Assert.Equal(41, Application.loadedLevel);
    }

    [Fact]
    public void U2_ShopEquipsOwnedAndBuysOnlyWhenPaid()
    {
        // Character 1 is owned, and character 0 is equipped by default because slnv is unset.
        PlayerPrefs.SetInt("unlocknv1", 1);
        nvControl[] n = null;
        Host.Load(() =>
        {
            Services();
            Add<IapControl>("iap");
            n = Add<SelectNvControl>("shop").nv = Enumerable.Range(0, 3).Select(i => Add<nvControl>("nv")).ToArray();
            for (int i = 0; i < 3; i++)
                (n[i].index, n[i]._ani, n[i]._textTus, n[i]._bt, n[i]._spr, n[i].prices) = (i, Add<Animator>("preview"), n[i].gameObject.AddComponent<Text>(), n[i].gameObject.AddComponent<Image>(), new[] { new Sprite(), new Sprite() }, 1.99f + i);
        });
        Host.Step(0.02f);
        string[] Labels() => n.Select(v => v._textTus.text).ToArray();
        // Prices are 1.99 + index, so the unowned third character shows 3.99. The label spellings
        // are what the code writes.
        Assert.Equal(new[] { "Equied", "Select", "Buy 3.99$" }, Labels());
        n[1].ClickMe();
        // Selecting an owned character stores its index in slnv and plays Jump on its preview.
        Assert.Equal((1, "Jump"), (PlayerPrefs.GetInt("slnv"), n[1]._ani.state));
        Assert.Equal(new[] { "Select", "Equied", "Buy 3.99$" }, Labels());
        Assert.Same(n[0]._spr[1], n[0]._bt.sprite);
        // An unpaid character does nothing when clicked. Once ball2 is marked paid, a click makes
        // it selectable but does not equip it; slnv stays 1.
        n[2].ClickMe();
        Assert.Equal(new[] { "Select", "Equied", "Buy 3.99$" }, Labels());
        Store.MarkPaid("ball2");
        n[2].ClickMe();
        Assert.Equal(new[] { "Select", "Equied", "Select" }, Labels());
        Assert.Equal(1, PlayerPrefs.GetInt("slnv"));
        n[0].ClickMe();
        Assert.Equal((0, "Equied Select Select"), (PlayerPrefs.GetInt("slnv"), string.Join(" ", Labels())));
        // ChackActive(false) hides the preview object.
        n[2].ChackActive(false);
        Assert.False(n[2]._ani.gameObject.activeSelf);
    }

    [Fact]
    public void U3_PagesWrapBothWaysAndTheContentEasesToThePage()
    {
        ContenControl c = null;
        Host.Load(() =>
        {
            Services();
            (c = Add<ContenControl>("pages")).contnetView = Go("content", 1, 0).transform;
            // Five pages placed 10 units apart.
            for (int i = 0; i < 5; i++) Go("page", 1 + 10 * i).transform.parent = c.contnetView;
        });
        // previous from page 0 wraps to page 4; two calls to next then wrap through 0 to 1.
        c.previous();
        Assert.Equal((4, "bt"), (c.index, Sound));
        c.next();
        c.next();
        Assert.Equal(1, c.index);
        Run(0.4f);
        // The content started at x = 1 and eases to 1 - 10 = -9, one page spacing for page 1.
        Assert.Equal(-9, c.contnetView.localPosition.x, 3);
    }

    [Fact]
    public void S1_SdkAndAdsReachTheDummyClientsAndTheDevice()
    {
        var sdk = new SDKControl();
        Assert.Contains("Dummy exit App", Log(sdk.exitApp));
        sdk.trackingCPA("cpa");
        // trackingCPA records the application identifier as packagename, and RateGame opens the
        // store URL built from it.
        Assert.Equal(Application.identifier, sdk.packagename);
        sdk.RateGame();
        Assert.Equal("market://details?id=" + Application.identifier, Application.openedURL);
        Assert.Contains("position = 2", Log(() => new BannerAdControl().showBanner(2)));
        Assert.Contains("param = p", Log(() => new InterstitialAdControl().showAds("p")));
        Assert.Contains("Dummy load ad", Log(new InterstitialAdControl().LoadAndShowTimeAds));
        Assert.Contains("admob_video_ads_id = v", Log(() => new RewaredAdControl().loadRewarded("v")));
    }

    [Fact]
    public void S1_ListenerCallbacksComeBackAsEventsWithParamAndError()
    {
        var got = new List<string>();
        var i = new InterstitialAdControl();
        // Each handler records the event name, the param and the error, so the expected list
        // checks both routing and arguments.
        i.AdLoaded += (s, e) => got.Add("loaded " + e.param + e.error);
        i.AdError += (s, e) => got.Add("error " + e.param + e.error);
        i.AdDismissed += (s, e) => got.Add("dismissed " + e.param + e.error);
        ((IAdListener)i).onLoaded("a");
        ((IAdListener)i).onError("b", "!");
        ((IAdListener)i).onDismissed("c");
        var r = new RewaredAdControl();
        r.AdRewardedVideoAdFailedToLoad += (s, e) => got.Add("failed " + e.param);
        r.AdRewardedFinish += (s, e) => got.Add("rewarded");
        r.AdRewardedVideoAdLoaded += (s, e) => got.Add("video");
        r.AdRewardedVideoCloseWithoutRewarded += (s, e) => got.Add("closed");
        ((RAdListener)r).onRewardedVideoAdFailedToLoad("d");
        ((RAdListener)r).onRewarded();
        ((RAdListener)r).onRewardedVideoAdLoaded();
        ((RAdListener)r).onVideoCloseWithOutRewarded();
        var sdk = new SDKControl();
        sdk.onFinish += (s, e) => got.Add("finish");
        sdk.onError += (s, e) => got.Add("sdk error");
        ((ISDKListener)sdk).onFinish(1, "x");
        ((ISDKListener)sdk).onError("x");
        // The order matches the order of the calls, so each listener method raises its matching
        // event synchronously.
        Assert.Equal(new[] { "loaded a", "error b!", "dismissed c", "failed d", "rewarded", "video", "closed", "finish", "sdk error" }, got);
    }

    [Fact]
    public void X1_UtilStringsTrimsAndEscapesAmpersandFirst()
    {
        Assert.Equal(("", "a b"), (UtilStrings.TrimSpace(null), UtilStrings.TrimSpace(" a b ")));
        // The ampersand is escaped first, so an existing &apos; becomes &amp;apos; and the
        // apostrophe and quote added afterwards are not escaped again.
        Assert.Equal("&amp;apos; &apos;&quot;", UtilStrings.ReplaceUnsafeChars("&apos; '\""));
    }

    [Fact]
    public void X2_SpineboyInputMovesShootsAndJumpsOncePerPress()
    {
        var m = Add<SpineboyBeginnerModel>("spineboy");
        m.gameObject.AddComponent<SpineboyBeginnerInput>().model = m;
        int shots = 0;
        m.ShootEvent += () => shots++;
        // Holding left, fire and jump together for 0.5 s moves the model to x = -4.8, facing left,
        // with three shots fired and a jump in progress.
        Host.Axis("Horizontal", -1);
        Host.Hold("Fire1");
        Host.Hold("Jump");
        Run(0.5f);
        Assert.Equal(-4.8f, m.transform.position.x, 3);
        Assert.Equal((SpineBeginnerBodyState.Jumping, true, 3), (m.state, m.facingLeft, shots));
        Run(1f);
        // With jump still held, the model lands and runs rather than jumping again. Releasing the
        // axis makes it idle after one step.
        Assert.Equal(SpineBeginnerBodyState.Running, m.state);
        Host.Axis("Horizontal", 0);
        Host.Step(0.02f);
        Assert.Equal(SpineBeginnerBodyState.Idle, m.state);
    }

    [Fact]
    public void X3_ConstrainedCameraFollowsClampedAndSmoothed()
    {
        var c = Add<ConstrainedCamera>("camera");
        (c.target, c.offset, c.min, c.max) = (Go("hero", 10, 3).transform, new Vector3(0, 1, -10), new Vector3(-5, -5, -10), new Vector3(5, 5, -10));
        Host.Step(0.02f);
        // One step moves the camera a tenth of the way from the origin toward (5, 4, -10).
        Assert.Equal(new Vector3(0.5f, 0.4f, -1), c.transform.position);
    }

    class Counting : SkeletonUtilityConstraint
    {
        public int updates;
        /// <summary>
        /// Counts each DoUpdate so the test can see how often the utility drives the constraint.
        /// </summary>
        public override void DoUpdate() => updates++;
    }

    [Fact]
    public void X4_ConstraintRegistersWithTheParentUtilityWhileEnabled()
    {
        var u = Add<SkeletonUtility>("skeleton");
        var bone = Go("bone");
        bone.transform.parent = u.transform;
        var c = bone.AddComponent<Counting>();
        // Adding the constraint also gives the bone a SkeletonUtilityBone.
        Assert.NotNull(bone.GetComponent<SkeletonUtilityBone>());
        Run(0.1f);
        // 0.1 s is five steps, and the constraint is updated once per step.
        Assert.Equal(5, c.updates);
        bone.SetActive(false);
        Run(0.1f);
        // Deactivating the bone stops the updates and removes the constraint from the utility's
        // list.
        Assert.Equal(5, c.updates);
        Assert.Empty(u.constraints);
    }
}
