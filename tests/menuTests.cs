// Jobs 1, 2 and 6: the splash, the menu and the tutorial.
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Drives the splash, menu and tutorial scenes through the game test harness and checks what they
/// show and where they lead. Each test starts a scene by number with saved key-value pairs, feeds
/// scripted waits, taps and presses, then reads back scene names, texts, colours and meshes. Most
/// tests preset tutorialonce to 1 so the menu does not divert to the tutorial; only
/// firstStartOpensTheTutorialOnce leaves it out, to check that diversion.
/// </summary>
public class menuTests
{
    [Fact]
    public void splashOpensTheMenuAfterItsWaitNotBefore()
    {
        game.start(0, false, ("tutorialonce", 1));
        // The splash must still be up at 1.9 seconds and gone by 2.1, so its wait ends between
        // those points.
        game.run("wait 1.9");
        Assert.Equal("splash", game.scene);
        game.run("wait 0.2");
        Assert.Equal("menu", game.scene);
    }

    [Fact]
    public void menuShowsScoresDiamondsMusicAndItsButtonsOpenTheirScenes()
    {
        game.start(1, false, ("tutorialonce", 1), ("score", 12), ("coinCollectionNumber", 7));
        game.run("wait 0.1");
        Assert.Equal("TS: 12", game.text("best score"));
        Assert.Equal("Diamonds: 7", game.text("diamonds"));
        Assert.Contains("(sound: song", game.console.ToString());
        // A score of 12 is below the 30 that unlocks play2, so that button is drawn dark grey.
        Assert.Equal(new Color(0.2f, 0.2f, 0.2f), game.find("play2").GetComponent<Image>().color);
        Assert.Equal("cap", game.find("character head peice").GetComponent<MeshFilter>().mesh.name); // head piece 8, as in the levels
        foreach (var (button, scene) in new[] { ("play", "the jump game"), ("custom", "custome character"), ("how", "tutorial") })
        {
            // Each button gets a fresh start so that one tap's scene change does not carry into
            // the next pass.
            game.start(1, false, ("tutorialonce", 1));
            game.run("wait 0.1", "tap " + button);
            Assert.Equal(scene, game.scene);
        }
    }

    [Fact]
    public void firstStartOpensTheTutorialOnce()
    {
        game.start(1);
        game.run("wait 0.1");
        Assert.Equal("tutorial", game.scene);
        // Reloading scene 1 only lands on the menu if the first visit left a record that the
        // tutorial was shown.
        SceneManager.Load(1);
        game.run("wait 0.1");
        Assert.Equal("menu", game.scene);
    }

    [Fact]
    public void lockedLevelsSayWhatUnlocksThemAndUnlockedOnesOpen()
    {
        game.start(1, false, ("tutorialonce", 1), ("score", 29));
        // Pressing down on a locked button shows the unlock text; releasing with up clears it and
        // keeps the menu.
        game.run("down play2");
        Assert.Equal("Reach A Top Score Of Atleast (30) In The Previous Level To Unlock", game.text("message"));
        // play3 is locked too, since its gate is score2, which is unset here.
        game.run("up", "down play3");
        Assert.Equal("Reach A Top Score Of Atleast (30) In The Previous Level To Unlock", game.text("message"));
        game.run("up");
        Assert.Equal("", game.text("message"));
        Assert.Equal("menu", game.scene);

        // A score of exactly 30 unlocks play2, so the threshold is inclusive; play2 opens the
        // scene named level 3.
        game.start(1, false, ("tutorialonce", 1), ("score", 30), ("score2", 4));
        game.run("wait 0.1");
        Assert.Equal("TS: 4", game.text("level 2 score"));
        game.run("tap play2");
        Assert.Equal("level 3", game.scene);

        // play3 in turn checks score2 and opens the scene named level 1.
        game.start(1, false, ("tutorialonce", 1), ("score2", 30), ("score3", 5));
        game.run("wait 0.1");
        Assert.Equal("TS: 5", game.text("level 3 score"));
        game.run("tap play3");
        Assert.Equal("level 1", game.scene);
    }

    [Fact]
    public void savedColoursAndHeadPieceReachTheCharacter()
    {
        game.start(1, false, ("tutorialonce", 1), ("face", 1), ("shirt", 2), ("headP sellect", 4));
        game.run("wait 0.1");
        Assert.Equal(scenes.colours[1], scenes.characterMat[1].color);
        Assert.Equal(scenes.colours[2], scenes.characterMat[0].color);
        Assert.Equal(scenes.colours[5], scenes.characterMat[3].color);
        // headP sellect 4 gives the halo mesh, where the menu test's default gives cap.
        Assert.Equal("halo", game.find("character head peice").GetComponent<MeshFilter>().mesh.name);
    }

    [Fact]
    public void tutorialPraisesRightPatternsAndShowsTheBackButtonAfterThree()
    {
        game.start(6, false, ("tutorialonce", 1));
        game.run("wait 0.1");
        Assert.False(game.find("back").activeSelf);
        // Each copyPattern call enters one correct pattern; the back button stays hidden until the
        // third.
        game.copyPattern(0.1f);
        Assert.Equal("Great you got it, do 2 more to go to the game", game.text("tutorial"));
        game.copyPattern(0.1f);
        game.copyPattern(0.1f);
        Assert.Equal("tap to go to menu", game.text("tutorial"));
        Assert.True(game.find("back").activeSelf);
        game.run("tap back");
        Assert.Equal("menu", game.scene);
    }

    [Fact]
    public void tutorialHandMovesToTheNextColourAndPulsesThere()
    {
        game.start(6);
        game.run("wait 3");
        Transform hand = game.find("hand").transform;
        // Three seconds in, the hand must sit within 15 units of the first button of the current
        // pattern.
        Assert.True(Vector3.Distance(hand.position, game.find(game.pattern()[0]).transform.position) < 15);
        // A changed x scale 0.1 seconds later shows the hand pulsing rather than standing still.
        float before = hand.localScale.x;
        game.run("wait 0.1");
        Assert.NotEqual(before, hand.localScale.x);
    }

    [Fact]
    public void tutorialWrongColourExplainsAndANewPatternComesAfterTwoSeconds()
    {
        game.start(6);
        game.run("wait 0.1");
        string[] pattern = game.pattern();
        // If pattern[1] is red, green is picked, otherwise red, so the second tap is always wrong.
        string wrong = pattern[1] == "red" ? "green" : "red";
        game.run("tap " + pattern[0], "tap " + wrong);
        Assert.Equal("aawww use the buttons at the bottom to copy the pattern.", game.text("tutorial"));
        Color flash = game.find(wrong + " overlay").GetComponent<Image>().color;
        Assert.True(flash.r == 1 && flash.a > 0.5f);
        game.run("wait 1.9");
        // p1 stays grey until two seconds after the mistake, then takes a colour from the new
        // pattern, while the score stays at 0.
        Assert.Equal(Color.grey, game.find("p1").GetComponent<Image>().color);
        game.run("wait 0.2");
        Assert.NotEqual(Color.grey, game.find("p1").GetComponent<Image>().color);
        Assert.Equal("Score: 0", game.text("score"));
    }
}
