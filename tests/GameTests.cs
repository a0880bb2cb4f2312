/*
 * Checks the gameplay scene end to end through the example's text commands, setting PlayerPrefs or
 * fields directly where no command reaches them. It covers career and free-mode setup, skins,
 * switching vehicle, rewards on a win, the fail path, pause and leaving the level.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class GameTests
{
    public static IEnumerable<object[]> Levels => Enumerable.Range(1, 10).Select(level => new object[] { level });

    static void Kill(int count)
    {
        // Each pass fires twice at the enemy numbered one past the kills so far, e.g. the third
        // enemy after two kills; two 50-damage shots end its 100 health.
        for (int i = 0; i < count; i++)
        {
            string fire = "fire " + (Game.EnemyDiedCounter + 1);
            Do(fire, fire);
        }
    }

    [Theory, MemberData(nameof(Levels))]
    public void CareerLevelStartsWithItsObjectsPlaceAndMission(int level)
    {
        StartLevel(level);
        // Level 1 shows the two-enemy group and every later level the four-enemy group.
        Assert.Equal(level == 1, Game.LevelObjects[0].activeSelf);
        Assert.Equal(level > 1, Game.LevelObjects[1].activeSelf);
        Assert.Equal(Game.PlayerPosition[level - 1].transform.position, Game.Robot[0].transform.position);
        Assert.Equal(Game.MissionText[level - 1], Game.LevelStartText.text);
        TurnsAt(Game.LevelStartDialog, 4, false);
    }

    [Fact]
    public void FreeModeStartsWithoutTimerAtItsSpot()
    {
        Launch("mode 1", "scene 4");
        Assert.False(Game.Timer.activeSelf);
        Assert.True(Game.FreeModeObjects.activeSelf);
        Assert.Equal(Game.FreeModePlayerPosition.transform.position, Game.Robot[0].transform.position);
        Assert.False(Game.LevelStartDialog.activeSelf);
    }

    [Fact]
    public void UnknownModeStartsNeitherFreeModeNorALevel()
    {
        Launch();
        // Set directly because the 'mode' command accepts only 1 and 2.
        PlayerPrefs.SetInt("Mode Selected", 3);
        PlayerPrefs.SetInt("LevelNumber", 1);
        Do("scene 4");
        Assert.True(Game.Timer.activeSelf);
        Assert.False(Game.FreeModeObjects.activeSelf || Game.LevelObjects[0].activeSelf || Game.LevelStartDialog.activeSelf);
    }

    [Theory]
    [InlineData(1, "Skin 1")]
    [InlineData(2, "Skin 2")]
    [InlineData(3, "Skin 3")]
    [InlineData(4, "default")]
    public void SavedSkinDressesCarAndRobot(int skin, string material)
    {
        Launch("mode 2");
        // Set directly because 'skin' accepts only 0 to 3; 4 is expected to leave the 'default'
        // material.
        PlayerPrefs.SetInt("SelectedRobot", skin);
        Do("scene 4");
        Assert.Equal(material, Game.CarBody.GetComponent<Renderer>().material.name);
        Assert.Equal(material, Game.RobotBody.GetComponent<Renderer>().material.name);
    }

    [Fact]
    public void SwitchToCarAndBackKeepsThePose()
    {
        Launch("mode 1", "scene 4", "move 5 7");
        // No command turns the player, so the yaw is set on the transform.
        Game.Robot[0].transform.eulerAngles = new Vector3(0, 90, 0);
        Do("click SwitchToCar");
        Assert.Equal(new Vector3(5, 1, 7), Game.Car[0].transform.position);
        Assert.Equal(90, Game.Car[0].transform.eulerAngles.y);
        Assert.True(Game.carActive && Game.Car.All(part => part.activeSelf) && !Game.Robot.Any(part => part.activeSelf));
        Do("move 8 9", "click SwitchToRobot");
        Assert.Equal(new Vector3(8, 1, 9), Game.Robot[0].transform.position);
        Assert.True(Game.robotActive && Game.Robot.All(part => part.activeSelf) && !Game.Car.Any(part => part.activeSelf));
    }

    [Theory, MemberData(nameof(Levels))]
    public void CareerWinPaysTheRewardOnTheSavedCoins(int level)
    {
        StartLevel(level);
        // Saved after the level starts, so the expected total is 50 plus the reward, e.g. 250 on
        // level 3, and the unlock stays at 5 below level 5.
        PlayerPrefs.SetInt("Coins", 50);
        PlayerPrefs.SetInt("Unlock_Level", 5);
        // One kill short of the target, so nothing is paid yet and no startup ad has been asked
        // for.
        Kill(Scenes.KillTargets[level - 1] - 1);
        Assert.Equal(0, Ads("startup"));
        Kill(1);
        Assert.Equal(50 + Game.RewardCoins[level - 1], PlayerPrefs.GetInt("Coins"));
        Assert.Equal(System.Math.Max(5, level), PlayerPrefs.GetInt("Unlock_Level"));
        Assert.Equal(Scenes.KillTargets[level - 1].ToString(), Game.EnemiesText.text);
        Assert.Equal(1, Ads("startup"));
        TurnsAt(Game.LevelCompleteDialog, 2, true);
    }

    [Fact]
    public void TwoWinsInARowKeepBothRewards()
    {
        StartLevel(1);
        Kill(2);
        // 2.1 s is 105 frames; L2 then starts level 2, whose target is 3 kills, and both rewards,
        // 100 and 150, must remain.
        Do("wait 2.1", "click Next", "click L2");
        Kill(3);
        Assert.Equal(100 + 150, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void CareerFailAsksForTheEndAdThenOpensTheFailDialog()
    {
        StartLevel(2);
        Kill(2);
        Game.LevelFailBool = true;
        TurnsAt(Game.LevelFailDialog, 2, true);
        Assert.Equal(1, Ads("game_end"));
        Kill(1);
        Do("wait 2.1");
        Assert.False(Game.LevelCompleteDialog.activeSelf);
        // Level 2's target of 3 is met only after the fail, and still no coins, unlock or startup
        // ad may follow.
        Assert.Equal(0, PlayerPrefs.GetInt("Coins") + PlayerPrefs.GetInt("Unlock_Level") + Ads("startup"));
    }

    [Fact]
    public void KillsInOneFrameThatPassTheTargetStillWin()
    {
        StartLevel(6);
        Kill(1);
        // One shot each leaves enemies 2 and 3 at 50; the frame below kills both, taking the
        // counter from 1 to 3, past level 6's target of 2.
        Do("fire 2", "fire 3");
        var gun = Game.Robot[0].GetComponentInChildren<ProjectileGun>();
        PlayerLoop.Frame(() =>
        {
            foreach (var enemy in Scenes.ActiveEnemies().Skip(1).Take(2))
            {
                gun.Target = enemy.transform;
                gun.Shoot();
            }
        });
        Assert.Equal(3, Game.EnemyDiedCounter);
        Do("wait 0.1");
        Assert.Equal(6, PlayerPrefs.GetInt("Unlock_Level"));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void KilledPlayerGetsTheFailDialog(int mode)
    {
        Launch("mode " + mode);
        PlayerPrefs.SetInt("LevelNumber", 1);
        Do("scene 4");
        // With 10 left, a single hit of the enemy guns' damage of 10 empties it.
        GameController.playerHealth = 10;
        Do("enter 1", "wait 9");
        Assert.True(GameController.playerHealth <= 0);
        Assert.True(Game.LevelFailDialog.activeSelf);
        Assert.Equal(mode == 2 ? 1 : 0, Ads("game_end"));
    }

    [Fact]
    public void PauseHoldsGameTimeUntilResume()
    {
        StartLevel(1);
        Do("click Pause");
        Assert.True(Game.PauseDialog.activeSelf);
        // At timeScale 0 frames still run but add no game time, so 5 s of waiting leaves the start
        // dialog open.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Ads("applovin_test"));
        Do("wait 5");
        Assert.True(Game.LevelStartDialog.activeSelf);
        Do("click Resume");
        Assert.False(Game.PauseDialog.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Do("wait 4.1");
        Assert.False(Game.LevelStartDialog.activeSelf);
    }

    [Theory]
    [InlineData(2, "Home", 1)]
    [InlineData(2, "Restart", 5)]
    [InlineData(1, "Next", 2)]
    [InlineData(2, "Next", 3)]
    public void LeavingTheLevelLoadsItsScene(int mode, string button, int scene)
    {
        Launch("mode " + mode, "scene 4");
        // Kept before the click: the load drops the old scene's objects, but this reference still
        // reports the screen's own active flag.
        var loading = Game.LoadingScreen;
        Do("click " + button);
        Assert.Equal(scene, PlayerLoop.scene);
        Assert.Equal(button == "Restart", loading.activeSelf);
    }
}
