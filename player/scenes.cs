// The seven scenes of the build list, built in code with only the objects that their scripts use and
// wired by field name, as the scene's inspector would. Art is blank placeholders named after what it shows.
// The UI lies in screen pixels at z 10 (720 x 1280); the world lies behind the pointer's rays, at z -100.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each public method is one scene's build action, registered in player.setUp and run by
/// SceneManager.Load after the previous scene's objects are cleared. The private helpers build
/// objects and fill the field dictionaries that wire hands to each scene's script.
/// </summary>
public static class scenes
{
    #region assets shared by all scenes
    /// <summary>
    /// One array serves every scene: indexes 0 to 4 match the parts in character, and index 5
    /// dresses the head piece, which the customiser also wires as topHatMaterial.
    /// </summary>
    public static readonly Material[] characterMat = make<Material>("shirt", "face", "arms", "pants", "eyes", "head peice");
    public static readonly Color[] colours =
    {
        Color.red, new Color(1, 0.5f, 0), Color.yellow, new Color(0, 0.6f, 0), new Color(0, 1, 1), Color.blue,
        new Color(0.5f, 0, 0.5f), new Color(1, 0.4f, 0.7f), Color.white, new Color(0, 0, 0), new Color(0.5f, 0.3f, 0.1f), Color.grey
    };
    /// <summary>
    /// Nine head pieces, paired by index with the nine prices below. Index 8, cap, costs 0 and is
    /// what character puts on.
    /// </summary>
    public static readonly Mesh[] headPieces = make<Mesh>("top hat", "crown", "cowboy hat", "horns", "halo", "helmet", "bow", "antenna", "cap");
    public static readonly int[] prices = { 30, 45, 60, 75, 90, 105, 120, 150, 0 };
    /// <summary>
    /// Same order as buttonNames: red, green, blue, yellow.
    /// </summary>
    static readonly Sprite[] colourSprites = make<Sprite>("red", "green", "blue", "yellow");
    static readonly Sprite[] numberSprites = make<Sprite>("1 red", "2 green", "3 blue", "4 yellow");
    static readonly string[] buttonNames = { "red", "green", "blue", "yellow" };

    static T[] make<T>(params string[] names) where T : UnityEngine.Object, new()
    {
        return Array.ConvertAll(names, n => new T { name = n });
    }
    #endregion

    #region building blocks
    /// <summary>
    /// The parent is set before the position, so x, y and z are where the object ends up, not
    /// offsets from the parent. The default z of 10 is the UI plane.
    /// </summary>
    static GameObject obj(string name, float x, float y, float z = 10, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.position = new Vector3(x, y, z);
        return go;
    }

    /// <summary>
    /// Raycasts hit every active box, trigger or not. Only Physics.Triggers needs one box of a pair
    /// to be a trigger.
    /// </summary>
    static GameObject box(string name, float x, float y, float z, Vector3 size, Transform parent = null, bool trigger = false)
    {
        GameObject go = obj(name, x, y, z, parent);
        BoxCollider c = go.AddComponent<BoxCollider>();
        c.size = size;
        c.isTrigger = trigger;
        return go;
    }

    static GameObject button(string name, float x, float y, Transform parent = null, float scale = 1)
    {
        // The 60 by 60 collider sits on the UI plane at the button's centre, which is where
        // player.press puts the pointer.
        GameObject go = box(name, x, y, 10, new Vector3(60, 60, 1), parent);
        go.AddComponent<Image>();
        go.transform.localScale = new Vector3(scale, scale, scale);
        return go;
    }

    static Text text(string name, float x, float y, string value = "", Transform parent = null)
    {
        Text t = obj(name, x, y, 10, parent).AddComponent<Text>();
        t.text = value;
        return t;
    }

    static Image image(string name, float x, float y, Color colour, Transform parent = null)
    {
        Image i = obj(name, x, y, 10, parent).AddComponent<Image>();
        i.color = colour;
        return i;
    }

    static AudioSource sound(string clip)
    {
        // Each sound gets its own unparented object and a clip that carries only a name.
        AudioSource a = new GameObject(clip + " sound").AddComponent<AudioSource>();
        a.clip = new AudioClip { name = clip };
        return a;
    }

    static GameObject loading()
    {
        GameObject go = text("loading", 360, 640, "Loading...").gameObject;
        // Built inactive, so screen does not list it until a script switches it on.
        go.SetActive(false);
        return go;
    }

