using UnityEngine;
using Xunit;

public class LevelPlayTests : Scene
{
    [Fact]
    public void L5_StarIsTakenForScore()
    {
        var p = Level();
        var star = Go("star", 0, 0, "star");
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
}
