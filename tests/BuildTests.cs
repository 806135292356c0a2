/*
 * Plays scripted clicks, button presses and waits against the scene, then checks panels, prices,
 * positions and achievement progress. Objects are read by name; GameObject.Find only returns
 * active objects, so a null result means that no active object has the name, which is how a closed
 * panel shows. The tests cover building on a platform, buying units with enough and too little
 * money, and a tower fighting a mech.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 3, 4 and 7: building towers, buying units, and towers defending.
/// </summary>
public class BuildTests : Scene
{
    [Fact]
    public void ClickedPlatformGetsTheBoughtTowerAndIsThenTaken()
    {
        // The progress is read first so the later check is relative, whatever earlier tests left
        // in this static list.
        float builtTowers = AchievementsManager.achievements.Find(a => a.name == "1 tower builded").progress;
        Play("click -30 5", "click -20 -5");
        Assert.NotNull(GameObject.Find("StructureBuildPanel"));
        // The camera looks straight down, so screen point (-20, -5) lies over world (-20, 0, -5),
        // where the tower is later built.
        Assert.Equal(3, Find<PlatformInterface>("PlatformInterface").platformNumberControl);
        Play("press TowerCard1 BuyTower");
        Assert.Equal(500, Find<ShopPanel>("ShopPanel").currentMoney);
        Assert.Null(GameObject.Find("StructureBuildPanel"));
        Assert.Equal("(-20.0, 0.0, -5.0)", GameObject.Find("BigTower").transform.position.ToString());
        Assert.Equal(builtTowers + 1, AchievementsManager.achievements.Find(a => a.name == "1 tower builded").progress);

        // A platform that already holds a tower opens no build panel.
        Play("click -20 -5");
        Assert.Null(GameObject.Find("StructureBuildPanel"));
        Play("click 30 5");
        Assert.Null(GameObject.Find("StructureBuildPanel"));
        Play("click -30 5", "press TowerCard1 BuyTower");
        Assert.Equal(500, Find<ShopPanel>("ShopPanel").currentMoney);
        Assert.NotNull(GameObject.Find("StructureBuildPanel"));
        Assert.True(Find<PlatformController>("Platform0").buildCheck);
    }

    [Fact]
    public void BoughtUnitsSpawnAtThePlayersCore()
    {
        Play("press PlayerCore ClickOnMouseUp");
        Assert.NotNull(GameObject.Find("UnitBuildPanel"));
        Play("press HeavyMechCard BuyUnit");
        Assert.Null(GameObject.Find("UnitBuildPanel"));
        Assert.Equal("(-36.0, 0.0, 0.0)", GameObject.Find("HeavyMech").transform.position.ToString());
        Play("press PlayerCore ClickOnMouseUp", "press DroneCard BuyUnit");
        // The drone appears at the same spot as the heavy mech, but 8 units higher.
        Assert.Equal("(-36.0, 8.0, 0.0)", GameObject.Find("Drone").transform.position.ToString());
        Assert.Equal(800, Find<ShopPanel>("ShopPanel").currentMoney);

        // The money is set directly, so the purchase below finds too little and leaves money and
        // panel as they were.
        Find<ShopPanel>("ShopPanel").currentMoney = 50;
        Play("press PlayerCore ClickOnMouseUp", "press LightMechCard BuyUnit");
        Assert.Null(GameObject.Find("LightMech"));
        Assert.NotNull(GameObject.Find("UnitBuildPanel"));
        Assert.Equal(50, Find<ShopPanel>("ShopPanel").currentMoney);
    }

    [Fact]
    public void TowerShootsAMechInRangeAndItsFallFreesThePlatform()
    {
        Play("click -30 5", "press TowerCard0 BuyTower");
        Find<CoreController>("EnemyCore").MechSpawn(2);
        MechStat mech = Find<MechStat>("EnemyHeavyMech");
        // This places the mech 3 units from the tower built at world (-30, 0, 5).
        mech.transform.position = new Vector3(-30, 0, 8);
        Play("wait 0.5");
        Assert.Equal(375, mech.mechHPcurrent);
        Play("wait 10");
        Assert.Null(GameObject.Find("Tower"));
        Assert.True(mech.mechHPcurrent < 400);
        Assert.True(Find<PlatformController>("Platform0").buildCheck);
        Play("click -30 5");
        Assert.NotNull(GameObject.Find("StructureBuildPanel"));
    }
}
