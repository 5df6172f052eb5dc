// Drives the game as the player does: a new install, a scene from the player's build list, its commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// All state here is static and shared (console, PlayerPrefs, the loaded scene), which is why the
/// assembly turns off parallel tests.
/// </summary>
static class game
{
    public static StringWriter console;

    /// <summary>
    /// The order matters: prefs are wiped before the given ones are set, and the console is
    /// captured before the scene loads, so its first messages are kept.
    /// </summary>
    public static void start(int scene, bool touch = false, params (string key, int value)[] prefs)
    {
        player.setUp(touch);
        PlayerPrefs.DeleteAll();
        foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
        Advertisement.nextResult = ShowResult.Finished;
        Input.pointerDown = false;
        console = new StringWriter();
        Console.SetOut(console);
        SceneManager.Load(scene);
    }

    public static void run(params string[] commands)
    {
        foreach (string c in commands) player.command(c);
    }

    public static string scene { get { return SceneManager.GetActiveScene().name; } }

    public static GameObject find(string name)
    {
        // Inactive objects count too; First throws if no object has the name.
        return UnityEngine.Object.FindObjectsOfType<Transform>(true).First(t => t.name == name).gameObject;
    }

    public static string text(string name) { return find(name).GetComponent<Text>().text; }

    /// <summary>
    /// Throws if no such component exists, inactive ones included.
    /// </summary>
    public static T script<T>() where T : Component { return UnityEngine.Object.FindObjectsOfType<T>(true)[0]; }

    static readonly string[] buttons = { "red", "green", "blue", "yellow" };

    // The button of each colour shown at the top, read from its colour or its sprite, as `look p1 p2 p3 p4` shows it.
    public static string[] pattern()
    {
        return Enumerable.Range(1, 4).Select(i =>
        {
            Image p = find("p" + i).GetComponent<Image>();
            if (p.sprite != null) return buttons.First(b => p.sprite.name.Contains(b));
            Color c = p.color;
            // Yellow (1, 0.92, 0.016) has r above 0.9 and g above 0.5; red (1, 0, 0) fails the g
            // test; anything else with b above 0.9 is blue.
            return c.r > 0.9f ? (c.g > 0.5f ? "yellow" : "red") : c.b > 0.9f ? "blue" : "green";
        }).ToArray();
    }

    // Taps the shown pattern, then waits for the next one.
    public static void copyPattern(float wait = 1)
    {
        foreach (string b in pattern()) run("tap " + b);
        run("wait " + wait);
    }

    /// <summary>
    /// The first button that differs from the first colour of the pattern, so the first tap is
    /// always wrong.
    /// </summary>
    public static string wrongColour() { return buttons.First(b => b != pattern()[0]); }
}
