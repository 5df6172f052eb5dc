// Jobs 3, 4, 5, 8 and 9: the jump game, the crusher level, the ghost level, the diamonds and the double-diamond ad.
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using Xunit;

public class levelTests
{
    /// <summary>
    /// Reads the panel's own active flag, so the result does not depend on whether its parents are
    /// active.
    /// </summary>
    static bool panelShown() { return game.find("lose panel").activeSelf; }

    /// <summary>
    /// Skips the ten characters of the prefix and parses the rest: "Diamonds: 30" gives 30. Only
    /// the prefix's length is used, so the capital D on screen does not matter. This is the run's
    /// count, not the saved total.
    /// </summary>
    static int diamonds() { return int.Parse(game.text("diamonds").Substring("diamonds: ".Length)); }

    [Fact]
    public void jumpGameScoresJumpsAndLosesToAWrongColour()
    {
        game.start(1, false, ("tutorialonce", 1));
        // From the menu, play and a one-second wait lead to the jump game scene, where each copied
        // pattern adds one to the score; after one pattern the camera is past x = 38.
        game.run("wait 0.1", "tap play", "wait 1");
        Assert.Equal("the jump game", game.scene);
        game.copyPattern();
        Assert.Equal("Score: 1", game.text("score"));
        Assert.True(game.find("camera").transform.position.x > 38);
        game.copyPattern();
        Assert.Equal("Score: 2", game.text("score"));
        // The score is saved under "score", and the console shows that the jump animation played.
        Assert.Equal(2, PlayerPrefs.GetInt("score"));
        Assert.Contains("(animation: jump)", game.console.ToString());
        string wrong = game.wrongColour();
        Vector3 facing = game.find("character").transform.right;
        // A wrong colour turns the character within 0.2 s and fades that button's overlay, but the
        // lose panel is not shown yet. After a further 1.2 s the character has shrunk to a scale
        // of at most 0.1 and the panel is shown.
        game.run("tap " + wrong, "wait 0.2");
        Assert.NotEqual(facing, game.find("character").transform.right);
        Assert.True(game.find(wrong + " overlay").GetComponent<Image>().color.a < 1);
        Assert.False(panelShown());
        game.run("wait 1.2");
        Assert.True(game.find("character").transform.localScale.x <= 0.1f);
        Assert.True(panelShown());
        // Back returns to the menu, whose best-score text shows the 2 saved during this run.
        game.run("tap back", "wait 0.1");
        Assert.Equal("menu", game.scene);
        Assert.Equal("TS: 2", game.text("best score"));
    }

    [Fact]
    public void waitingLosesToTheFallingGateAndRestartReloads()
    {
        // With no input the player has not lost at 3 s but has lost by 6 s.
        game.start(2);
        game.run("wait 3");
        Assert.False(gameplay.lost);
        game.run("wait 3");
        Assert.True(gameplay.lost);
        Assert.True(panelShown());
        game.run("tap restart", "wait 0.1");
        Assert.Equal("the jump game", game.scene);
        Assert.False(panelShown());
        // The fresh install has now started the jump game twice, once loaded and once restarted,
        // so "trys" is 2.
        Assert.Equal(2, PlayerPrefs.GetInt("trys"));
    }

    [Fact]
    public void everyFourthStartOfTheJumpGameShowsAnAd()
    {
        // Loads 1 to 3 come from start and two direct SceneManager.Load calls, which load at once
        // rather than at the end of the frame; each is followed by a wait so Start runs. No "(ad:"
        // line appears until the fourth load, which shows the interstitial and sets "trys" back to
        // 0.
        game.start(2);
        for (int i = 0; i < 3; i++)
        {
            if (i > 0) SceneManager.Load(2);
            game.run("wait 0.1");
        }
        Assert.DoesNotContain("(ad:", game.console.ToString());
        SceneManager.Load(2);
        game.run("wait 0.1");
        Assert.Contains("(ad: an interstitial was shown and is over)", game.console.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("trys"));
    }

