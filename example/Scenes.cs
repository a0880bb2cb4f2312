// The host's part of the example: each scene's objects and Inspector fields, built as the scene
// holds them in the editor (the scene files themselves are not part of these scripts).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Passed to PlayerLoop.Boot as the builder: Load calls Build while building is set, so every Awake
/// waits until the whole scene exists and sees the fields set below.
/// </summary>
public static class Scenes
{
    /// <summary>Kills that win career levels 1 to 10, as GameController.Update counts them.</summary>
    public static readonly int[] KillTargets = { 2, 3, 4, 3, 4, 2, 2, 2, 2, 2 };

    /// <summary>The loaded scene's script, whose public methods its buttons call.</summary>
    public static MonoBehaviour Script;
    /// <summary>The buttons that can be locked, by the method they call.</summary>
    public static readonly Dictionary<string, Button> Buttons = new Dictionary<string, Button>();
    /// <summary>
    /// Every enemy the scene built, active or not, in build order, which is the order enemy numbers
    /// follow; ActiveEnemies filters it.
    /// </summary>
    public static readonly List<GameObject> Enemies = new List<GameObject>();

    public static void Build(int scene)
    {
        // Clearing the statics keeps the last scene's script, buttons and enemies, whose objects
        // Load has already dropped, out of the new scene.
        Script = null;
        Buttons.Clear();
        Enemies.Clear();
        if (scene == 1)
        {
            // Scene 1's scripts are not put in Script, so 'click' finds no method there; a later
            // visit builds a second Ads object whose own Awake destroys it.
            new GameObject("Main menu").AddComponent<MainMenuController>();
            new GameObject("Ads").AddComponent<AdsController>();
        }
        if (scene == 3)
            LevelSelect();
        if (scene == 4 || scene == 5)
            Gameplay();
    }

    static void LevelSelect()
    {
        var select = new GameObject("Level selection").AddComponent<LevelSelectionController>();
        Script = select;
        select.btn = new GameObject[10];
        select.LockScreens = new GameObject[10];
        // Ten level buttons named L1 to L10, the same word a 'click' uses to find both the method
        // and the button's lock.
        for (int i = 0; i < 10; i++)
        {
            select.btn[i] = new GameObject("L" + (i + 1));
            Buttons["L" + (i + 1)] = select.btn[i].AddComponent<Button>();
            // Every button starts locked; Describe lists as unlocked only the ones made
            // interactable afterwards.
            Buttons["L" + (i + 1)].interactable = false;
            select.LockScreens[i] = new GameObject("Lock screen " + (i + 1), select.btn[i]);
        }
        select.LoadingScreen = Screen("LoadingScreen", false);
        select.CoinsText = new GameObject("Coins text").AddComponent<Text>();
        select.WatchVideoDialog = Screen("WatchVideoDialog", false);
    }

    static void Gameplay()
    {
        var game = new GameObject("Game").AddComponent<GameController>();
        Script = game;
        game.Robot = Parts("Robot", 5, true);
        game.Car = Parts("Car", 11, false);
        game.robotActive = true;
        // Each body is a child of its root and carries the Renderer whose material name Describe
        // and the skin tests read, 'default' until changed.
        game.RobotBody = Body(game.Robot[0]);
        game.CarBody = Body(game.Car[0]);
        game.RobotSkins = new[] { new Material { name = "Skin 1" }, new Material { name = "Skin 2" }, new Material { name = "Skin 3" } };
        // One reward per career level, indexed by level minus 1; the tests expect a win to add
        // RewardCoins[level - 1] to Coins.
        game.RewardCoins = new[] { 100, 150, 200, 250, 300, 350, 400, 450, 500, 600 };
        game.CoinsText = new GameObject("Coins text").AddComponent<Text>();
        game.EnemiesText = new GameObject("Enemies text").AddComponent<Text>();
        game.LevelStartDialog = Screen("LevelStartDialog", false);
        game.LevelStartText = new GameObject("Mission text", game.LevelStartDialog).AddComponent<Text>();
        // One line per level from KillTargets, e.g. index 2 gives 'Level 3: destroy 4 enemies'.
        game.MissionText = KillTargets.Select((kills, i) => "Level " + (i + 1) + ": destroy " + kills + " enemies").ToArray();
        game.LevelCompleteDialog = Screen("LevelCompleteDialog", false);
        game.LevelFailDialog = Screen("LevelFailDialog", false);
        game.PauseDialog = Screen("PauseDialog", false);
        game.LoadingScreen = Screen("LoadingScreen", false);
        game.Timer = Screen("Timer", true);
        // Level n's spot is (0, 0, 2n), so level 3 starts at z = 6.
        game.PlayerPosition = Enumerable.Range(1, 10).Select(level => Place("Player position " + level, 0, 2 * level)).ToArray();
        game.FreeModePlayerPosition = Place("Free mode player position", -10, 0);
        // Index 0 holds level 1's two enemies and index 1 four shared by levels 2 to 10, enough
        // for the largest target of 4; both start inactive, so ActiveEnemies is empty until one is
        // shown.
        game.LevelObjects = new[] { EnemyGroup("Level 1 objects", 2), EnemyGroup("Level 2-10 objects", 4) };
        game.FreeModeObjects = EnemyGroup("Free mode objects", 2);
    }

