/*
 * Builds the whole battle scene from code and then turns each typed line into one engine action.
 * Build makes the cores, the unit, tower and bullet prefabs, the platforms, the shop cards and the
 * windows, and sets each component's fields directly. Prefabs leave the scene through
 * Engine.Prefab, so only their clones take part in play. Build must run before Command, because
 * the scene loads only on the first frame, and a wait, click or key command is what runs that
 * frame. The camera transform and the two effect prefabs are shared state: Build sets them first,
 * and the helper builders read them afterwards.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Unity's part: builds the battle scene in code, as Unity would load it, and carries out the player's
/// typed commands on it. The player's core is at x = -40, the enemy's at x = 40; the lanes run at z = 10
/// and z = -10; the camera looks down, so a click at (x, z) lands on that world point.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// This list is printed whenever a line matches none of the commands.
    /// </summary>
    public const string Commands = "Commands: wait S | click X Z | press OBJECT METHOD | key NAME | leaderboard | show";

    // The player's platforms, by platformNumber, and the enemy's.
    static readonly float[,] playerPlatforms = { { -30, 5 }, { -30, -5 }, { -20, 5 }, { -20, -5 } };
    static readonly float[,] enemyPlatforms = { { 30, 5 }, { 30, -5 } };

    // Light, medium and heavy mechs, then the drone.
    static readonly float[] UnitCosts = { 100, 200, 400, 300 };
    static readonly float[] MechHP = { 100, 200, 400 };
    static readonly float[] MechDamage = { 10, 20, 40 };
    static readonly float[] MechSpeed = { 5, 4, 3 };
    const float DroneDamage = 100;

    /// <summary>
    /// Build sets this before any HPBar call reads it, so every HP bar is given this camera.
    /// </summary>
    static Transform cameraTransform;
    static GameObject explosion, particle;

    /// <summary>Unloads what ran before and builds the scene; the first frame loads it.</summary>
    public static void Build()
    {
        // Reset comes first so that a second Build keeps none of the earlier scene's objects,
        // resources or layers, and so that time scale is back to 1.
        Engine.Reset();
        // These names are what Other hands out as layerNameForAttack, and the numbers match what
        // Side puts on each side's objects.
        Engine.AddLayer("Player", 8);
        Engine.AddLayer("Enemy", 9);
        // The camera sits 50 units above the origin, and clicks are cast from it.
        cameraTransform = Make("MainCamera", null, 0, 50, 0).AddComponent<Camera>().transform;
        Make("EventSystem").AddComponent<EventSystem>();
        // Both effects become prefabs at once, so Units and Tower only pass the references on.
        explosion = Engine.Prefab(Make("Explosion"));
        particle = Engine.Prefab(Make("Particle"));

        ShopPanel shop = Make("ShopPanel").AddComponent<ShopPanel>();
        shop.moneyText = Label("Money", shop.gameObject, "");
        AIShopPanel aiShop = Make("AIShopPanel").AddComponent<AIShopPanel>();
        GameObject platformInterface = Make("PlatformInterface");
        GameObject structurePanel = Make("StructureBuildPanel", platformInterface);
        GameObject unitPanel = Make("UnitBuildPanel", platformInterface);

        // Only the player's core gets the build panels; the enemy core gets null for both.
        CoreController playerCore = Core("PlayerCore", false, -40, unitPanel, platformInterface);
        CoreController enemyCore = Core("EnemyCore", true, 40, null, null);
        // Each side's units are given the opposite core, because the drone's last waypoint is made
        // as that core's child.
        playerCore.unit = Units(false, enemyCore);
        enemyCore.unit = Units(true, playerCore);

        PlatformInterface build = platformInterface.AddComponent<PlatformInterface>();
        build.structureBuildPanel = structurePanel;
        build.unitBuildPanel = unitPanel;
        build.playerCore = playerCore.gameObject;
        // The level is the index into this array: 0 is Tower and 1 is BigTower. Every player
        // platform shares the array.
        GameObject[] playerTowers = { Tower("Tower", false, 300, 25), Tower("BigTower", false, 600, 50) };
        build.platforms = Platforms("Platform", false, playerPlatforms, playerTowers, platformInterface, structurePanel);
        GameObject[] enemyPlatformObjects = Platforms("EnemyPlatform", true, enemyPlatforms, new[] { Tower("EnemyTower", true, 300, 25) }, null, null);
        // There is one card per tower level, costing 500 × (level + 1): 500 for Tower and 1000 for
        // BigTower. Its stats are copied from the prefab's TowerController.
        for (int level = 0; level < playerTowers.Length; level++)
        {
            TowerController tower = playerTowers[level].GetComponent<TowerController>();
            TowerCard card = Card<TowerCard>("TowerCard" + level, structurePanel, 500 * (level + 1));
            card.towerLevel = level;
            card.damageBonus = tower.damage;
            card.maxHP = tower.maxHP;
        }
        // The order must match the UnitCosts indices, because number is both the cost index and
        // unitNumber.
        string[] cards = { "LightMechCard", "MediumMechCard", "HeavyMechCard", "DroneCard" };
        for (int number = 0; number < cards.Length; number++)
        {
            UnitCard card = Card<UnitCard>(cards[number], unitPanel, UnitCosts[number]);
            card.unitNumber = number;
            card.drone = number == 3;
            // The drone card shows damage 100 and "-" for HP, since the drone is given no HP.
            card.damageBonus = "" + (number == 3 ? DroneDamage : MechDamage[number]);
            card.maxHP = number == 3 ? "-" : "" + MechHP[number];
        }
        // The panels start hidden, with their cards already built under them.
        structurePanel.SetActive(false);
        unitPanel.SetActive(false);

        AIController ai = Make("AIController").AddComponent<AIController>();
        ai.lightMechCost = UnitCosts[0];
        ai.mediumMechCost = UnitCosts[1];
        ai.heavyMechCost = UnitCosts[2];
        ai.droneCost = UnitCosts[3];
        // This equals the first tower card's cost.
        ai.towerCost = 500;
        ai.maxBuyCD = 4;
        // The AI gets the enemy platforms and the enemy core, not the player's.
        ai.platformEnemy = enemyPlatformObjects;
        ai.coreEmeny = enemyCore.gameObject;
        ai.aiShopPanel = aiShop.gameObject;

        // Its startPanel is its own object, so the labels below are parented under it.
        FakeFindPlayers find = Make("FindPlayers").AddComponent<FakeFindPlayers>();
        find.aiController = ai.gameObject;
        find.startPanel = find.gameObject;
        find.findText = Label("FindText", find.gameObject, "Searching for an opponent...");
        find.playerNameText = Label("PlayerName", find.gameObject, "");
        find.enemyNameText = Label("EnemyName", find.gameObject, "");
        find.playerNameText.gameObject.SetActive(false);
        find.enemyNameText.gameObject.SetActive(false);
        find.maxStartCD = 3;

        GameObject window;
        // Window returns the controller and hands back its hidden child window through out. The
        // same window variable is reused for each window that follows.
        GameMenu menu = Window<GameMenu>("GameMenu", "EndPanel", out window);
        menu.endPanel = window;
        menu.resultText = Label("Result", window, "");
        AchievementsUI achievements = Window<AchievementsUI>("AchievementsUI", "ProfileWindow", out window);
        achievements.window = window;
        achievements.listText = Label("AchievementList", window, "");
        SharingUI sharing = Window<SharingUI>("SharingUI", "SharingWindow", out window);
        sharing.window = window;
        sharing.facebookText = Label("FacebookText", window, "");
        sharing.twitterText = Label("TwitterText", window, "");
        // The shop title lands under ShopWindow, because this call set window last.
        Window<ShopUI>("ShopUI", "ShopWindow", out window).window = window;
        Label("ShopTitle", window, "Shop");
        Make("NotificationDebug").AddComponent<NotificationDebug>().icon = new Sprite();
        GameObject leaderboard = Make("MultiplayerPanel");
        leaderboard.AddComponent<MultiplayerPanel>();
        leaderboard.AddComponent<Canvas>();
        Label("Leaderboard", leaderboard, "Leaderboard");
        // Store removes the panel from the scene and keeps it as a resource under this path.
        Engine.Store("MultiplayerPanel", leaderboard);
    }// Build()

    /// <summary>Carries out one typed command; a line that is none prints the list.</summary>
    public static void Command(string line)
    {
        // RemoveEmptyEntries stops repeated spaces from producing empty words that would change
        // the word count.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float x = 0, z = 0;
        KeyCode key;
        // numbers is true when word 1 parses and, if there is a third word, it parses too. With
        // two words z stays 0. The invariant culture means "1.5" always parses with a dot.
        bool numbers = word.Length > 1 && float.TryParse(word[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
            && (word.Length < 3 || float.TryParse(word[2], NumberStyles.Float, CultureInfo.InvariantCulture, out z));
        // The key is the verb plus the word count, so "click 3 4" becomes "click 3". A verb with
        // the wrong number of words falls through to the list, and an empty line gives "".
        string command = word.Length == 0 ? "" : word[0] + " " + word.Length;
        if (command == "wait 2" && numbers)
        {
            // wait S runs round(S / 0.02) frames; for example, 1 runs 50 frames. Any S below 0.01
            // runs none.
            Engine.Run(x);
        }
        else if (command == "click 3" && numbers)
        {
            // The screen point (X, Z) is passed on, which the downward camera maps to world (x,
            // z).
            Engine.Click(x, z);
        }
        else if (command == "press 3" && GameObject.Find(word[1]) != null)
        {
            // Find must succeed before the message is sent, or the line falls to the "No active
            // object" reply.
            GameObject.Find(word[1]).SendMessage(word[2]);
        }
        else if (command == "key 2" && Enum.TryParse(word[1], out key))
        {
            // The key is down for exactly one frame; for example, "key Escape" does this.
            Engine.Press(key);
        }
        else if (command == "leaderboard 1")
        {
            MultiplayerPanel.ShowLeaderboard();
        }
        else if (command == "show 1")
        {
            // This prints every Text with its world position, adding its x scale when that is not
            // 1.
            foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
            {
                float size = text.transform.localScale.x;
                Console.WriteLine(text.gameObject.name + " " + text.transform.position + (size != 1 ? " size " + size : "") + ": " + text.text);
            }
        }
        else
        {
            Console.WriteLine(command.StartsWith("press") ? "No active object " + word[1] + ". " + Commands : Commands);
        }
    }// Command()

    /// <summary>
    /// With a null parent the object is a root, so its local position is also its world position.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, int layer = 0)
    {
        GameObject go = new GameObject(name) { layer = layer };
        go.transform.SetParent(parent == null ? null : parent.transform);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }// Make()

    static Text Label(string name, GameObject parent, string text, float y = 0)
    {
        Text label = Make(name, parent, 0, y).AddComponent<Text>();
        label.text = text;
        return label;
    }// Label()

    static SphereCollider Sphere(GameObject go, float radius, bool trigger)
    {
        SphereCollider sphere = go.AddComponent<SphereCollider>();
        sphere.radius = radius;
        sphere.isTrigger = trigger;
        return sphere;
    }// Sphere()

    /// <summary>
    /// This gives 8 for the player and 9 for the enemy, matching the AddLayer calls.
    /// </summary>
    static int Side(bool enemy) { return enemy ? 9 : 8; }

    /// <summary>
    /// This is the opposite side's layer name, so radars, bullets and drones aim at the other side.
    /// </summary>
    static string Other(bool enemy) { return enemy ? "Player" : "Enemy"; }

    /// <summary>An HP text and bar that faces the camera.</summary>
    static Text HPBar(string name, GameObject parent, float y, out Image bar)
    {
        Text text = Label(name, parent, "", y);
        bar = text.gameObject.AddComponent<Image>();
        text.gameObject.AddComponent<LoockToCamera>().mainCamera = cameraTransform;
        return text;
    }// HPBar()

    static CoreController Core(string name, bool enemy, float x, GameObject unitPanel, GameObject platformInterface)
    {
        // The collider is a non-trigger sphere of radius 3, which triggers can detect.
        GameObject go = Make(name, null, x, 0, 0, Side(enemy));
        Sphere(go, 3, false);
        CoreController core = go.AddComponent<CoreController>();
        core.enemy = enemy;
        core.maxHP = 1000;
        core.textHP = HPBar(name + "HP", go, 4, out core.imageHPBar);
        // The spawn points sit 4 units toward the other core: the player's is at x = -36 and the
        // enemy's at 36. The drone point is also 8 units up.
        core.mechSpawnPoint = Make("MechSpawnPoint", go, enemy ? -4 : 4);
        core.droneSpawnPoint = Make("DroneSpawnPoint", go, enemy ? -4 : 4, 8);
        core.unitBuildPanel = unitPanel;
        core.platformControlPanel = platformInterface;
        return core;
    }// Core()

    /// <summary>One side's light, medium and heavy mech prefabs and its drone prefab in slot 3.</summary>
    static GameObject[] Units(bool enemy, CoreController target)
    {
        float direction = enemy ? -1 : 1;
        // For the player (direction 1), the lane at z = 10 gives waypoints (-30, 0, 10), (30, 0,
        // 10) and (34, 0, 0), so both lanes meet at x = 34. The enemy gets the same points
        // mirrored in x.
        Transform[][] lanes = new[] { 10f, -10f }.Select(lane => new[] { -30 * direction, 30 * direction, 34 * direction }
            .Select((x, i) => Make("Waypoint", null, x, 0, i < 2 ? lane : 0).transform).ToArray()).ToArray();
        GameObject[] units = new GameObject[4];
        string[] names = { "LightMech", "MediumMech", "HeavyMech" };
        for (int i = 0; i < 3; i++)
        {
            string name = (enemy ? "Enemy" : "") + names[i];
            GameObject go = Make(name, null, 0, 0, 0, Side(enemy));
            // This non-trigger body is what the other side's radars and bullets overlap.
            Sphere(go, 0.5f, false);
            MechStat mech = go.AddComponent<MechStat>();
            mech.explosionParticlePrefab = explosion;
            mech.mechHPmax = MechHP[i];
            mech.mechSpeed = MechSpeed[i];
            mech.distanceToAttack = 2;
            mech.distanceToWP = 1;
            mech.topWP = lanes[0];
            mech.bottomWP = lanes[1];
            mech.textHP = HPBar(name + "HP", go, 2, out mech.imageHPBar);
            go.AddComponent<NavMeshAgent>().speed = MechSpeed[i];
            Animator animator = go.AddComponent<Animator>();
            animator.eventBool = "attack";
            animator.clipLength = 1;
            animator.eventMethod = "Attacking";
            MoneyTake bounty = go.AddComponent<MoneyTake>();
            bounty.enemy = enemy;
            // The bounty is half the unit's cost: 50, 100 or 200.
            bounty.moneyReward = UnitCosts[i] / 2;
            // The radar is on Ignore Raycast, so a click is meant to hit the mech rather than its
            // radius-6 trigger.
            GameObject radar = Make("Radar", go, 0, 0, 0, LayerMask.NameToLayer("Ignore Raycast"));
            Sphere(radar, 6, true);
            radar.AddComponent<RadarTrigger>().layerNameForAttack = Other(enemy);
            Weapon weapon = Make("Weapon", go).AddComponent<Weapon>();
            weapon.damage = MechDamage[i];
            weapon.damagePosition = weapon.transform;
            weapon.damageRadius = 2;
            // This is the other side's layer number, 8 or 9, used as it stands.
            weapon.damageMask = Side(!enemy);
            // The finished mech, with its radar and weapon children, becomes a prefab.
            units[i] = Engine.Prefab(go);
        }
        // The drone flies above everything, then down into the other core.
        GameObject drone = Make(enemy ? "EnemyDrone" : "Drone");
        // The drone's collider is a trigger, so physics reports it overlapping non-trigger bodies
        // such as the target core.
        Sphere(drone, 0.5f, true);
        DroneStat stat = drone.AddComponent<DroneStat>();
        stat.particlePrefab = particle;
        stat.layerNameForAttack = Other(enemy);
        stat.droneDamage = DroneDamage;
        stat.droneSpeed = 8;
        // For the player, the drone heads first to (34, 8, 0) and then to the enemy core's child
        // at local (0, 1, 0), which is world (40, 1, 0).
        stat.wpDrone = new[] { Make("DroneWaypoint", null, 34 * direction, 8), Make("DroneWaypoint", target.gameObject, 0, 1) };
        // Slot 3 matches DroneCard's unitNumber 3.
        units[3] = Engine.Prefab(drone);
        return units;
    }// Units()

    static GameObject Tower(string name, bool enemy, float hp, float damage)
    {
        GameObject go = Make(name, null, 0, 0, 0, Side(enemy));
        Sphere(go, 1, false);
        TowerController tower = go.AddComponent<TowerController>();
        tower.explosionParticlePrefab = explosion;
        tower.maxAttackCD = 1;
        tower.maxHP = hp;
        tower.damage = damage;
        tower.speed = 20;
        tower.spawnPoint = Make("Muzzle", go, 0, 2);
        tower.textHP = HPBar(name + "HP", go, 3, out tower.imageHPBar);
        GameObject radar = Make("Radar", go, 0, 0, 0, LayerMask.NameToLayer("Ignore Raycast"));
        Sphere(radar, 8, true);
        radar.AddComponent<TowerRadarTrigger>().layerNameForAttack = Other(enemy);
        // The bullet is its own root prefab, outside the tower's tree. Cloning a tower therefore
        // leaves tower.bullet pointing at this one prefab.
        GameObject bullet = Make("Bullet", null, 0, 0, 0, LayerMask.NameToLayer("Ignore Raycast"));
        Sphere(bullet, 0.3f, true);
        bullet.AddComponent<Bullet>().particlePrefab = particle;
        bullet.GetComponent<Bullet>().layerNameForAttack = Other(enemy);
        tower.bullet = Engine.Prefab(bullet);
        return Engine.Prefab(go);
    }// Tower()

    static GameObject[] Platforms(string name, bool enemy, float[,] places, GameObject[] towers, GameObject platformInterface, GameObject structurePanel)
    {
        GameObject[] platforms = new GameObject[places.GetLength(0)];
        for (int i = 0; i < platforms.Length; i++)
        {
            // Enemy platforms go on layer 9; the player's stay on layer 0.
            platforms[i] = Make(name + i, null, places[i, 0], 0, places[i, 1], enemy ? Side(true) : 0);
            Sphere(platforms[i], 1.5f, true);
            PlatformController platform = platforms[i].AddComponent<PlatformController>();
            platform.platformNumber = i;
            platform.enemy = enemy;
            // Every platform gets the same towers array, and its platformNumber indexes the shared
            // platforms list.
            platform.tower = towers;
            platform.platformControlPanel = platformInterface;
            platform.structureBuildPanel = structurePanel;
        }
        return platforms;
    }// Platforms()

    /// <summary>A shop card with its damage, HP and cost texts.</summary>
    static T Card<T>(string name, GameObject panel, float cost) where T : MonoBehaviour, new()
    {
        GameObject go = Make(name, panel);
        T card = go.AddComponent<T>();
        typeof(T).GetField("cost").SetValue(card, cost);
        foreach (string field in new[] { "damageText", "hpText", "costText" })
        {
            // The labels are named after the card and the field, such as "TowerCard0.damageText".
            typeof(T).GetField(field).SetValue(card, Label(name + "." + field, go, ""));
        }
        return card;
    }// Card()

    static T Window<T>(string name, string windowName, out GameObject window) where T : MonoBehaviour, new()
    {
        GameObject go = Make(name);
        // The Canvas goes on the same object as T, where the window classes look it up in Awake.
        go.AddComponent<Canvas>();
        window = Make(windowName, go);
        // The window stays hidden until its controller shows it.
        window.SetActive(false);
        return go.AddComponent<T>();
    }// Window()
}// class GameScene