    static holdColoursAndHehPeices hchp()
    {
        // Each scene gets a new holder filled with the shared arrays.
        var h = new GameObject("colours and head pieces").AddComponent<holdColoursAndHehPeices>();
        h.allColours = colours;
        h.allHeadPeices = headPieces;
        h.allPrices = prices;
        return h;
    }

    // The character on layer 9, wearing the shared materials and a head piece.
    static GameObject character(float x, float y, float z, Transform parent, out GameObject head)
    {
        // The five parts share the character's position, and the head piece sits one unit above.
        // All are children, so they move with it.
        GameObject c = box("character", x, y, z, new Vector3(2, 2, 2), parent);
        c.layer = 9;
        c.AddComponent<Animator>();
        string[] parts = { "shirt", "face", "arms", "pants", "eyes" };
        for (int i = 0; i < parts.Length; i++)
            obj("character " + parts[i], x, y, z, c.transform).AddComponent<MeshRenderer>().material = characterMat[i];
        head = obj("character head peice", x, y + 1, z, c.transform);
        head.AddComponent<MeshFilter>().mesh = headPieces[8];
        head.AddComponent<MeshRenderer>().material = characterMat[5];
        return c;
    }

    // Sets the script's fields by name, as Unity's inspector does.
    static void wire(object script, Dictionary<string, object> fields)
    {
        foreach (var f in fields)
        {
            // Only public instance fields are looked up, and a missing name is skipped. One
            // dictionary can therefore carry keys for several scripts, such as ps beside
            // picturesForPattern, or both spellings of theeHeadPeice. A value of the wrong type
            // makes SetValue throw, so numbers are given as floats like 6f.
            FieldInfo field = script.GetType().GetField(f.Key, BindingFlags.Instance | BindingFlags.Public);
            if (field != null) field.SetValue(script, f.Value);
        }
    }
    #endregion

    public static void splash()
    {
        obj("splash", 360, 640).AddComponent<start>().waitTime = 2;
    }

    public static void menu()
    {
        menu m = new GameObject("menu").AddComponent<menu>();
        GameObject head;
        // The menu's character stands at z -100, with the camera 30 back in z and 10 up. It is not
        // parented to the camera.
        GameObject c = character(0, 0, -100, null, out head);
        Image[] buttons = new Image[5];
        string[] names = { "play", "custom", "how", "play2", "play3" };
        // Parallel arrays: play at 360, 800; custom at 200, 650; how at 600, 1200; and play2 and
        // play3 side by side at y 500.
        float[] xs = { 360, 200, 600, 200, 520 }, ys = { 800, 650, 1200, 500, 500 };
        for (int i = 0; i < names.Length; i++)
        {
            GameObject b = button(names[i], xs[i], ys[i]);
            // Bounce delays step by half a second, from 0.5 for play up to 2.5 for play3.
            b.AddComponent<buttonsBounce>().waitTime = 0.5f * (i + 1);
            // The Image references are kept so that play2 and play3 can be wired as level2Button
            // and level3Button.
            buttons[i] = b.GetComponent<Image>();
        }
        wire(m, new Dictionary<string, object>
        {
            { "loadingScreen", loading() }, { "hchp", hchp() }, { "cam", obj("camera", 0, 10, -130).AddComponent<Camera>() },
            { "text", text("best score", 360, 1000) }, { "text2", text("level 2 score", 200, 430) }, { "text3", text("level 3 score", 520, 430) },
            { "FourColours", obj("four colours", 360, 1100).transform }, { "Brain", obj("brain", 360, 1100).transform },
            { "SaySomethingText", text("message", 360, 350) }, { "theeHeadPeice", head }, { "TheeHeadPeice", head },
            { "characterMat", characterMat }, { "anime", c.GetComponent<Animator>() }, { "character", c.transform },
            { "level2Button", buttons[3] }, { "level3Button", buttons[4] }
        });
        radioMusicPlayer radio = new GameObject("radio").AddComponent<radioMusicPlayer>();
        radio.songList = Array.ConvertAll(new[] { "song 1", "song 2", "song 3" }, n => new AudioClip { name = n, length = 150 });
        radio.musicPlayer = radio.gameObject.AddComponent<AudioSource>();
        diamondsText();
    }

    static void diamondsText()
    {
        // The text at the top right is handed to displayCoins as its own coinText.
        Text t = text("diamonds", 620, 1240);
        t.gameObject.AddComponent<displayCoins>().coinText = t;
    }

