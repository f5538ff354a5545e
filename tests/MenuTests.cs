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

public class MenuPanelTests : GameTest
{
    [Fact]
    public void RaceTypeButtonsSetTypeAndCarAndBackReturnsToTheirPanel()
    {
        Do("tap Play", "tap Derby", "tap Type1");
        Assert.Equal(1, Data.typeRaceId);
        Assert.Equal(2, Data.selectedCarId);
        Assert.Contains("button LevelButton1", Do("show"));
        Do("tap Back");
        Assert.True(Object("Type2").activeInHierarchy);
        Do("tap BackToMain", "tap Monsters", "tap Type4");
        Assert.Equal(4, Data.typeRaceId);
        Assert.Equal(3, Data.selectedCarId);
        Do("tap Back");
        Assert.Contains("button Type5", Do("show"));
        Do("tap BackToMain", "tap BackToStart");
        Assert.Contains("button Play", Do("show"));
    }

    [Fact]
    public void LevelsOpenByRaceTypeAndLeadToTheUpgradePanel()
    {
        Data.countPossibleRaces[0] = 2;
        Do("tap Play", "tap Derby", "tap Type0");
        Assert.Equal("tapped LevelButton3", Do("tap LevelButton3"));
        Assert.Equal(2, Data.raceId);
        Assert.Contains("button Race", Do("show"));
        Do("tap Back");
        Assert.Equal("LevelButton4 is locked", Do("tap LevelButton4"));
        Do("tap Back", "tap Type1");
        Assert.Equal("LevelButton2 is locked", Do("tap LevelButton2"));
        Assert.Equal("no Nowhere on the screen", Do("tap Nowhere"));
        Assert.StartsWith("unknown command", Do("jump"));
    }

    [Fact]
    public void RewardedVideoPaysTwentyGoldUnlessTheSpinWheelShows()
    {
        Do("tap Play", "tap Earn");
        Assert.Equal(20, Data.gold);
        Assert.Equal("20", TextOf("GoldText"));
        Restart();
        Assert.Equal(20, Data.gold);
        Do("tap Play");
        MenuController.instance.SpinWheelGO.SetActive(true);
        Do("tap Earn");
        Assert.Equal(20, Data.gold);
    }

    [Fact]
    public void UpgradesCostMoreEachLevelAndStopAtTheCap()
    {
        Data.gold = 200;
        Do("tap Play", "tap Derby", "tap Type2", "tap LevelButton1", "tap UpgradeHealth");
        Assert.Equal(1, Data.cars[0].upgradesLevels[0]);
        Assert.Equal(150, Data.gold);
        Assert.Equal("70", TextOf("HealthCost"));
        Assert.Equal("2/10", TextOf("HealthLevel"));
        Assert.Equal("150", TextOf("GoldText"));
        Data.gold = 250;
        Data.cars[0].upgradesLevels[1] = 8;
        Do("tap Back", "tap LevelButton1", "tap UpgradeSpeed");
        Assert.Equal(9, Data.cars[0].upgradesLevels[1]);
        Assert.Equal("UpgradeSpeed is hidden", Do("tap UpgradeSpeed"));
        Assert.Equal("UpgradeHandling is locked", Do("tap UpgradeHandling"));
    }

    [Fact]
    public void ColourWrapsAroundAndIsSaved()
    {
        Do("tap Play", "tap Derby", "tap Type0", "tap LevelButton1", "tap ColorLeft");
        Assert.Equal(3, Data.selectedCarColorId);
        Assert.Equal("car1color3", Get<MeshFilter>("CarModel1").sharedMesh.name);
        Assert.Equal(new Color(1, 1, 0), Get<Image>("ColorImage").color);
        Do("tap ColorRight");
        Assert.Equal(0, Data.selectedCarColorId);
        Restart();
        Assert.Equal(0, Data.selectedCarColorId);
    }

    [Fact]
    public void ShopBrowsesBuysWithGoldAndSelects()
    {
        Data.gold = 600;
        Data.cars[1].bought = Data.cars[2].bought = false;
        Data.SaveData();
        Restart();
        Do("tap Play", "tap ShopRight");
        Assert.Equal("Offroad", TextOf("CarName"));
        Assert.Equal("500", TextOf("Cost"));
        Assert.True(Get<ShopItemRotator>("ShopOffroad").enabled);
        Do("tap Buy");
        Assert.Equal(100, Data.gold);
        Assert.Equal("GO!", TextOf("Cost"));
        Assert.Equal("100", TextOf("GoldText"));
        Restart();
        Do("tap Play", "tap ShopRight");
        Assert.Equal("GO!", TextOf("Cost"));
        Do("tap Buy");
        Assert.Equal(1, Data.selectedCarId);
        Do("tap ShopRight");
        Assert.Equal("Buy is locked", Do("tap Buy"));
        Do("tap ShopRight");
        Assert.Equal("ShopRight is locked", Do("tap ShopRight"));
        Do("tap ShopLeft", "tap ShopLeft", "tap ShopLeft");
        Assert.Equal("Truck", TextOf("CarName"));
        Assert.Equal("ShopLeft is locked", Do("tap ShopLeft"));
        Do("tap ShopRight", "tap ShopRight", "tap Derby", "tap BackToMain");
        Assert.Equal(new[] { true, true, false, false }, System.Array.ConvertAll(Get<Shop>("Shop").shopObjects, item => item.activeSelf));
    }

    [Fact]
    public void MoreGamesAndRateUsOpenTheStore()
    {
        Do("tap Play", "tap MoreGames", "tap RateUs");
        Assert.Contains("Open URL: market://search?q=pub:Alpha+Apps", output.ToString());
        Assert.Contains("Open URL: market://details?id=com.alphaappsco.carderby", output.ToString());
    }

    [Fact]
    public void RaceStartsThroughTheLoadingScene()
    {
        PlayerData kept = Data;
        Do("tap Play", "tap Derby", "tap Type0", "tap LevelButton1", "tap Race");
        Assert.StartsWith("scene: loading", Do("show"));
        Do("wait 0.04");
        Assert.True(Get<Slider>("LoadingBar").value > 0);
        Do("wait 0.2");
        Assert.StartsWith("scene: game", Do("show"));
        Assert.Same(kept, Data);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<PlayerData>());
    }
}