    [Fact]
    public void levelBarGrowsAtScoresZeroTenAndTwenty()
    {
        game.start(2);
        game.run("wait 0.6");
        Transform bar = game.find("level bar").transform;
        // The expected x scale is 1 + (1 + score / 10) / 6 with integer division, checked to three
        // decimals: scores 0 to 9 give 1.167, 10 to 19 give 1.333, and 20 gives 1.5.
        Assert.Equal(1 + 1 / 6f, bar.localScale.x, 3);
        for (int score = 1; score <= 20; score++)
        {
            // Each "key q" followed by 0.6 s must raise the score by exactly one.
            game.run("key q", "wait 0.6");
            Assert.Equal("Score: " + score, game.text("score"));
            Assert.Equal(1 + (1 + score / 10) / 6f, bar.localScale.x, 3);
        }
    }

    [Fact]
    public void touchInputPlaysFromTheMenu()
    {
        // Follows the same path from the menu, with touch passed to the player's setup.
        game.start(1, true, ("tutorialonce", 1));
        game.run("wait 0.1", "tap play", "wait 1");
        Assert.Equal("the jump game", game.scene);
        game.copyPattern();
        Assert.Equal("Score: 1", game.text("score"));
    }

    [Fact]
    public void aTouchedDiamondCountsForTheRunAndTheSavedTotalAndHides()
    {
        // Starts with 5 diamonds saved. Copying the first pattern reaches diamond 3, which adds
        // one to both the run's count and the saved total, hides the diamond and plays its sound.
        game.start(2, false, ("coinCollectionNumber", 5));
        game.run("wait 1");
        int run = diamonds(), saved = PlayerPrefs.GetInt("coinCollectionNumber");
        Assert.True(game.find("diamond 3").activeSelf);
        game.copyPattern();
        Assert.Equal(run + 1, diamonds());
        Assert.Equal(saved + 1, PlayerPrefs.GetInt("coinCollectionNumber"));
        Assert.False(game.find("diamond 3").activeSelf);
        Assert.Contains("(sound: diamond)", game.console.ToString());
    }

    [Fact]
    public void addDoublesTheDiamondsOnlyForAFinishedVideoAndHidesWithNone()
    {
        game.start(2, false, ("coinCollectionNumber", 5));
        game.run("wait 1");
        game.copyPattern();
        int run = diamonds(), saved = PlayerPrefs.GetInt("coinCollectionNumber");
        // After a loss, a skipped video changes nothing and leaves the add button showing. A
        // finished one doubles the run's count and adds the run's count once more to the saved
        // total, then hides the button; for example, a run of 1 with 6 saved becomes 2 shown and 7
        // saved.
        game.run("tap " + game.wrongColour(), "wait 1.5");
        Advertisement.nextResult = ShowResult.Skipped;
        game.run("tap add");
        Assert.Equal(run, diamonds());
        Assert.True(game.find("add").activeInHierarchy);
        Advertisement.nextResult = ShowResult.Finished;
        game.run("tap add", "wait 0.1");
        Assert.Equal(run * 2, diamonds());
        Assert.Equal(saved + run, PlayerPrefs.GetInt("coinCollectionNumber"));
        Assert.False(game.find("add").activeInHierarchy);

        // A run that collects nothing ends with 0 diamonds and the lose panel shown, and the add
        // button's own flag is off.
        game.start(2);
        game.run("wait 0.1");
        game.run("tap " + game.wrongColour(), "wait 1.5");
        Assert.Equal(0, diamonds());
        Assert.True(panelShown());
        Assert.False(game.find("add").activeSelf);
    }