    // The four colour buttons at the bottom, the pattern of four at the top, and the overlays that flash.
    static Dictionary<string, object> patternUi()
    {
        var fields = new Dictionary<string, object>();
        Image[] p = new Image[4], patternOverlay = new Image[4], buttonOverlay = new Image[4];
        for (int i = 0; i < 4; i++)
        {
            // Four pattern pictures run across the top at x 180, 300, 420 and 540, and the colour
            // buttons along the bottom at x 120, 280, 440 and 600, scaled 1.7. Each overlay lies
            // on its picture or button and starts clear.
            p[i] = image("p" + (i + 1), 180 + 120 * i, 1150, Color.white);
            patternOverlay[i] = image("p" + (i + 1) + " overlay", 180 + 120 * i, 1150, Color.clear);
            GameObject b = button(buttonNames[i], 120 + 160 * i, 150, null, 1.7f);
            // Button colours follow buttonNames: red, a darker green, blue and yellow.
            b.GetComponent<Image>().color = new[] { Color.red, new Color(0, 0.6f, 0), Color.blue, Color.yellow }[i];
            buttonOverlay[i] = image(buttonNames[i] + " overlay", 120 + 160 * i, 150, Color.clear);
            fields["p" + (i + 1)] = p[i];
            // Buttons are wired as m_red, m_green, m_blue and m_yellow, each holding the
            // GameObject rather than its Image.
            fields["m_" + buttonNames[i]] = b;
        }
        // The same array goes under two names, for whichever one the script declares.
        fields["picturesForPattern"] = p;
        fields["ps"] = p;
        fields["m_patternOverlay"] = patternOverlay;
        fields["m_buttonOverlay"] = buttonOverlay;
        fields["m_fourColours"] = new Color[4];
        fields["loadingScreen"] = loading();
        fields["buttonSound"] = sound("button");
        fields["loseSound"] = sound("lose");
        fields["TextScore"] = text("score", 360, 1040);
        return fields;
    }

    public static void tutorial()
    {
        tutorialpage t = new GameObject("tutorial page").AddComponent<tutorialpage>();
        Dictionary<string, object> fields = patternUi();
        GameObject back = button("back", 620, 1240);
        // The back button starts hidden, so press cannot find it until something shows it.
        back.SetActive(false);
        // The hand lies at z 9, not on the UI plane at 10.
        GameObject hand = obj("hand", 360, 640, 9);
        hand.AddComponent<Image>();
        hand.AddComponent<handScript>();
        fields["backButton"] = back;
        fields["hand"] = hand.transform;
        fields["tutorialText"] = text("tutorial", 360, 900, "copy the pattern at the top with the buttons at the bottom");
        wire(t, fields);
    }

    // What the three levels share: the pattern UI, the level bar, the diamonds, the panel shown on losing,
    // and the camera with the character under it.
    static Dictionary<string, object> level(out Transform cam)
    {
        Dictionary<string, object> fields = patternUi();
        Image bar = image("level bar", 360, 1240, new Color(0, 1, 0));
        bar.gameObject.AddComponent<levelbar>();
        // The level bar at the top centre starts at a fifth of its size in x and y.
        bar.transform.localScale = new Vector3(0.2f, 0.2f, 1);
        Text diamonds = text("diamonds", 100, 1240);
        // One displayBubblesCollected, stored as dbc, is shared by the level script, the ad button
        // and every diamond's coin.
        displayBubblesCollected dbc = diamonds.gameObject.AddComponent<displayBubblesCollected>();
        GameObject panel = obj("lose panel", 360, 640);
        GameObject restart = button("restart", 250, 640, panel.transform);
        GameObject back = button("back", 470, 640, panel.transform);
        GameObject add = button("add", 360, 500, panel.transform);
        displayAddsForDoubleBubbles ads = add.AddComponent<displayAddsForDoubleBubbles>();
        ads.dbc = dbc;
        ads.addsB = add;
        // The panel is hidden after its buttons are made, so restart, back and add stay out of
        // reach of press until the panel is shown.
        panel.SetActive(false);
        cam = obj("camera", 0, 10, -130).transform;
        cam.gameObject.AddComponent<Camera>();
        GameObject head;
        // The character is parented to the camera, so it moves with it. It starts at world 0, 0,
        // -100, 30 along z from the camera.
        GameObject c = character(0, 0, -100, cam, out head);
        fields["levelBar"] = bar;
        fields["m_setActiveWhenLost"] = panel;
        fields["restartButton"] = restart;
        fields["BackButton"] = back;
        fields["m_cam"] = cam;
        fields["m_character"] = c;
        fields["anime"] = c.GetComponent<Animator>();
        fields["theeHeadPeice"] = head;
        fields["hchp"] = hchp();
        fields["NumberOfLevels"] = 6f;
        fields["m_camIncreDistance"] = 20f;
        fields["dbc"] = dbc;
        return fields;
    }