    static GameObject Screen(string name, bool active)
    {
        // Also used for vehicle parts and enemy groups; SetActive(true) during a build wakes
        // nothing, since Awaken returns while building.
        var screen = new GameObject(name);
        screen.SetActive(active);
        return screen;
    }

    static GameObject Place(string name, float x, float z)
    {
        var place = new GameObject(name);
        place.transform.position = new Vector3(x, 0, z);
        return place;
    }

    /// <summary>The robot's or car's root and its other parts; the root is the player that enemies see.</summary>
    static GameObject[] Parts(string name, int count, bool active)
    {
        var parts = Enumerable.Range(0, count).Select(i => Screen(i == 0 ? name : name + " part " + i, active)).ToArray();
        // Only the root is tagged Player and gets the collider, which 'enter' hands to an enemy's
        // trigger.
        parts[0].tag = "Player";
        parts[0].AddComponent<Collider>();
        // A PLAYER health component leaves its own health field alone and takes hits from the
        // shared GameController.playerHealth.
        parts[0].AddComponent<HealthSystem>().healthType = HealthType.PLAYER;
        // Damage 50 against the enemies' starting health of 100 makes two shots a kill.
        new GameObject(name + " gun", parts[0]).AddComponent<ProjectileGun>().damage = 50;
        return parts;
    }

    static GameObject Body(GameObject owner)
    {
        var body = new GameObject(owner.name + " body", owner);
        body.AddComponent<Renderer>().material = new Material { name = "default" };
        return body;
    }

    static GameObject EnemyGroup(string name, int count)
    {
        var group = Screen(name, false);
        for (int k = 0; k < count; k++)
        {
            var enemy = new GameObject("Enemy", group);
            // Enemies stand in a row at x = 20 + 5k, so at 20, 25, 30 and 35 in a group of four.
            enemy.transform.position = new Vector3(20 + 5 * k, 0, 0);
            enemy.AddComponent<NavMeshAgent>();
            enemy.AddComponent<Collider>();
            // Each enemy gets an ENEMY health of 100 and a child gun left at the default damage of
            // 10.
            enemy.AddComponent<HealthSystem>().healthType = HealthType.ENEMY;
            enemy.AddComponent<EnemyAI>().minimumAttackingDistance = 10;
            new GameObject("Enemy gun", enemy).AddComponent<ProjectileGun>();
            Enemies.Add(enemy);
        }
        return group;
    }

    /// <summary>The enemies of the level being played, numbered from 1 in what the example prints.</summary>
    public static List<GameObject> ActiveEnemies() => Enemies.Where(e => e.activeInHierarchy).ToList();

    /// <summary>
    /// The root of whichever vehicle robotActive selects; 'move', 'enter', 'fire' and Describe all
    /// use it.
    /// </summary>
    public static GameObject Player(GameController game) => game.robotActive ? game.Robot[0] : game.Car[0];

    /// <summary>What a player would see, and what is saved.</summary>
    public static string Describe()
    {
        string text = "scene " + PlayerLoop.scene;
        if (Script is GameController game)
        {
            var player = Player(game).transform.position;
            // The skin shown is always the robot body's, even while the car is driven.
            text += " gameplay | " + (game.robotActive ? "robot" : "car") + " at (" + player.x + ", " + player.z + ")"
                + " in " + game.RobotBody.GetComponent<Renderer>().material.name
                + " | open: " + Open(game.LevelStartDialog, game.LevelCompleteDialog, game.LevelFailDialog, game.PauseDialog, game.LoadingScreen, game.Timer)
                + " | coins: " + game.CoinsText.text + " | enemies killed: " + game.EnemiesText.text
                + " | mission: " + game.LevelStartText.text + " | health: " + GameController.playerHealth;
            var enemies = ActiveEnemies();
            for (int i = 0; i < enemies.Count; i++)
                text += "\n  enemy " + (i + 1) + ": " + enemies[i].GetComponent<EnemyAI>().enemyState + ", "
                    + enemies[i].GetComponent<EnemyAI>().DistanceFromTarget(Player(game).transform).ToString("0.0") + " from the player";
        }
        else if (Script is LevelSelectionController select)
            text += " level select | open: " + Open(select.WatchVideoDialog, select.LoadingScreen) + " | coins: " + select.CoinsText.text
                + " | unlocked levels: " + string.Join(" ", Enumerable.Range(1, 10).Where(level => Buttons["L" + level].interactable));
        else
            text += PlayerLoop.scene == 1 ? " main menu" : " (no script of this project; 'mode 1|2' and 'skin 0-3' save its choices)";
        return text + "\n  saved: Coins=" + PlayerPrefs.GetInt("Coins") + " Unlock_Level=" + PlayerPrefs.GetInt("Unlock_Level")
            + " LevelNumber=" + PlayerPrefs.GetInt("LevelNumber");
    }

    /// <summary>
    /// activeSelf, not activeInHierarchy, decides what is open; with none active the list reads
    /// 'none'.
    /// </summary>
    static string Open(params GameObject[] screens) =>
        string.Join(", ", screens.Where(s => s.activeSelf).Select(s => s.name).DefaultIfEmpty("none"));
}
