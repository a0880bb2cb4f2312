using UnityEngine;

/// <summary>
/// The main menu scene's script; a won level adds its reward to Coins.
/// </summary>
public class MainMenuController : MonoBehaviour
{
    public static MainMenuController _instance;

    /// <summary>
    /// The saved coin total, read when asked, so it holds every reward saved since the menu woke.
    /// </summary>
    public int Coins
    {
        get { return PlayerPrefs.GetInt("Coins"); }
    }

    void Awake()
    {
        _instance = this;
    }
}
