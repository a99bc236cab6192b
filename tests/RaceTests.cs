using UnityEngine;
using Xunit;
using static Play;

public class RaceTests
{
    [Fact]
    public void PassingTheWaypointsInOrderCountsALap()
    {
        Level(4);
        Do("wait 0.1");
        Assert.Equal("0", Text("Level4/Lap"));
        Do("move Car1 100 0 100", "wait 0.1");
        Assert.Equal("0", Text("Level4/Lap"));
        DriveLap();
        Assert.Equal("1", Text("Level4/Lap"));
        Assert.Equal("3", Text("Level4/TotalLaps"));
    }
}
