using UnityEngine;
using Xunit;

public class JobTests
{
    [Fact]
    public void Mission_timer_counts_down_to_zero_and_stops()
    {
        Engine.Reset();
        var timer = new GameObject("mission").AddComponent<mission>();
        timer.myTimer = 0.05f;
        Engine.Frame();
        Assert.Equal(0.03f, timer.myTimer, 4);
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(0f, timer.myTimer);
    }
}
