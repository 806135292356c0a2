/*
 * Checks units once they are spawned: mechs marching a lane, fighting, exploding and hitting a
 * core; a drone striking; bounties paying the killer's side; and bullets or mechs letting go of a
 * destroyed target. Achievement progress survives scene rebuilds, so tests compare it against a
 * baseline read first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 5, 6 and 8: mechs marching and fighting, drones striking, bounties.
/// </summary>
public class UnitTests : Scene
{
    static int Progress(string name)
    {
        return AchievementsManager.achievements.Find(a => a.name == name).progress;
    }// Progress()

    [Fact]
    public void MechsMarchMeetFightAndTheLoserExplodes()
    {
        // A long buy cooldown keeps the AI from adding mechs.
        Find<AIController>("AIController").maxBuyCD = 1000;
        Find<CoreController>("PlayerCore").MechSpawn(2);
        Find<CoreController>("EnemyCore").MechSpawn(0);
        MechStat heavy = Find<MechStat>("HeavyMech"), light = Find<MechStat>("EnemyLightMech");
        // Both bottom waypoints are set to the top one so that the two mechs take the same lane
        // and meet.
        heavy.bottomWP = heavy.topWP;
        light.bottomWP = light.topWP;
        Play("wait 1");
        Assert.True(heavy.transform.position.z > 0 && light.transform.position.z > 0);
        // Stops after 1000 frames or once the light mech is destroyed, which Unity's == reports as
        // null.
        for (int frame = 0; frame < 1000 && light != null; frame++)
        {
            Engine.Frame();
        }
        Assert.True(light == null);
        Assert.NotNull(GameObject.Find("Explosion"));
        Assert.True(heavy.mechHPcurrent < 400);
        Assert.Equal(heavy.mechHPcurrent + "/400", heavy.textHP.text);
        Assert.Equal(heavy.mechHPcurrent / 400, heavy.imageHPBar.fillAmount);
        Vector3 toCamera = (GameObject.Find("MainCamera").transform.position - heavy.textHP.transform.position).normalized;
        Assert.True(Vector3.Distance(toCamera, heavy.textHP.transform.rotation.forward) < 0.001f);

        // Moved next to the enemy core so that its attack lands there within 3 seconds.
        heavy.transform.position = new Vector3(38, 0, 1);
        Play("wait 3");
        Assert.True(Find<CoreController>("EnemyCore").currentHP < 1000);
    }

    [Fact]
    public void DroneDamagesTheOtherCoreOnceAndIsGone()
    {
        // The drop from 1000 to 900 shows that the drone hit the core once before it vanished.
        Play("press PlayerCore ClickOnMouseUp", "press DroneCard BuyUnit", "wait 11");
        Assert.Null(GameObject.Find("Drone"));
        Assert.Equal(900, Find<CoreController>("EnemyCore").currentHP);
    }

    [Fact]
    public void KilledUnitsPayTheOtherSide()
    {
        int kills = Progress("First kill"), capital = Progress("The first capital");
        Find<CoreController>("EnemyCore").MechSpawn(1);
        // 200 damage kills the enemy medium mech, so the player's money reads 1600 and the two
        // achievements move by 1 and 100.
        Find<MechStat>("EnemyMediumMech").TakeDamage(200);
        Play("wait 0.02");
        Assert.Equal("1600", Find<UnityEngine.UI.Text>("Money").text);
        Assert.Equal(kills + 1, Progress("First kill"));
        Assert.Equal(capital + 100, Progress("The first capital"));

        Find<CoreController>("PlayerCore").MechSpawn(0);
        Find<MechStat>("LightMech").TakeDamage(100);
        Play("wait 0.02");
        // A player mech's death pays the AI 50 (9500 to 9550) and leaves the player's 1600
        // unchanged.
        Assert.Equal(9550, Find<AIShopPanel>("AIShopPanel").currentMoney);
        Assert.Equal(1600, Find<ShopPanel>("ShopPanel").currentMoney);

        // Rebuilding while an enemy mech is alive counts no kill and leaves achievement progress
        // as it was.
        Find<CoreController>("EnemyCore").MechSpawn(1);
        GameScene.Build();
        Assert.Equal(kills + 1, Progress("First kill"));
        Assert.Equal(capital + 100, Progress("The first capital"));
    }

    [Fact]
    public void BulletAndMechDropATargetThatIsDestroyed()
    {
        Play("click -30 5", "press TowerCard0 BuyTower");
        Find<CoreController>("EnemyCore").MechSpawn(0);
        Find<CoreController>("PlayerCore").MechSpawn(0);
        Collider target = Find<Collider>("EnemyLightMech");
        MechStat mech = Find<MechStat>("LightMech");
        // The bullet and the mech both hold a target that is destroyed before the next frame. The
        // bullet must vanish, and the mech must march on.
        Find<TowerController>("Tower").Attack(target);
        Object.Destroy(target.gameObject);
        Play("wait 0.02");
        float lane = System.Math.Abs(mech.transform.position.z);
        mech.fight = true;
        mech.curCollider = target;
        Play("wait 0.02");
        Assert.Null(GameObject.Find("Bullet"));
        Assert.True(System.Math.Abs(mech.transform.position.z) > lane);
    }
}
