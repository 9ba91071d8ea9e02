/*
 * Plays the game's scenes through the host and the engine stubs, then checks the objects, texts
 * and saved values left behind. The engine's state is static (the object list, coroutines, the
 * build list, PlayerPrefs and the game's own statics), so tests must run one at a time and each
 * constructor rebuilds it all. Load and Play are the helpers that move between scenes, each
 * waiting out a scene load in simulated time.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs, played through the example's scenes with the calls that its commands make. Each test
/// starts in the menu with the last test's objects gone, the static state cleared and no
/// PlayerPrefs.
/// </summary>
public class GameTests
{
    public GameTests()
    {
        // These statics outlive scene loads, so a test would otherwise inherit the last test's
        // score, level and mute.
        home.sc = home.level = home.openlevel = 0;
        enablesound.ismute = Application.hasQuit = false;
        // Destroy removes the object from PlayerLoop.objects, so the loop walks a copy of the
        // list.
        foreach (GameObject o in PlayerLoop.objects.ToList())
            Object.Destroy(o);
        // A null file makes PlayerPrefs.Load clear every value and keep later SetInt calls in
        // memory only.
        Host.Start(null);
    }

    static string Scene => SceneManager.GetActiveScene().name;

    static T Get<T>(string name) => Host.Find(name).GetComponent<T>();

    static void Unlock(int openlevel)
    {
        PlayerPrefs.SetInt("HasPlayed", 1);
        PlayerPrefs.SetInt("openlevel", openlevel);
    }

    /// <summary>
    /// Presses the button, then lets a second pass for the scene to load.
    /// </summary>
    static void Load(string button)
    {
        Host.Press(button);
        // One second is ten frames of 100 ms, enough for an asynchronous load whose progress
        // climbs 0.3, 0.6 and 0.9 in three frames before the scene is swapped on the fourth.
        PlayerLoop.Run(1);
    }

    static void Play(int level)
    {
        // Starting again returns to the menu and clears the values, so Unlock(10) sets up the only
        // save that this run sees.
        Host.Start(null);
        Unlock(10);
        Load("play");
        Load("level" + level);
    }

    [Fact]
    public void PointerCrushesAnAntButNotTheWeight()
    {
        Play(1);
        // With 60 pixels a unit about the camera at the origin, (220, 180) maps to (-3, -2), the
        // centre of ant1.
        Host.Pointer(220, 180);
        Assert.Null(Host.Find("ant1"));
        // (400, 420) maps to (0, 2), the centre of the weight.
        Host.Pointer(400, 420);
        Assert.NotNull(Host.Find("weight"));
        // (0, 0) maps to about (-6.67, -5), which lies outside every box, since the boundary spans
        // only y -6.5 to -5.5.
        Host.Pointer(0, 0);
        // The three are the rope's link object, which also carries the "link" tag, together with
        // ant2 and ant3.
        Assert.Equal(3, PlayerLoop.objects.Count(o => o.tag == "link"));
    }

    [Fact]
    public void MuteOutlivesAReloadAndUnmuteEndsIt()
    {
        Play(1);
        Host.Press("mute");
        Host.Press("restart");
        PlayerLoop.Frame();
        Assert.False(Get<AudioSource>("music").enabled);
        Assert.False(Get<AudioSource>("gmover").enabled);
        Assert.True(Host.Find("unmute").activeSelf);
        Assert.False(Host.Find("mute").activeSelf);
        Host.Press("unmute");
        Assert.True(Get<AudioSource>("gmover").enabled);
    }

    [Fact]
    public void EatenWeightRestartsLevelsOneToEightWithNoScoreAndOnlyHidesThePanelAfter()
    {
        for (int level = 1; level <= 10; level++)
        {
            Play(level);
            home.sc = 2;
            Host.Collide("weight", "enemy");
            Assert.Equal("2", Get<Text>("Score").text);
            Assert.Equal("Thanks for the food", Get<Text>("Notification").text);
            PlayerLoop.Run(1);
            if (level > 8)
            {
                Assert.False(Host.Find("Notificationpanel").activeSelf);
                Assert.Equal(2, home.sc);
                continue;
            }
            Assert.Equal("You Failed!\n Try Again!!", Get<Text>("Notification").text);
            // Together with the second already run, this waits 2.9 s on levels 1 and 2 and 1.9 s
            // on the others. At that point the weight is gone, and the next frame brings back the
            // reloaded level.
            PlayerLoop.Run(level <= 2 ? 1.9f : .9f);
            Assert.Null(Host.Find("weight"));
            PlayerLoop.Frame();
            Assert.NotNull(Host.Find("weight"));
            Assert.Equal(0, home.sc);
        }
    }

    [Fact]
    public void AntReachingTheEnemyCostsAPointButNeverGoesBelowZero()
    {
        Play(1);
        home.sc = 1;
        Host.Collide("ant1", "enemy");
        Assert.Null(Host.Find("ant1"));
        Assert.Equal(0, home.sc);
        Host.Collide("ant2", "enemy");
        Assert.Equal(0, home.sc);
        Assert.Equal("0", Get<Text>("Score").text);
    }

    [Fact]
    public void OutOfBoundsAntIsRemovedAndWeightRestartsLevelsOneToEightKeepingTheScore()
    {
        for (int level = 1; level <= 10; level++)
        {
            Play(level);
            home.sc = 3;
            Host.Collide("ant1", "boundary");
            Assert.Null(Host.Find("ant1"));
            Assert.False(Host.Find("Notificationpanel").activeSelf);
            Host.Collide("weight", "boundary");
            Assert.Equal(level <= 8, Host.Find("Notificationpanel").activeSelf);
            PlayerLoop.Run(.9f);
            Assert.Null(Host.Find("weight"));
            PlayerLoop.Frame();
            // On levels 9 and 10 the level is not reloaded, so the weight stays gone.
            Assert.Equal(level <= 8, Host.Find("weight") != null);
            Assert.Equal(3, home.sc);
        }
    }

    [Fact]
    public void VideoButtonOpensTheLink()
    {
        Host.Press("video");
        Assert.Equal("https://youtu.be/gXNTaqWt5lg", Application.openedURLs.Last());
    }

    [Fact]
    public void FirstRunOpensLevelOneOnlyAndSavesNoLevel()
    {
        Load("play");
        Assert.Equal(1, home.openlevel);
        Assert.True(PlayerPrefs.HasKey("HasPlayed"));
        Assert.False(PlayerPrefs.HasKey("openlevel"));
        // Range(2, 9) yields the buttons for levels 2 through 10.
        Assert.All(Enumerable.Range(2, 9), n => Assert.False(Get<Button>("level" + n).interactable));
    }

    [Fact]
    public void LevelSelectSavesTheHigherOfSavedAndInMemoryLevel()
    {
        string file = Path.GetTempFileName();
        File.WriteAllLines(file, new[] { "HasPlayed=1", "openlevel=5" });
        Host.Start(file);
        home.openlevel = 3;
        Load("play");
        Assert.Equal(5, home.openlevel);
        home.openlevel = 7;
        Load("play");
        // SetInt rewrites the whole file each time, so the file shows the value saved by the last
        // load.
        Assert.Contains("openlevel=7", File.ReadAllLines(file));
        File.Delete(file);
    }

    [Fact]
    public void EachUnlockLevelLeavesButtonsTwoToItInteractable()
    {
        Unlock(1);
        for (int open = 1; open <= 10; open++)
        {
            home.openlevel = open;
            Load("play");
            Assert.All(Enumerable.Range(2, 9), n => Assert.Equal(n <= open, Get<Button>("level" + n).interactable));
        }
    }

    [Fact]
    public void LockedLevelDoesNotLoadAndAnOpenOneLoadsThroughTheLoadingScreen()
    {
        Unlock(2);
        Load("play");
        // Build index 6 is level 3, which lies beyond the unlocked level 2.
        Get<reset>("reset").LoadLevelPlay(6);
        PlayerLoop.Run(1);
        Assert.Equal("levelselect", Scene);
        Assert.False(Host.Find("loadingscreen").activeSelf);
        Assert.Equal(3, home.level);
        Text progress = Get<Text>("progresstext");
        Host.Press("level2");
        Assert.True(Host.Find("loadingscreen").activeSelf);
        PlayerLoop.Run(1);
        Assert.Equal("level2", Scene);
        Assert.Equal(2, home.level);
        Assert.Equal("100%", progress.text);
        // Build indices 3 and 12 are the menu scenes that Host.Start names "menu3" and "menu12".
        foreach (int index in new[] { 3, 12 })
        {
            Get<reset>("reset").LoadLevelPlay(index);
            PlayerLoop.Run(1);
            Assert.Equal("menu" + index, Scene);
        }
    }

    [Fact]
    public void RestartClearsTheScoreAndReloadsTheLevel()
    {
        Play(2);
        // This destroys ant1, so finding it after the restart shows that the scene was rebuilt.
        Host.Pointer(220, 180);
        home.sc = 4;
        Host.Press("restart");
        Assert.Equal(0, home.sc);
        PlayerLoop.Frame();
        Assert.Equal("level2", Scene);
        Assert.NotNull(Host.Find("ant1"));
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        Host.Press("quit");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void RopeHoldsTheWeight()
    {
        Play(1);
        Assert.Same(Get<Rigidbody2D>("link"), Get<HingeJoint2D>("weight").connectedBody);
    }
}
