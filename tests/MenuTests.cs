using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void StartsOnTheStartPanelWithSavedProgress()
    {
        Data.gold = 340;
        Data.SaveData();
        Restart();
        string screen = Do("show");
        Assert.Contains("button Play", screen);
        Assert.DoesNotContain("Derby", screen);
        Do("tap Play");
        Assert.Equal("340", TextOf("GoldText"));
    }
}