    // Segment i lies one step further on each time, and moves to the loop position, one step ahead of the
    // character, when the character enters it; diamond i sits in segment i - 1, on the character's way.
    static GameObject[] segments(int count, Vector3 step, Transform cam, Dictionary<string, object> fields, Vector3 diamondAt, float tilt = 0)
    {
        var list = new GameObject[count];
        var diamonds = new GameObject[count];
        AudioSource diamondSound = sound("diamond");
        for (int i = 0; i < count; i++)
        {
            // Segment i lies at step times i + 1 from the character's start: a step of 20 in x
            // puts three segments at x 20, 40 and 60.
            Vector3 at = new Vector3(0, 0, -100) + step * (i + 1);
            list[i] = obj("segment " + (i + 1), at.x, at.y, at.z);
            list[i].transform.Rotate(tilt, 0, 0);
        }
        for (int i = 0; i < count; i++)
        {
            // With three segments, diamond 1 sits in segment 3, diamond 2 in segment 1 and diamond
            // 3 in segment 2. Each diamond is parented to its segment, so it travels with it.
            Vector3 at = list[(i + count - 1) % count].transform.position + diamondAt;
            diamonds[i] = box("diamond " + (i + 1), at.x, at.y, at.z, new Vector3(2, 2, 2), list[(i + count - 1) % count].transform, true);
            coin c = diamonds[i].AddComponent<coin>();
            c.dbc = (displayBubblesCollected)fields["dbc"];
            c.m_AS = diamondSound;
            diamonds[i].AddComponent<bubble>();
            diamonds[i].SetActive(i == 2); // out from the start, on the way the first copied pattern takes
        }
        Vector3 loop = new Vector3(0, 0, -100) + step;
        // The loop position is segment 1's starting place, parented to the camera so that it keeps
        // its offset from the camera as the camera moves.
        fields["m_parentLoopToPosition"] = obj("loop to", loop.x, loop.y, loop.z, cam).transform;
        fields["m_ParentObjectsList"] = list;
        fields["coinList"] = diamonds;
        return list;
    }

    // Door i stands in segment i + 1, at the way in, and opens when the character enters that segment.
    static GameObject[] doors(GameObject[] list, Vector3 wayIn)
    {
        var doors = new GameObject[list.Length];
        for (int i = 0; i < list.Length; i++)
        {
            // With three segments, door 1 stands in segment 2, door 2 in segment 3 and door 3 in
            // segment 1.
            Transform next = list[(i + 1) % list.Length].transform;
            Vector3 at = next.position + wayIn;
            doors[i] = obj("door " + (i + 1), at.x, at.y, at.z, next);
        }
        return doors;
    }

