/*
 * Checks a match from start to end, each test starting from the scene built with the random seed
 * 7. The name panel comes first and starts the AI later. The AI buys only what its money covers
 * and earns more from kills, and a fallen core pauses the game until Replay. Static state that a
 * test changes is put back before its asserts.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Jobs 1, 2 and 9: the match start, the AI opponent, the match end and replay.
/// </summary>
public class MatchTests : Scene
{
    [Fact]
    public void MatchStartShowsBothNamesThenStartsTheAI()
    {
        // The name is set before rebuilding so that the new panel shows it, and it is reset right
        // after so that later tests build with "Player".
        AppInfo.Instance.PlayerName = "Alice";
        GameScene.Build();
        Play("wait 3.1");
        AppInfo.Instance.PlayerName = "Player";
        Assert.Equal("VS", Find<Text>("FindText").text);
        Assert.Equal("Alice", Find<Text>("PlayerName").text);
        Assert.Contains(Find<Text>("EnemyName").text, new[] { "Ironclad", "Viper", "Nova", "Kestrel", "Bastion", "Rook" });
        Assert.False(Find<AIController>("AIController").startGame);
        // At 3.1 seconds the AI is still idle; 4 more seconds remove the name panel and start it.
        Play("wait 4");
        Assert.Null(GameObject.Find("FindPlayers"));
        Assert.True(Find<AIController>("AIController").startGame);
    }

    [Fact]
    public void AIBuildsItsOpeningTowerThenBuysUnitsAndTowers()
    {
        // The opening tower is already up: buildCheck false marks a used platform, and 9500 is the
        // money left after it.
        Assert.False(Find<PlatformController>("EnemyPlatform1").buildCheck);
        Assert.Equal("(30.0, 0.0, -5.0)", GameObject.Find("EnemyTower").transform.position.ToString());
        Assert.Equal(9500, Find<AIShopPanel>("AIShopPanel").currentMoney);
        bool drone = false;
        for (int frame = 0; frame < 2000; frame++)
        {
            Engine.Frame();
            // Or-ed on every frame because a drone is gone after its strike.
            drone |= GameObject.Find("EnemyDrone") != null;
        }
        Assert.True(drone);
        Assert.False(Find<PlatformController>("EnemyPlatform0").buildCheck);
        Assert.Contains(Object.FindObjectsOfType<MechStat>(), mech => mech.GetComponent<MoneyTake>().enemy);
        Assert.True(Find<CoreController>("PlayerCore").currentHP < 1000);
        Assert.True(Find<AIShopPanel>("AIShopPanel").currentMoney < 9500);
    }

    [Fact]
    public void AIBuysNothingItsMoneyDoesNotCover()
    {
        AIController ai = Find<AIController>("AIController");
        // All five costs are raised above the 9500 the AI holds.
        ai.lightMechCost = ai.mediumMechCost = ai.heavyMechCost = ai.droneCost = ai.towerCost = 100000;
        Play("wait 30");
        Assert.Equal(9500, Find<AIShopPanel>("AIShopPanel").currentMoney);
        Assert.True(Find<PlatformController>("EnemyPlatform0").buildCheck);
        Assert.Empty(Object.FindObjectsOfType<MechStat>());
        Assert.Empty(Object.FindObjectsOfType<DroneStat>());
    }

    [Fact]
    public void AIOutOfMoneyBuysAgainOnceBountiesCoverACost()
    {
        AIShopPanel aiShop = Find<AIShopPanel>("AIShopPanel");
        Find<AIController>("AIController").maxBuyCD = 0;
        Play("wait 10");
        Assert.Equal(0, aiShop.currentMoney);
        // With no cooldown the AI has spent down to 0. Each player light mech killed pays it 50,
        // and the 100 from two kills is spent back to 0 on one mech.
        for (int kill = 0; kill < 2; kill++)
        {
            Find<CoreController>("PlayerCore").MechSpawn(0);
            Find<MechStat>("LightMech").TakeDamage(100);
            Play("wait 0.02");
        }
        int mechs = Object.FindObjectsOfType<MechStat>().Length;
        Play("wait 1");
        Assert.Equal(0, aiShop.currentMoney);
        Assert.Equal(mechs + 1, Object.FindObjectsOfType<MechStat>().Length);
    }

    [Fact]
    public void FallenCoreEndsTheMatchAndReplayRestoresBothCores()
    {
        CoreController player = Find<CoreController>("PlayerCore"), enemy = Find<CoreController>("EnemyCore");
        enemy.TakeDamage(1000);
        Assert.Equal("Victory", Find<Text>("Result").text);
        Assert.Equal(0, Time.timeScale);
        Play("press GameMenu Replay");
        Assert.Null(GameObject.Find("EndPanel"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("1000/1000", enemy.textHP.text);

        // The core falls while the culture is Russian, so the result text is localised. Two hits
        // of 600 exceed the core's 1000 HP.
        CultureInfo.CurrentCulture = new CultureInfo("ru-RU");
        player.TakeDamage(600);
        player.TakeDamage(600);
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Assert.Equal("Поражение", Find<Text>("Result").text);
        Play("wait 1", "press GameMenu Replay", "wait 1");
        Assert.Equal(1000, player.currentHP);
        Assert.Equal(1, Time.timeScale);
    }
}