    [Fact]
    public void crusherLevelScoresClimbsAndLosesToTheCrushers()
    {
        // Build index 5 is the crusher level, named "level 3". Two patterns score 2, saved under
        // "score2", lift the camera above y = 60 and put door 1 at z = -90, checked to whole
        // units. Five more seconds of waiting end in a loss.
        game.start(5);
        game.run("wait 1");
        game.copyPattern();
        game.copyPattern();
        Assert.Equal("Score: 2", game.text("score"));
        Assert.Equal(2, PlayerPrefs.GetInt("score2"));
        Assert.True(game.find("camera").transform.position.y > 60);
        Assert.Equal(-90, game.find("door 1").transform.position.z, 0);
        game.run("wait 5");
        Assert.True(techLevelGamePlay.lost);
        Assert.True(panelShown());
        game.run("tap restart", "wait 0.1");
        Assert.Equal("level 3", game.scene);
        Assert.Equal("Score: 0", game.text("score"));
    }

    [Fact]
    public void aWrongColourLosesInTheCrusherAndGhostLevelsAndRestartReloadsTheLevel()
    {
        // Each build index is paired with the scene name that restart must reload: 5 is "level 3"
        // and 4 is "level 1".
        foreach (var (index, name) in new[] { (5, "level 3"), (4, "level 1") })
        {
            game.start(index);
            game.run("wait 1.2");
            game.run("tap " + game.wrongColour(), "wait 1.5");
            Assert.True(panelShown());
            game.run("tap restart");
            Assert.Equal(name, game.scene);
            Assert.False(panelShown());
            Assert.Equal("Score: 0", game.text("score"));
        }
    }

    [Fact]
    public void aTapAfterACopiedPatternIsIgnoredUntilTheCameraReachesTheNextWall()
    {
        // copyPattern(0) taps the next pattern at once, with no wait. The extra red tap must
        // neither score nor throw: the stub's SceneManager logs an exception thrown inside a
        // message as an error whose text holds its type name, so no "Exception" in the console
        // means none was thrown.
        foreach (int index in new[] { 2, 4, 5 })
        {
            game.start(index, false, ("tutorialonce", 1));
            game.run("wait 1.2");
            game.copyPattern(0);
            game.copyPattern(0);
            game.run("tap red", "wait 1.2");
            Assert.DoesNotContain("Exception", game.console.ToString());
            Assert.Equal("Score: 2", game.text("score"));
        }
    }

    [Fact]
    public void crushersSpeedUpAtScoreTen()
    {
        game.start(5);
        game.run("wait 1");
        // Nine points with 0.8 s gaps leave slamSpeed at 3; the tenth point makes it 4.
        for (int i = 0; i < 9; i++) game.run("key q", "wait 0.8");
        Assert.Equal(3, game.script<techLevelGamePlay>().slamSpeed);
        game.run("key q", "wait 0.1");
        Assert.Equal("Score: 10", game.text("score"));
        Assert.Equal(4, game.script<techLevelGamePlay>().slamSpeed);
    }

    [Fact]
    public void ghostLevelScoresOpensDoorsAndTheGhostCatchesAWaitingPlayer()
    {
        // The ghost level saves its score under "score3". After two patterns the camera is past x
        // = 58 and door 2 has risen to at least y = 15; six idle seconds then end in a loss, with
        // the ghost no longer moving.
        game.start(4, false, ("tutorialonce", 1));
        game.run("wait 1.2");
        game.copyPattern(1.2f);
        game.copyPattern(1.2f);
        Assert.Equal("Score: 2", game.text("score"));
        Assert.Equal(2, PlayerPrefs.GetInt("score3"));
        Assert.True(game.find("camera").transform.position.x > 58);
        Assert.True(game.find("door 2").transform.position.y >= 15);
        game.run("wait 6");
        Assert.True(levelOneGameplay.lost);
        Assert.False(ghost.move);
        game.run("tap back", "wait 0.1");
        Assert.Equal("menu", game.scene);
    }

    [Fact]
    public void ghostSpeedsUpAtScoreTen()
    {
        game.start(4);
        game.run("wait 1.2");
        // The ghost's speed is 7 at a score of 9 and becomes 8 once the score reaches 10.
        for (int i = 0; i < 9; i++) game.run("key q", "wait 1.2");
        Assert.Equal(7, ghost.speed);
        game.run("key q", "wait 0.1");
        Assert.Equal("Score: 10", game.text("score"));
        Assert.Equal(8, ghost.speed);
    }
}