    // Scene 2: gates fall onto the character. gameplay lifts the character to 23 above the falling gate's
    // pivot, so each gate's bar, with checkIfLost, stands 40 above it and comes down onto the character.
    public static void jumpGame()
    {
        gameplay g = new GameObject("gameplay").AddComponent<gameplay>();
        Transform cam;
        Dictionary<string, object> fields = level(out cam);
        // tilted: the segment's z is up, so the gates are brought down along it
        GameObject[] list = segments(4, new Vector3(20, 0, 0), cam, fields, new Vector3(-5, 3, 0), -90);
        var gates = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            Vector3 at = list[i].transform.position;
            // The gate takes its segment's x and z, but its pivot sits at world y -20 whatever the
            // segment's y.
            gates[i] = obj("gate " + (i + 1), at.x, -20, at.z, list[i].transform);
            // A 6 by 4 by 10 trigger, so its checkIfLost gets OnTriggerEnter and OnTriggerStay
            // from any active box it overlaps.
            box("gate bar " + (i + 1), at.x, 20, at.z, new Vector3(6, 4, 10), gates[i].transform, true).AddComponent<checkIfLost>();
        }
        fields["m_doorList"] = gates;
        // The drop start sits at the character's starting point, under the camera.
        fields["startDroppingPollPos"] = obj("start dropping", 0, 0, -100, cam).transform;
        // The two markers lie in screen pixels, 12 apart, the lower one at the level bar's height.
        fields["heighestLevel"] = obj("highest level", 360, 1252).transform;
        fields["lowestLevel"] = obj("lowest level", 360, 1240).transform;
        wire(g, fields);
    }

    // Scene 5: the camera climbs; in each segment two crushers close in on the character.
    public static void crusherLevel()
    {
        techLevelGamePlay t = new GameObject("tech level").AddComponent<techLevelGamePlay>();
        Transform cam;
        Dictionary<string, object> fields = level(out cam);
        // Vertical steps put the segments at y 20, 40 and 60, with each diamond 8 below its
        // segment's centre.
        GameObject[] list = segments(3, new Vector3(0, 20, 0), cam, fields, new Vector3(0, -8, 0));
        GameObject[] right = new GameObject[3], left = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            Vector3 at = list[i].transform.position;
            // Each segment's crushers start 15 to either side of its centre as 4-unit triggers.
            // The right one is turned 180 degrees about y.
            left[i] = box("left crusher " + (i + 1), at.x - 15, at.y, at.z, new Vector3(4, 4, 4), list[i].transform, true);
            right[i] = box("right crusher " + (i + 1), at.x + 15, at.y, at.z, new Vector3(4, 4, 4), list[i].transform, true);
            right[i].transform.Rotate(0, 180, 0);
            left[i].AddComponent<checkIfLost>();
            right[i].AddComponent<checkIfLost>();
        }
        // The doors stand 10 below the centre of the next segment.
        fields["m_doorList"] = doors(list, new Vector3(0, -10, 0));
        fields["rightSlamers"] = right;
        fields["leftSlamers"] = left;
        fields["slamSpeed"] = 3f;
        fields["maxSpeedForCrushers"] = 9f;
        fields["stopDoor"] = new Vector3(0, 0, -90);
        // The colour sprites go to this level, and the number sprites go to the ghost level.
        fields["m_fourImages"] = colourSprites;
        wire(t, fields);
    }

    // Scene 4: doors open upwards, and the ghost follows the character.
    public static void ghostLevel()
    {
        levelOneGameplay l = new GameObject("level one").AddComponent<levelOneGameplay>();
        Transform cam;
        Dictionary<string, object> fields = level(out cam);
        GameObject[] list = segments(3, new Vector3(20, 0, 0), cam, fields, new Vector3(-5, 0, 0));
        // The ghost starts 30 to the left of the character, is not parented to the camera, and is
        // a trigger carrying checkIfLost.
        GameObject g = box("ghost", -30, 0, -100, new Vector3(4, 4, 4), null, true);
        g.AddComponent<ghost>().followThis = (GameObject)fields["m_character"];
        g.AddComponent<checkIfLost>();
        // The doors stand 10 to the left of the next segment's centre.
        fields["m_doorList"] = doors(list, new Vector3(-10, 0, 0));
        fields["stopDoor"] = new Vector3(0, 15, 0);
        fields["ghostMaxSpeed"] = 6f;
        fields["m_fourNumbers"] = numberSprites;
        wire(l, fields);
    }

    public static void customiser()
    {
        custimizeScript c = new GameObject("customiser").AddComponent<custimizeScript>();
        GameObject head;
        // The held character is not under a camera. Its head piece is wired as HeadPeicesOnHead.
        GameObject held = character(0, 0, -100, null, out head);
        var fields = new Dictionary<string, object>
        {
            { "hchp", hchp() }, { "loadingScreen", loading() }, { "characterMat", characterMat }, { "buttonSound", sound("button") },
            { "HeadPeicesOnHead", head }, { "topHatMaterial", characterMat[5] }, { "HolCharacter", held }
        };
        string[] fieldNames = { "faceButton", "armsButton", "shirtButton", "eyesButton", "pantsButton", "headPeice", "headPeiceButton", "backButton", "BuyButton", "addButton" };
        string[] names = { "face", "arms", "shirt", "eyes", "pants", "head peice", "head peice sell", "back", "buy", "ad" };
        for (int i = 0; i < names.Length; i++)
            fields[fieldNames[i]] = button(names[i], i < 7 ? 120 + 160 * (i % 4) : 120 + 240 * (i - 7), i < 4 ? 400 : i < 7 ? 250 : 100);
        // The cost text is a child of the buy button at the same spot. It starts empty, so screen
        // leaves it out until the script fills it.
        fields["costText"] = text("cost", 360, 100, "", ((GameObject)fields["BuyButton"]).transform);
        wire(c, fields);
        diamondsText();
    }
}
