/*
 * Checks the level selection screen (scene 3) end to end: each test starts a fresh run with
 * Launch, seeds PlayerPrefs, enters scene 3 and drives clicks or keys through Do. It then asserts
 * on button interactivity, lock screens, the saved level number, ad requests counted from console
 * output, and the resulting scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class LevelSelectionTests
{
    [Theory]
    [InlineData(2, 0, 3)]
    [InlineData(10, 0, 10)]
    [InlineData(0, 1, 10)]
    public void LevelButtonsUnlockFromSavedProgress(int unlockLevel, int unlockAll, int unlocked)
    {
        Launch();
        PlayerPrefs.SetInt("Unlock_Level", unlockLevel);
        PlayerPrefs.SetInt("Unlock All Levels", unlockAll);
        Do("scene 3");
        for (int i = 0; i < 10; i++)
        {
            // With unlockLevel 2 the expected count is 3, so L1 to L3 are clickable and the rest
            // show lock screens; the unlock-all flag opens all ten whatever the saved level.
            Assert.Equal(i < unlocked, Scenes.Buttons["L" + (i + 1)].interactable);
            Assert.Equal(i >= unlocked, Select.LockScreens[i].activeSelf);
        }
    }

    [Theory, MemberData(nameof(GameTests.Levels), MemberType = typeof(GameTests))]
    public void ChosenLevelIsSavedAndStarted(int level)
    {
        Launch();
        PlayerPrefs.SetInt("Unlock All Levels", 1);
        Do("scene 3");
        // Select casts whatever script the current scene has, so the loading screen is taken while
        // scene 3 is still current, before the click loads scene 4.
        var loading = Select.LoadingScreen;
        Do("click L" + level);
        Assert.Equal(level, PlayerPrefs.GetInt("LevelNumber"));
        Assert.Equal(1, Ads("admob_test_banner"));
        Assert.True(loading.activeSelf);
        Assert.Equal(4, PlayerLoop.scene);
    }

    [Theory]
    [InlineData("click Back")]
    [InlineData("key Escape")]
    public void BackReturnsToModeChoiceFromSavedCoins(string command)
    {
        Launch();
        PlayerPrefs.SetInt("Coins", 75);
        Do("scene 3");
        Assert.Equal("75", Select.CoinsText.text);
        Do(command);
        Assert.Equal(2, PlayerLoop.scene);
    }

    [Fact]
    public void WatchVideoDialogAsksForTheRewardedAd()
    {
        Launch("scene 3", "click AddCoins");
        Assert.True(Select.WatchVideoDialog.activeSelf);
        Do("click CloseWatchVideoDialog");
        Assert.False(Select.WatchVideoDialog.activeSelf);
        Do("click AddCoins", "click OKtoGetReward");
        Assert.False(Select.WatchVideoDialog.activeSelf);
        Assert.Equal(1, Ads("rewardedVideo"));
        // Asking for the rewarded ad leaves the saved coins at zero.
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
    }
}
