// The start: does the host's part for the game's scripts. It fills the build list, loads scene 0, then
// reads one command a line (tap, down, up, key, wait, look) and prints the screen after each.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Static host: its loaded flag and the Input state it sets carry across commands for the whole
/// run, so a pointer left down by one command is still down during the next.
/// </summary>
public static class player
{
    public static void Main(string[] args)
    {
        // setUp subscribes its handler before the one below, so on every load the loaded flag is
        // set before the scene's name is printed.
        setUp(args.Contains("--touch"));
        SceneManager.sceneLoaded += scene => Console.WriteLine("-- " + scene.name);
        // Scene 0 is built and enabled at once, with no frame run, so the first screen shows it
        // before any Start has run.
        SceneManager.Load(0);
        screen();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // A blank line runs no frames and prints no screen.
            if (line.Trim() == string.Empty) continue;
            command(line.Trim());
            screen();
        }
    }

    // The build list as the Unity project's build settings hold it; with touch, taps are touches, as on a phone.
    public static void setUp(bool touch)
    {
        Input.mousePresent = !touch;
        // A second call only changes the pointer kind, so the list and the loaded handler are
        // added once. The order below sets the build indices, from splash at 0 to tutorial at 6.
        if (SceneManager.buildSettings.Count > 0) return;
        SceneManager.sceneLoaded += scene => loaded = true;
        SceneManager.buildSettings.Add(("splash", scenes.splash));
        SceneManager.buildSettings.Add(("menu", scenes.menu));
        SceneManager.buildSettings.Add(("the jump game", scenes.jumpGame));
        SceneManager.buildSettings.Add(("custome character", scenes.customiser));
        SceneManager.buildSettings.Add(("level 1", scenes.ghostLevel));
        SceneManager.buildSettings.Add(("level 3", scenes.crusherLevel));
        SceneManager.buildSettings.Add(("tutorial", scenes.tutorial));
    }

    public static void command(string line)
    {
        // Splitting into at most two parts keeps the spaces inside an object's name. With no
        // second part, rest is empty.
        string[] words = line.Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : string.Empty;
        switch (words[0])
        {
            case "tap":
                // A tap holds the pointer for one frame and releases it for another. When no
                // object is found, no frame runs and time stands still.
                if (press(rest)) { frames(1); Input.pointerDown = false; frames(1); }
                break;
            case "down":
                // The pointer stays down through later commands until up.
                if (press(rest)) frames(1);
                break;
            case "up":
                Input.pointerDown = false;
                frames(1);
                break;
            case "key":
                // The key is held for exactly one frame, so GetKeyDown reports it once.
                Input.keysDown.Add(rest);
                frames(1);
                Input.keysDown.Clear();
                break;
            case "wait":
                float seconds;
                // The invariant culture reads 2.5 the same on every machine. The frame count is
                // seconds over 0.02, rounded: wait 2.5 runs 125 frames, wait 0.005 rounds 0.25 to
                // 0, and a negative wait runs none.
                if (float.TryParse(rest, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds))
                    frames((int)Math.Round(seconds / Time.deltaTime));
                else Console.WriteLine("wait takes seconds, such as wait 2.5");
                break;
            case "look":
                look(rest);
                break;
            default:
                Console.WriteLine("commands: tap NAME, down NAME, up, key K, wait S, look NAME...");
                break;
        }
    }

    static bool loaded;

    // A scene that loads is shown after its first frame, as Unity draws it.
    static void frames(int count)
    {
        // Cleared first, so only a load during these frames counts.
        loaded = false;
        for (int i = 0; i < count; i++) SceneManager.Frame();
        // Each load earns one more frame, so the new scene's Start runs before it is printed. If
        // that frame loads again, the loop goes on.
        while (loaded)
        {
            loaded = false;
            SceneManager.Frame();
        }
    }

    // The pointer goes down over the active object's position.
    static bool press(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null)
        {
            Console.WriteLine("no active object " + name);
            return false;
        }
        Vector3 at = go.transform.position;
        // Only x and y are kept. UI objects lie in screen pixels, so the pointer lands on a
        // button's centre.
        Input.mousePosition = new Vector3(at.x, at.y, 0);
        Input.pointerDown = true;
        return true;
    }

    // The active scene's name and every active, non-empty text.
    public static void screen()
    {
        Console.WriteLine("== " + SceneManager.GetActiveScene().name);
        // Inactive texts are left out, so the hidden loading text shows only once something
        // enables it.
        foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>(false))
            if (t.text != string.Empty) Console.WriteLine("  " + t.name + ": " + t.text);
    }

    // Names may hold spaces: the longest run of words that names an object is taken.
    static void look(string names)
    {
        // Inactive objects are included so that look can report them too.
        Transform[] all = UnityEngine.Object.FindObjectsOfType<Transform>(true);
        string[] words = names.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < words.Length;)
        {
            int end = words.Length;
            while (end > i + 1 && !all.Any(t => t.name == string.Join(" ", words, i, end - i))) end--;
            string name = string.Join(" ", words, i, end - i);
            i = end;
            // When names repeat, an active object is preferred over an inactive one.
            Transform found = all.FirstOrDefault(t => t.name == name && t.gameObject.activeInHierarchy) ?? all.FirstOrDefault(t => t.name == name);
            if (found == null) { Console.WriteLine(name + ": no such object"); continue; }
            GameObject go = found.gameObject;
            var parts = new List<string> { go.activeInHierarchy ? "active" : "inactive", "position " + found.position, "scale " + found.localScale };
            Text text = go.GetComponent<Text>();
            if (text != null) parts.Add("text \"" + text.text + "\"");
            Image image = go.GetComponent<Image>();
            if (image != null) parts.Add("colour " + image.color + (image.sprite != null ? ", sprite " + image.sprite.name : ""));
            MeshRenderer renderer = go.GetComponent<MeshRenderer>();
            if (renderer != null && renderer.material != null) parts.Add("material " + renderer.material.name + " " + renderer.material.color);
            MeshFilter filter = go.GetComponent<MeshFilter>();
            if (filter != null && filter.mesh != null) parts.Add("mesh " + filter.mesh.name);
            Console.WriteLine(name + ": " + string.Join(", ", parts));
        }
    }
}
