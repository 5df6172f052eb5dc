// Jobs 7 and 10: the character customiser, and the effects that pulse, spin and set the level bars.
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class customiserTests
{
    /// <summary>
    /// Reads the saved total under the "coinCollectionNumber" key straight from PlayerPrefs,
    /// whereas levelTests reads the run's count from the on-screen text; game.start wipes
    /// PlayerPrefs, so each test counts from zero unless it presets this key.
    /// </summary>
    static int diamonds() { return PlayerPrefs.GetInt("coinCollectionNumber"); }

    [Fact]
    public void eachPartCyclesItsColourAndTheMenuShowsIt()
    {
        // The key/value pairs after the touch flag are written to PlayerPrefs only after DeleteAll
        // and before the scene loads, so the scene's scripts can read them as soon as they are
        // enabled.
        game.start(3, false, ("tutorialonce", 1));
        // The wait comes first because SceneManager.Load only sends OnEnable; Start runs in the
        // first frame, so behaviours that set up in Start have not run before it.
        game.run("wait 0.1", "tap face", "tap face", "tap arms");
        // After two taps of face its saved index is 1, while arms, tapped once, is 0.
        Assert.Equal(1, PlayerPrefs.GetInt("face"));
        Assert.Equal(scenes.colours[1], scenes.characterMat[1].color);
        Assert.Equal(0, PlayerPrefs.GetInt("arms"));
        Assert.Contains("(sound: button)", game.console.ToString());
        // Eleven taps leave shirt at 10, and the next two taps bring it back to 0, so the index
        // wraps to 0 after 10.
        for (int i = 0; i < 11; i++) game.run("tap shirt");
        Assert.Equal(10, PlayerPrefs.GetInt("shirt"));
        game.run("tap shirt", "tap shirt");
        Assert.Equal(0, PlayerPrefs.GetInt("shirt"));
        // Back leads to the menu scene, where the materials keep the chosen colours: index 1 shows
        // colours[1], as in the customiser, and index 2 shows colours[0].
        game.run("tap back");
        Assert.Equal("menu", game.scene);
        Assert.Equal(scenes.colours[1], scenes.characterMat[1].color);
        Assert.Equal(scenes.colours[0], scenes.characterMat[2].color);
    }

    [Fact]
    public void lockedHeadPiecesAreBoughtWithDiamondsFromTheAd()
    {
        game.start(3);
        // Previewing the first locked piece shows a top hat priced at 30 but saves nothing: GetInt
        // with a default of 8 returns 8 only while "headP sellect" is missing or set to 8.
        game.run("wait 0.1", "tap head peice sell");
        Assert.Equal("top hat", game.find("character head peice").GetComponent<MeshFilter>().mesh.name);
        Assert.Equal("BUY: 30", game.text("cost"));
        Assert.Equal(8, PlayerPrefs.GetInt("headP sellect", 8));
        // With no diamonds, buy leaves "unlocked item0" at 0 and the count shown at 0.
        game.run("tap buy");
        Assert.Equal(0, PlayerPrefs.GetInt("unlocked item0"));
        Assert.Equal("Diamonds: 0", game.text("diamonds"));
        // Two finished rewarded ads bring the count shown to 30.
        game.run("tap ad", "tap ad");
        Assert.Equal("Diamonds: 30", game.text("diamonds"));
        // The Advertisement stub passes nextResult to the callback, so a skipped ad and then a
        // failed one are tried, and the saved total must stay at 30.
        Advertisement.nextResult = ShowResult.Skipped;
        game.run("tap ad");
        Advertisement.nextResult = ShowResult.Failed;
        game.run("tap ad");
        Assert.Equal(30, diamonds());
        // Buying spends all 30, unlocks item 0, saves 0 as the selected piece and hides the buy
        // button.
        game.run("tap buy");
        Assert.Equal(0, diamonds());
        Assert.Equal(1, PlayerPrefs.GetInt("unlocked item0"));
        Assert.Equal(0, PlayerPrefs.GetInt("headP sellect", 8));
        Assert.False(game.find("buy").activeSelf);
        // Moving on to the crown changes the mesh shown but not the saved selection, which stays
        // 0.
        game.run("tap head peice sell");
        Assert.Equal("crown", game.find("character head peice").GetComponent<MeshFilter>().mesh.name);
        Assert.Equal(0, PlayerPrefs.GetInt("headP sellect", 8));
    }

    [Fact]
    public void effectsPulseSpinAndSetTheLevelBar()
    {
        game.start(1, false, ("tutorialonce", 1));
        Transform play = game.find("play").transform, spheres = game.find("four colours").transform;
        // At 0.4 s the play button's scale is still exactly 1; by 0.7 s it has shrunk to between
        // 0.89 and 1, and the coloured spheres have turned, which shows as a changed right vector.
        game.run("wait 0.4");
        Assert.Equal(1, play.localScale.x);
        Vector3 right = spheres.right;
        game.run("wait 0.3");
        Assert.True(play.localScale.x < 1 && play.localScale.x >= 0.89f);
        Assert.NotEqual(right, spheres.right);

        // A second start in the same test wipes PlayerPrefs and the captured console again and
        // loads scene 2.
        game.start(2);
        Transform diamond = game.find("diamond 3").transform, bar = game.find("level bar").transform;
        // Right after the load, with only OnEnable run, the bar's y scale is 0.2; after 0.1 s of
        // frames it is 1.
        Assert.Equal(0.2f, bar.localScale.y);
        game.run("wait 0.1");
        Assert.Equal(1, bar.localScale.y);
        float smallest = 2, largest = 0;
        right = diamond.right;
        // Forty samples of 0.02 s, each the length of one frame at the stub's fixed time step,
        // cover 0.8 s. The diamond's x scale must dip to between 0.85 and 0.92 and peak between
        // 1.28 and 1.35, and its right vector must change, showing that it spins.
        for (int i = 0; i < 40; i++)
        {
            game.run("wait 0.02");
            smallest = System.Math.Min(smallest, diamond.localScale.x);
            largest = System.Math.Max(largest, diamond.localScale.x);
        }
        Assert.True(smallest < 0.92f && smallest >= 0.85f && largest > 1.28f && largest <= 1.35f);
        Assert.NotEqual(right, diamond.right);
    }
}
