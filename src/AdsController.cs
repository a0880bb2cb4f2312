using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Asks the ad service for the game's ads. One instance, woken in the main menu and kept across
/// scene loads; a later copy of the main menu's is removed.
/// </summary>
public class AdsController : MonoBehaviour
{
    public static AdsController Instance;

    void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowStartupAds()
    {
        Advertisement.Show("startup");
    }

    public void ShowAdsAtGameEnd()
    {
        Advertisement.Show("game_end");
    }

    public void ShowTestApplovinAds()
    {
        Advertisement.Show("applovin_test");
    }

    public void ShowTestAdmobBanner()
    {
        Advertisement.Show("admob_test_banner");
    }

    public void ShowTestUnityRewardedAds()
    {
        Advertisement.Show("rewardedVideo");
    }
}
