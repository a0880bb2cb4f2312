/*
 * Runs one gameplay scene. Awake applies the saved robot skin, reads the saved level and mode from
 * PlayerPrefs, places the robot at a free-roam or per-level spawn point, and shows the mission
 * text for four seconds. Each frame, Update refreshes the coin label and, in career mode, the kill
 * count. It turns EnemyDiedCounter, PlayerDeath and LevelFailBool, public fields this file only
 * reads, into a one-time reward and save or a one-time failure. Both outcomes open their dialog
 * after a two-second delay. The switch methods swap the robot and car object groups while carrying
 * the position across, and the remaining public methods pause, resume and load scenes by build
 * index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Awake assigns this without checking for an existing one, so the most recently woken
    /// controller is the one other code reaches.
    /// </summary>
    public static GameController _instance;

    /// <summary>
    /// The switch methods index these directly, so Car needs at least eleven entries and Robot at
    /// least five. Element 0 of each is the object whose transform is moved and copied.
    /// </summary>
    public GameObject[] Car;
    public GameObject[] Robot;


    /// <summary>
    /// This field is static, so its value is shared and outlives scene loads. Awake sets it back to
    /// 100 whenever a scene with this controller starts.
    /// </summary>
    public static float playerHealth;
    /// <summary>
    /// Only the two switch methods write these flags, and each of them sets one flag true and the
    /// other false.
    /// </summary>
    public bool carActive, robotActive;

    /// <summary>
    /// Awake gives both bodies the same RobotSkins material, so the car and robot forms always
    /// match.
    /// </summary>
    public GameObject CarBody;
    public GameObject RobotBody;
    public Material[] RobotSkins;
    /// <summary>
    /// Awake and Update index this by LevelNumber - 1, so winning level 1 pays RewardCoins[0] and
    /// winning level 10 pays RewardCoins[9].
    /// </summary>
    public int[] RewardCoins;
    public int[] RewardCash;

    /// <summary>
    /// This is set only in a career win branch. Once it is true, it blocks both the win and fail
    /// branches for the rest of the scene.
    /// </summary>
    public bool LevelCompleteBool;
    /// <summary>
    /// Either this flag or PlayerDeath sends a career level into its failure branch. Neither is
    /// written in this file.
    /// </summary>
    public bool LevelFailBool;
    /// <summary>
    /// This keeps the failure branch from starting its ad and coroutine again on later frames.
    /// </summary>
    bool LevelFailStarted;
    public int LevelNumber;

    /// <summary>
    /// This holds the total computed on a win, and the same number is saved under the "Coins" key.
    /// </summary>
    public int Coins;
    public Text CoinsText;

    public GameObject LevelCompleteDialog, LevelFailDialog, LevelStartDialog;
    public Text LevelStartText;
    /// <summary>
    /// Awake indexes this, like PlayerPrefs-driven PlayerPosition, by LevelNumber - 1, so levels 1
    /// to 10 need ten entries in each array.
    /// </summary>
    public string[] MissionText;

    public GameObject[] PlayerPosition;

    public int ModeSelected;    //1 for Free Roam,  2 for Careeer   
    /// <summary>
    /// Update compares this against each level's kill target. Nothing in this file resets it, so it
    /// starts at its serialized value.
    /// </summary>
    public int EnemyDiedCounter;

    /// <summary>
    /// Level 1 enables LevelObjects[0], and levels 2 through 10 all enable LevelObjects[1].
    /// </summary>
    public GameObject[] LevelObjects;
    public GameObject FreeModeObjects;
    public GameObject FreeModePlayerPosition;

    /// <summary>
    /// In free mode Awake hides this. Career mode leaves it in whatever state the scene has.
    /// </summary>
    public GameObject Timer;
    public bool PlayerDeath;

    public Text EnemiesText;

    public GameObject PauseDialog;
	public GameObject LoadingScreen;

    /// <summary>
    /// Robot[0] is placed on Car[0]'s position and rotation before the groups are toggled, so the
    /// robot appears where the car was. Then all five robot objects are enabled and all eleven car
    /// objects are disabled.
    /// </summary>
    public void SwitchToRobot()
    {
        robotActive = true;
        carActive = false;
        Robot[0].gameObject.transform.position = Car[0].gameObject.transform.position;
        Robot[0].gameObject.transform.rotation = Car[0].gameObject.transform.rotation;
        Robot[0].SetActive(true);
        Robot[1].SetActive(true);
        Robot[2].SetActive(true);
        Robot[3].SetActive(true);
        Robot[4].SetActive(true);

        Car[0].SetActive(false);
        Car[1].SetActive(false);
        Car[2].SetActive(false);
        Car[3].SetActive(false);
        Car[4].SetActive(false);
        Car[5].SetActive(false);
        Car[6].SetActive(false);
        Car[7].SetActive(false);
        Car[8].SetActive(false);
        Car[9].SetActive(false);
        Car[10].SetActive(false);

    }

    /// <summary>
    /// This mirrors SwitchToRobot but lifts Car[0] one unit above the robot. For example, a robot
    /// at y = 0.5 puts the car at y = 1.5, which keeps the car from starting inside the ground the
    /// robot stood on.
    /// </summary>
    public void SwitchToCar()
    {
        robotActive = false;
        carActive = true;
        Car[0].gameObject.transform.position = new Vector3(Robot[0].gameObject.transform.position.x,
            Robot[0].gameObject.transform.position.y + 1, Robot[0].gameObject.transform.position.z);
        Car[0].gameObject.transform.rotation = Robot[0].gameObject.transform.rotation;

        Robot[0].SetActive(false);
        Robot[1].SetActive(false);
        Robot[2].SetActive(false);
        Robot[3].SetActive(false);
        Robot[4].SetActive(false);

        Car[0].SetActive(true);
        Car[1].SetActive(true);
        Car[2].SetActive(true);
        Car[3].SetActive(true);
        Car[4].SetActive(true);
        Car[5].SetActive(true);
        Car[6].SetActive(true);
        Car[7].SetActive(true);
        Car[8].SetActive(true);
        Car[9].SetActive(true);
        Car[10].SetActive(true);

    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so this two-second delay stalls for as long as
    /// Time.timeScale is 0.
    /// </summary>
    IEnumerator WaitForLevelComplete()
    {
        yield return new WaitForSeconds(2);
        LevelCompleteDialog.SetActive(true);

    }

    /// <summary>
    /// This is the failure counterpart of WaitForLevelComplete, with the same two-second scaled
    /// delay before the dialog appears.
    /// </summary>
    IEnumerator WaitForLevelFail()
    {
        yield return new WaitForSeconds(2);
        LevelFailDialog.SetActive(true);

    }

    /// <summary>
    /// This hides the start dialog that Awake opened, four scaled seconds later.
    /// </summary>
    IEnumerator WaitForLevelStart()
    {
        yield return new WaitForSeconds(4);
        LevelStartDialog.SetActive(false);
    }

    /// <summary>
    /// Skin values 1 to 3 pick RobotSkins[0] to [2]. Any other value, including the 0 that
    /// PlayerPrefs returns for a missing key, leaves both materials unchanged.
    /// </summary>
    private void Awake()
    {
        int Skin = PlayerPrefs.GetInt("SelectedRobot");
        if(Skin == 1)
        {
            CarBody.gameObject.GetComponent<Renderer>().material = RobotSkins[0];
            RobotBody.gameObject.GetComponent<Renderer>().material = RobotSkins[0];
        }
        if (Skin == 2)
        {
            CarBody.gameObject.GetComponent<Renderer>().material = RobotSkins[1];
            RobotBody.gameObject.GetComponent<Renderer>().material = RobotSkins[1];
        }
        if (Skin == 3)
        {
            CarBody.gameObject.GetComponent<Renderer>().material = RobotSkins[2];
            RobotBody.gameObject.GetComponent<Renderer>().material = RobotSkins[2];
        }
        // Time.timeScale carries over between scenes, so a scene reloaded from the paused state
        // would otherwise start frozen.
        Time.timeScale = 1;
        _instance = this;
        // The level-selection buttons store LevelNumber as a value from 1 to 10. The mode value
        // decides between the free and career branches below.
        LevelNumber = PlayerPrefs.GetInt("LevelNumber");
        ModeSelected = PlayerPrefs.GetInt("Mode Selected");
        playerHealth = 100;

        // Free mode hides the timer, moves the robot to FreeModePlayerPosition and enables
        // FreeModeObjects. The career branches below all require ModeSelected == 2, so they are
        // skipped.
        if (ModeSelected == 1)      //Free Mode
        {
            Timer.SetActive(false);
            Robot[0].gameObject.transform.position = FreeModePlayerPosition.gameObject.transform.position;
            Robot[0].gameObject.transform.rotation = FreeModePlayerPosition.gameObject.transform.rotation;
            print("Free Mode start");
            FreeModeObjects.SetActive(true);
        }


        

        // For career level N, this enables the level objects, moves Robot[0] to PlayerPosition[N -
        // 1], shows MissionText[N - 1], and hides the dialog four seconds later. For example,
        // level 4 uses index 3. A LevelNumber outside 1 to 10 matches no branch and leaves the
        // robot where the scene placed it.
        if (LevelNumber == 1 && ModeSelected == 2)       //Career Mode
        {
            LevelObjects[0].SetActive(true);
            Robot[0].gameObject.transform.position = PlayerPosition[0].gameObject.transform.position;
            Robot[0].gameObject.transform.rotation = PlayerPosition[0].gameObject.transform.rotation;

            LevelStartDialog.SetActive(true);
            LevelStartText.GetComponent<Text>().text = MissionText[0];
            StartCoroutine(WaitForLevelStart());

        }
        // From here on, each branch enables LevelObjects[1]. Only the spawn index and the mission
        // text index change.
        if (LevelNumber == 2 && ModeSelected == 2)       //Career Mode
        {
            LevelObjects[1].SetActive(true);
            Robot[0].gameObject.transform.position = PlayerPosition[1].gameObject.transform.position;
            Robot[0].gameObject.transform.rotation = PlayerPosition[1].gameObject.transform.rotation;

            LevelStartDialog.SetActive(true);
            LevelStartText.GetComponent<Text>().text = MissionText[1];
            StartCoroutine(WaitForLevelStart());

        }
        if (LevelNumber == 3 && ModeSelected == 2)       //Career Mode
        {
            LevelObjects[1].SetActive(true);
            Robot[0].gameObject.transform.position = PlayerPosition[2].gameObject.transform.position;
            Robot[0].gameObject.transform.rotation = PlayerPosition[2].gameObject.transform.rotation;

            LevelStartDialog.SetActive(true);
            LevelStartText.GetComponent<Text>().text = MissionText[2];
            StartCoroutine(WaitForLevelStart());

        }
        if (LevelNumber == 4 && ModeSelected == 2)       //Career Mode
        {
            LevelObjects[1].SetActive(true);
            Robot[0].gameObject.transform.position = PlayerPosition[3].gameObject.transform.position;
            Robot[0].gameObject.transform.rotation = PlayerPosition[3].gameObject.transform.rotation;

            LevelStartDialog.SetActive(true);
            LevelStartText.GetComponent<Text>().text = MissionText[3];
            StartCoroutine(WaitForLevelStart());

        }
        if (LevelNumber == 5 && ModeSelected == 2)       //Career Mode
        {
            LevelObjects[1].SetActive(true);
            Robot[0].gameObject.transform.position = PlayerPosition[4].gameObject.transform.position;
            Robot[0].gameObject.transform.rotation = PlayerPosition[4].gameObject.transform.rotation;

            LevelStartDialog.SetActive(true);
            LevelStartText.GetComponent<Text>().text = MissionText[4];
            StartCoroutine(WaitForLevelStart());

        }
        if (LevelNumber == 6 && ModeSelected == 2)       //Career Mode
        {
            LevelObjects[1].SetActive(true);
            Robot[0].gameObject.transform.position = PlayerPosition[5].gameObject.transform.position;
            Robot[0].gameObject.transform.rotation = PlayerPosition[5].gameObject.transform.rotation;

            LevelStartDialog.SetActive(true);
            LevelStartText.GetComponent<Text>().text = MissionText[5];
            StartCoroutine(WaitForLevelStart());

        }
        if (LevelNumber == 7 && ModeSelected == 2)       //Career Mode
        {
            LevelObjects[1].SetActive(true);
            Robot[0].gameObject.transform.position = PlayerPosition[6].gameObject.transform.position;
            Robot[0].gameObject.transform.rotation = PlayerPosition[6].gameObject.transform.rotation;

            LevelStartDialog.SetActive(true);
            LevelStartText.GetComponent<Text>().text = MissionText[6];
            StartCoroutine(WaitForLevelStart());

        }
        if (LevelNumber == 8 && ModeSelected == 2)       //Career Mode
        {
            LevelObjects[1].SetActive(true);
            Robot[0].gameObject.transform.position = PlayerPosition[7].gameObject.transform.position;
            Robot[0].gameObject.transform.rotation = PlayerPosition[7].gameObject.transform.rotation;

            LevelStartDialog.SetActive(true);
            LevelStartText.GetComponent<Text>().text = MissionText[7];
            StartCoroutine(WaitForLevelStart());

        }
        if (LevelNumber == 9 && ModeSelected == 2)       //Career Mode
        {
            LevelObjects[1].SetActive(true);
            Robot[0].gameObject.transform.position = PlayerPosition[8].gameObject.transform.position;
            Robot[0].gameObject.transform.rotation = PlayerPosition[8].gameObject.transform.rotation;

            LevelStartDialog.SetActive(true);
            LevelStartText.GetComponent<Text>().text = MissionText[8];
            StartCoroutine(WaitForLevelStart());

        }
        if (LevelNumber == 10 && ModeSelected == 2)       //Career Mode
        {
            LevelObjects[1].SetActive(true);
            Robot[0].gameObject.transform.position = PlayerPosition[9].gameObject.transform.position;
            Robot[0].gameObject.transform.rotation = PlayerPosition[9].gameObject.transform.rotation;

            LevelStartDialog.SetActive(true);
            LevelStartText.GetComponent<Text>().text = MissionText[9];
            StartCoroutine(WaitForLevelStart());

        }


    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        // This runs first in each frame. Any text set later in the same frame, such as the win
        // branch's "Coins: " label, is replaced next frame by the bare saved number.
        CoinsText.GetComponent<Text>().text = PlayerPrefs.GetInt("Coins").ToString();

        // Free mode has no kill target. Its only ending here is PlayerDeath, which opens the fail
        // dialog after the two-second delay.
        if (ModeSelected == 1 && PlayerDeath)
        {
             StartCoroutine(WaitForLevelFail());
        }



        // Each career branch below has the same shape and differs only in its kill target and
        // reward index. Levels 2 and 4 need 3 kills, levels 3 and 5 need 4 kills, and levels 1 and
        // 6 to 10 need 2 kills.
        if (LevelNumber == 1 && ModeSelected == 2)
        {
            EnemiesText.GetComponent<Text>().text = EnemyDiedCounter.ToString();

            // Reaching the kill count wins, and LevelCompleteBool is set inside, so the payout and
            // save happen only once per scene.
            if (EnemyDiedCounter >= 2 && LevelFailBool == false && PlayerDeath == false && LevelCompleteBool == false)
            {
                // The base is MainMenuController._instance.Coins, not the saved value read at the
                // top of Update. For example, 150 there plus a RewardCoins[0] of 50 gives 200, and
                // 200 is saved as the new total.
                Coins = MainMenuController._instance.Coins + RewardCoins[0];
                CoinsText.GetComponent<Text>().text = "Coins: " + Coins;
                PlayerPrefs.SetInt("Coins", Coins);
                // Winning level N raises Unlock_Level to N, and the level-select screen uses that
                // to unlock buttons.
                PlayerPrefs.SetInt("Unlock_Level", Mathf.Max(PlayerPrefs.GetInt("Unlock_Level"), 1));
                LevelCompleteBool = true;

                // The ad is requested at once, while the dialog opens two seconds later through
                // the coroutine.
                AdsController.Instance.ShowStartupAds();
                StartCoroutine(WaitForLevelComplete());

            }
            // A failure starts one coroutine and one ad, and none after a win; its flags stay
            // set, so the level can no longer be won.
            if ((LevelFailBool == true || PlayerDeath == true) && LevelFailStarted == false && LevelCompleteBool == false)
            {
                LevelFailStarted = true;
                AdsController.Instance.ShowAdsAtGameEnd();
                StartCoroutine(WaitForLevelFail());
            }

         }


        if (LevelNumber == 2 && ModeSelected == 2)
        {
            print(EnemyDiedCounter);
            EnemiesText.GetComponent<Text>().text = EnemyDiedCounter.ToString();

            if (EnemyDiedCounter >= 3 && LevelFailBool == false && PlayerDeath == false && LevelCompleteBool == false)
            {
                Coins = MainMenuController._instance.Coins + RewardCoins[1];
                CoinsText.GetComponent<Text>().text = "Coins: " + Coins;
                PlayerPrefs.SetInt("Coins", Coins);
                // Mathf.Max never lowers progress. For example, winning level 2 again when
                // Unlock_Level is already 5 leaves it at 5.
                PlayerPrefs.SetInt("Unlock_Level", Mathf.Max(PlayerPrefs.GetInt("Unlock_Level"), 2));
                LevelCompleteBool = true;

                AdsController.Instance.ShowStartupAds();
                StartCoroutine(WaitForLevelComplete());

            }
            if ((LevelFailBool == true || PlayerDeath == true) && LevelFailStarted == false && LevelCompleteBool == false)
            {
                LevelFailStarted = true;
                AdsController.Instance.ShowAdsAtGameEnd();
                StartCoroutine(WaitForLevelFail());
            }

        }

        if (LevelNumber == 3 && ModeSelected == 2)
        {
            print(EnemyDiedCounter);
            EnemiesText.GetComponent<Text>().text = EnemyDiedCounter.ToString();

            if (EnemyDiedCounter >= 4 && LevelFailBool == false && PlayerDeath == false && LevelCompleteBool == false)
            {
                Coins = MainMenuController._instance.Coins + RewardCoins[2];
                CoinsText.GetComponent<Text>().text = "Coins: " + Coins;
                PlayerPrefs.SetInt("Coins", Coins);
                PlayerPrefs.SetInt("Unlock_Level", Mathf.Max(PlayerPrefs.GetInt("Unlock_Level"), 3));
                LevelCompleteBool = true;

                AdsController.Instance.ShowStartupAds();
                StartCoroutine(WaitForLevelComplete());

            }
            if ((LevelFailBool == true || PlayerDeath == true) && LevelFailStarted == false && LevelCompleteBool == false)
            {
                LevelFailStarted = true;
                AdsController.Instance.ShowAdsAtGameEnd();
                StartCoroutine(WaitForLevelFail());
            }

        }



        if (LevelNumber == 4 && ModeSelected == 2)
        {
            print(EnemyDiedCounter);
            EnemiesText.GetComponent<Text>().text = EnemyDiedCounter.ToString();

            if (EnemyDiedCounter >= 3 && LevelFailBool == false && PlayerDeath == false && LevelCompleteBool == false)
            {
                Coins = MainMenuController._instance.Coins + RewardCoins[3];
                CoinsText.GetComponent<Text>().text = "Coins: " + Coins;
                PlayerPrefs.SetInt("Coins", Coins);
                PlayerPrefs.SetInt("Unlock_Level", Mathf.Max(PlayerPrefs.GetInt("Unlock_Level"), 4));
                LevelCompleteBool = true;

                AdsController.Instance.ShowStartupAds();
                StartCoroutine(WaitForLevelComplete());
            }
            if ((LevelFailBool == true || PlayerDeath == true) && LevelFailStarted == false && LevelCompleteBool == false)
            {
                LevelFailStarted = true;
                AdsController.Instance.ShowAdsAtGameEnd();
                StartCoroutine(WaitForLevelFail());
            }

        }

        if (LevelNumber == 5 && ModeSelected == 2)
        {
            print(EnemyDiedCounter);
            EnemiesText.GetComponent<Text>().text = EnemyDiedCounter.ToString();

            if (EnemyDiedCounter >= 4 && LevelFailBool == false && PlayerDeath == false && LevelCompleteBool == false)
            {
                Coins = MainMenuController._instance.Coins + RewardCoins[4];
                CoinsText.GetComponent<Text>().text = "Coins: " + Coins;
                PlayerPrefs.SetInt("Coins", Coins);
                PlayerPrefs.SetInt("Unlock_Level", Mathf.Max(PlayerPrefs.GetInt("Unlock_Level"), 5));
                LevelCompleteBool = true;

                AdsController.Instance.ShowStartupAds();
                StartCoroutine(WaitForLevelComplete());
            }
            if ((LevelFailBool == true || PlayerDeath == true) && LevelFailStarted == false && LevelCompleteBool == false)
            {
                LevelFailStarted = true;
                AdsController.Instance.ShowAdsAtGameEnd();
                StartCoroutine(WaitForLevelFail());
            }

        }


        if (LevelNumber == 6 && ModeSelected == 2)
        {
            print(EnemyDiedCounter);
            EnemiesText.GetComponent<Text>().text = EnemyDiedCounter.ToString();

            if (EnemyDiedCounter >= 2 && LevelFailBool == false && PlayerDeath == false && LevelCompleteBool == false)
            {
                Coins = MainMenuController._instance.Coins + RewardCoins[5];
                CoinsText.GetComponent<Text>().text = "Coins: " + Coins;
                PlayerPrefs.SetInt("Coins", Coins);
                PlayerPrefs.SetInt("Unlock_Level", Mathf.Max(PlayerPrefs.GetInt("Unlock_Level"), 6));
                LevelCompleteBool = true;

                AdsController.Instance.ShowStartupAds();
                StartCoroutine(WaitForLevelComplete());
            }
            if ((LevelFailBool == true || PlayerDeath == true) && LevelFailStarted == false && LevelCompleteBool == false)
            {
                LevelFailStarted = true;
                AdsController.Instance.ShowAdsAtGameEnd();
                StartCoroutine(WaitForLevelFail());
            }

        }


        if (LevelNumber == 7 && ModeSelected == 2)
        {
            print(EnemyDiedCounter);
            EnemiesText.GetComponent<Text>().text = EnemyDiedCounter.ToString();

            if (EnemyDiedCounter >= 2 && LevelFailBool == false && PlayerDeath == false && LevelCompleteBool == false)
            {
                Coins = MainMenuController._instance.Coins + RewardCoins[6];
                CoinsText.GetComponent<Text>().text = "Coins: " + Coins;
                PlayerPrefs.SetInt("Coins", Coins);
                PlayerPrefs.SetInt("Unlock_Level", Mathf.Max(PlayerPrefs.GetInt("Unlock_Level"), 7));
                LevelCompleteBool = true;

                AdsController.Instance.ShowStartupAds();
                StartCoroutine(WaitForLevelComplete());

            }
            if ((LevelFailBool == true || PlayerDeath == true) && LevelFailStarted == false && LevelCompleteBool == false)
            {
                LevelFailStarted = true;
                AdsController.Instance.ShowAdsAtGameEnd();
                StartCoroutine(WaitForLevelFail());
            }

        }


        if (LevelNumber == 8 && ModeSelected == 2)
        {
            print(EnemyDiedCounter);
            EnemiesText.GetComponent<Text>().text = EnemyDiedCounter.ToString();

            if (EnemyDiedCounter >= 2 && LevelFailBool == false && PlayerDeath == false && LevelCompleteBool == false)
            {
                Coins = MainMenuController._instance.Coins + RewardCoins[7];
                CoinsText.GetComponent<Text>().text = "Coins: " + Coins;
                PlayerPrefs.SetInt("Coins", Coins);
                PlayerPrefs.SetInt("Unlock_Level", Mathf.Max(PlayerPrefs.GetInt("Unlock_Level"), 8));
                LevelCompleteBool = true;

                AdsController.Instance.ShowStartupAds();
                StartCoroutine(WaitForLevelComplete());

            }
            if ((LevelFailBool == true || PlayerDeath == true) && LevelFailStarted == false && LevelCompleteBool == false)
            {
                LevelFailStarted = true;
                AdsController.Instance.ShowAdsAtGameEnd();
                StartCoroutine(WaitForLevelFail());
            }

        }


        if (LevelNumber == 9 && ModeSelected == 2)
        {
            print(EnemyDiedCounter);
            EnemiesText.GetComponent<Text>().text = EnemyDiedCounter.ToString();

            if (EnemyDiedCounter >= 2 && LevelFailBool == false && PlayerDeath == false && LevelCompleteBool == false)
            {
                Coins = MainMenuController._instance.Coins + RewardCoins[8];
                CoinsText.GetComponent<Text>().text = "Coins: " + Coins;
                PlayerPrefs.SetInt("Coins", Coins);
                PlayerPrefs.SetInt("Unlock_Level", Mathf.Max(PlayerPrefs.GetInt("Unlock_Level"), 9));
                LevelCompleteBool = true;

                AdsController.Instance.ShowStartupAds();
                StartCoroutine(WaitForLevelComplete());

            }
            if ((LevelFailBool == true || PlayerDeath == true) && LevelFailStarted == false && LevelCompleteBool == false)
            {
                LevelFailStarted = true;
                AdsController.Instance.ShowAdsAtGameEnd();
                StartCoroutine(WaitForLevelFail());
            }

        }


        if (LevelNumber == 10 && ModeSelected == 2)
        {
            print(EnemyDiedCounter);
            EnemiesText.GetComponent<Text>().text = EnemyDiedCounter.ToString();

            if (EnemyDiedCounter >= 2 && LevelFailBool == false && PlayerDeath == false && LevelCompleteBool == false)
            {
                Coins = MainMenuController._instance.Coins + RewardCoins[9];
                CoinsText.GetComponent<Text>().text = "Coins: " + Coins;
                PlayerPrefs.SetInt("Coins", Coins);
                PlayerPrefs.SetInt("Unlock_Level", Mathf.Max(PlayerPrefs.GetInt("Unlock_Level"), 10));
                LevelCompleteBool = true;

                AdsController.Instance.ShowStartupAds();
                StartCoroutine(WaitForLevelComplete());

            }
            if ((LevelFailBool == true || PlayerDeath == true) && LevelFailStarted == false && LevelCompleteBool == false)
            {
                LevelFailStarted = true;
                AdsController.Instance.ShowAdsAtGameEnd();
                StartCoroutine(WaitForLevelFail());
            }

        }





    }

    /// <summary>
    /// Setting Time.timeScale to 0 also halts FixedUpdate, which holds enemy AI still, and stalls
    /// pending scaled delays until Resume restores 1.
    /// </summary>
    public void Pause()
    {
        AdsController.Instance.ShowTestApplovinAds();
        PauseDialog.SetActive(true);
        Time.timeScale = 0;
    }
    public void Resume()
    {
        PauseDialog.SetActive(false);
        Time.timeScale = 1;
    }
    /// <summary>
    /// Scenes are loaded by build index, so these numbers follow the order of scenes in the build
    /// settings. Time.timeScale is left as it is, and a call from the pause dialog relies on the
    /// next scene to reset it.
    /// </summary>
    public void Home()
    {
        SceneManager.LoadScene(1);
    }
    /// <summary>
    /// The loading screen is shown before the call, and it stays visible because LoadScene finishes
    /// in a later frame.
    /// </summary>
    public void Restart()
    {
		LoadingScreen.SetActive(true);
        SceneManager.LoadScene(5);
    }

    /// <summary>
    /// The next scene depends on the mode. A ModeSelected other than 1 or 2 loads nothing.
    /// </summary>
    public void Next()
    {
        if (ModeSelected == 1)
        {
            SceneManager.LoadScene(2);
        }
        if (ModeSelected == 2)
        {
            SceneManager.LoadScene(3);
        }
    }

}
