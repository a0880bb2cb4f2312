// The start: an example program that does the host's part for the game's scripts. It starts at
// scene 1, runs frames through the Unity stand-in's player loop, and reads one command a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
    /// <summary>
    /// Each command's reply or exception is printed, and an exception ends only that command, so
    /// the loop goes on to the next line.
    /// </summary>
    public static void Main()
    {
        Start();
        Console.WriteLine(Scenes.Describe());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // A line of only whitespace would split into no words, and words[0] in Run would then
            // throw.
            if (line.Trim() == "")
                continue;
            try
            {
                Console.WriteLine(Run(line));
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e);
            }
        }
    }

    public static void Start()
    {
        // Boot empties PlayerPrefs and time and builds scene 1, whose scripts wake as the build
        // ends; the frame after it runs their Start.
        PlayerLoop.Boot(Scenes.Build, 1);
        PlayerLoop.Frame();
    }

    /// <summary>Carries out one command and tells what the player sees then.</summary>
    public static string Run(string line)
    {
        // Only spaces separate words, and runs of them collapse, so 'fire  1' still reads as two
        // words.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var game = Scenes.Script as GameController;
        GameObject enemy = null;
        // A case whose guard fails falls through to default, so 'mode 3', or 'fire 1' outside
        // gameplay, is reported as unknown.
        switch (words[0])
        {
            case "mode" when Number(words, 1, 2, out int mode):
                PlayerPrefs.SetInt("Mode Selected", mode);
                break;
            case "skin" when Number(words, 0, 3, out int skin):
                PlayerPrefs.SetInt("SelectedRobot", skin);
                break;
            case "scene" when Number(words, 1, 5, out int scene):
                // LoadScene only records the request; the first frame of Step carries it out at
                // its end.
                Step(() => SceneManager.LoadScene(scene));
                break;
            case "click" when words.Length == 2:
                // DeclaredOnly keeps inherited members such as StartCoroutine out, so only methods
                // of the scene's own script class count; with no script, method stays null.
                var method = Scenes.Script?.GetType().GetMethod(words[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (method == null)
                    return "no button calls " + words[1] + " here";
                if (Scenes.Buttons.TryGetValue(words[1], out var button) && !button.interactable)
                    return "button " + words[1] + " is locked";
                // DoNotWrapExceptions lets an exception from the button's method reach Main as
                // itself, not inside a TargetInvocationException.
                Step(() => method.Invoke(Scenes.Script, BindingFlags.DoNotWrapExceptions, null, null, null));
                break;
            case "key" when words.Length == 2 && words[1] == "Escape":
                PlayerLoop.Press(KeyCode.Escape);
                PlayerLoop.Frame();
                break;
            case "wait" when words.Length == 2 && Float(words[1], out float seconds) && seconds >= 0:
                // Whole frames of 0.02 s each: 'wait 1' runs 50 frames and 'wait 2.1' runs 105;
                // while timeScale is 0 they run without moving game time.
                for (int frame = 0; frame < Math.Round(seconds / PlayerLoop.step); frame++)
                    PlayerLoop.Frame();
                break;
            case "move" when game != null && words.Length == 3 && Float(words[1], out float x) && Float(words[2], out float z):
                var player = Scenes.Player(game).transform;
                Step(() => player.position = new Vector3(x, player.position.y, z));
                break;
            case "enter" when game != null && Enemy(words, out enemy):
                PlayerLoop.Trigger(enemy, Scenes.Player(game).GetComponent<Collider>());
                PlayerLoop.Frame();
                break;
            case "fire" when game != null && Enemy(words, out enemy):
                var gun = Scenes.Player(game).GetComponentInChildren<ProjectileGun>();
                Step(() =>
                {
                    // Shoot deals its damage at once, 50 from the player's gun, so two fires take
                    // a 100-health enemy to 0.
                    gun.Target = enemy.transform;
                    gun.Shoot();
                });
                break;
            default:
                return "unknown command here: " + line;
        }
        return Scenes.Describe();
    }

    /// <summary>The host's input goes in one frame; a second lets a scene it loaded start.</summary>
    static void Step(Action input)
    {
        PlayerLoop.Frame(input);
        PlayerLoop.Frame();
    }

    static bool Number(string[] words, int least, int most, out int value)
    {
        value = 0;
        return words.Length == 2 && int.TryParse(words[1], out value) && value >= least && value <= most;
    }

    static bool Float(string word, out float value) =>
        float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    static bool Enemy(string[] words, out GameObject enemy)
    {
        var enemies = Scenes.ActiveEnemies();
        // With no active enemies the range is 1 to 0, which no number meets, so enemy stays null.
        enemy = Number(words, 1, enemies.Count, out int number) ? enemies[number - 1] : null;
        return enemy != null;
    }
}
