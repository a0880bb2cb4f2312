/*
 * Drives the level-selection screen. Start unlocks level buttons from PlayerPrefs, and each L1 to
 * L10 handler saves its level number under "LevelNumber" and loads build index 4. Update keeps the
 * coin label current and returns to build index 2 on Escape. AddCoins opens the watch-video
 * dialog, which closes either directly or after a rewarded ad is requested.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;


public class LevelSelectionController : MonoBehaviour
{
    public GameObject[] btn;
    public GameObject[] LockScreens;
    public static int LevelNumber;
    public static int Unlock = 0;
    public GameObject LoadingScreen;

    public Text CoinsText;
    public GameObject WatchVideoDialog;


    void Awake()
    {
        Time.timeScale = 1;
    }

    // Use this for initialization
    void Start()
    {
        // With this key set to 1, the first ten lock screens are cleared and their parent buttons
        // enabled, so LockScreens needs at least ten entries on this path.
        int UnlockCheck = PlayerPrefs.GetInt("Unlock All Levels");
        if (UnlockCheck == 1)
        {
            for (int i = 0; i < 10; i++)
            {
                LockScreens[i].SetActive(false);
                LockScreens[i].gameObject.GetComponentInParent<Button>().interactable = true;
            }
        }
        else
        {
            // LevelNumber is static and keeps its value across scene loads. When it is not above
            // Unlock_Level it is raised to that value; otherwise its own larger value decides how
            // many screens open.
            Unlock = PlayerPrefs.GetInt("Unlock_Level");
            if (LevelNumber <= Unlock)
            {
                LevelNumber = PlayerPrefs.GetInt("Unlock_Level");
                // This clears lock screens 0 through LevelNumber, capped by the array length. For
                // example, a value of 3 opens indices 0 to 3, and a value of 10 with ten screens
                // opens indices 0 to 9.
                for (int i = 0; i <= LevelNumber && i < LockScreens.Length; i++)
                {
                    LockScreens[i].SetActive(false);
                    LockScreens[i].gameObject.GetComponentInParent<Button>().interactable = true;
                }
            }
            else
            {
                for (int i = 0; i <= LevelNumber && i < LockScreens.Length; i++)
                {
                    LockScreens[i].SetActive(false);
                    LockScreens[i].gameObject.GetComponentInParent<Button>().interactable = true;
                }
            }
        }
    }

    //Level 1  
    public void L1()
    {
        // Each level button repeats this pattern with its own number, and GameController.Awake
        // reads the value back. Enabling the loading screen after LoadScene still shows it,
        // because the load finishes in a later frame.
        PlayerPrefs.SetInt("LevelNumber", 1);
        AdsController.Instance.ShowTestAdmobBanner();
        SceneManager.LoadScene(4);
        LoadingScreen.SetActive(true);
    }

    //Level 2
    public void L2()
    {
        PlayerPrefs.SetInt("LevelNumber", 2);
        AdsController.Instance.ShowTestAdmobBanner();
        SceneManager.LoadScene(4);
        LoadingScreen.SetActive(true);
    }
    public void L3()
    {
        PlayerPrefs.SetInt("LevelNumber", 3);
        AdsController.Instance.ShowTestAdmobBanner();
        SceneManager.LoadScene(4);
        LoadingScreen.SetActive(true);
    }
    public void L4()
    {
        PlayerPrefs.SetInt("LevelNumber", 4);
        AdsController.Instance.ShowTestAdmobBanner();
        SceneManager.LoadScene(4);
        LoadingScreen.SetActive(true);
    }
    public void L5()
    {
        PlayerPrefs.SetInt("LevelNumber", 5);
        AdsController.Instance.ShowTestAdmobBanner();
        SceneManager.LoadScene(4);
        LoadingScreen.SetActive(true);
    }
    public void L6()
    {
        PlayerPrefs.SetInt("LevelNumber", 6);
        AdsController.Instance.ShowTestAdmobBanner();
        SceneManager.LoadScene(4);
        LoadingScreen.SetActive(true);
    }
    public void L7()
    {
        PlayerPrefs.SetInt("LevelNumber", 7);
        AdsController.Instance.ShowTestAdmobBanner();
        SceneManager.LoadScene(4);
        LoadingScreen.SetActive(true);
    }
    public void L8()
    {
        PlayerPrefs.SetInt("LevelNumber", 8);
        AdsController.Instance.ShowTestAdmobBanner();
        SceneManager.LoadScene(4);
        LoadingScreen.SetActive(true);
    }
    public void L9()
    {
        PlayerPrefs.SetInt("LevelNumber", 9);
        AdsController.Instance.ShowTestAdmobBanner();
        SceneManager.LoadScene(4);
        LoadingScreen.SetActive(true);
    }
    public void L10()
    {
        PlayerPrefs.SetInt("LevelNumber", 10);
        AdsController.Instance.ShowTestAdmobBanner();
        SceneManager.LoadScene(4);
        LoadingScreen.SetActive(true);
    }

    public void Back()
    {
        SceneManager.LoadScene(2);
    }

    // Update is called once per frame
    void Update()
    {
        CoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Coins").ToString();


        // This is checked every frame after the coin refresh, and Escape does the same as Back.
        if (Input.GetKeyDown(KeyCode.Escape))
            SceneManager.LoadScene(2);
    }

    public void AddCoins()
    {
        WatchVideoDialog.SetActive(true);
    }

    public void CloseWatchVideoDialog()
    {
        WatchVideoDialog.SetActive(false);
    }

    public void OKtoGetReward()
    {
        // The dialog closes as soon as the ad is requested. Nothing in this file adds coins for
        // watching it.
        AdsController.Instance.ShowTestUnityRewardedAds();
        WatchVideoDialog.SetActive(false);

    }
}
