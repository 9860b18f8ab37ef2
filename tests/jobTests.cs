/*
 * Xunit tests that load scenes through gameScenes, run frames with Engine.Frame or Frames, and
 * then check component fields, prefs and stub counters. Parallel runs are switched off because
 * every test shares the static scene, prefs, input, volume and ad state. The constructor clears
 * prefs, volume and the mouse before each test. InterstitialAd.shown is never cleared, so the ad
 * tests compare against the count read at their start.
 */
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static gameScenes;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class jobTests
{
    public jobTests()
    {
        PlayerPrefs.DeleteAll();
        AudioListener.volume = 1;
        Input.mouseHeld = false;
    }

    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    static Color Scheme => Get<randomColor>("Main Camera").rndColor;
    /// <summary>
    /// Grey(221) is the background the scene builder sets; Grey(60) is the one the other theme must
    /// give.
    /// </summary>
    static Color Grey(int value) => new Color(value / 255f, value / 255f, value / 255f, 1);

    [Fact]
    public void AdsShowOnlyWhenLoaded()
    {
        int shown = InterstitialAd.shown;
        Load("Menu");
        // Load has run one frame. An ad load queues its loaded event in Engine.later, which this
        // next frame runs first, and the show is expected by the end of it.
        Engine.Frame();
        Assert.Equal(shown + 1, InterstitialAd.shown);
        // With noFill the stub queues nothing, so an ad requested then never loads. After fill
        // returns and another frame runs, the count must still be one above the start.
        InterstitialAd.noFill = true;
        Load("Menu");
        Load("GameOver");
        InterstitialAd.noFill = false;
        Engine.Frame();
        Assert.Equal(shown + 1, InterstitialAd.shown);
    }

    [Fact]
    public void ColourSchemeOnEveryScene()
    {
        Load("Menu");
        Assert.Equal(30, Application.targetFrameRate);
        Load("Game");
        Color c = Scheme;
        Assert.Equal(50, Application.targetFrameRate);
        Assert.Equal(c, mat.GetColor("_EmissionColor"));
        Assert.Equal(c, stars.GetColor("_EmissionColor"));
        Assert.Same(stars, Get<ParticleSystemRenderer>("gameGoal").material);
        Assert.Equal(c with { a = 180 / 255f }, Get<Text>("CurrentScore").color);
        Assert.Equal(c with { a = 180 / 255f }, Get<Text>("CurrentTime").color);
        Load("GameOver");
        c = Scheme;
        Assert.Equal(c, stars.GetColor("_EmissionColor"));
        Assert.Same(stars, Get<ParticleSystemRenderer>("Particles").material);
        Assert.All(new[] { "Highscore", "MSG", "Score" }, name => Assert.Equal(c, Get<Text>(name).color));
    }

    [Fact]
    public void ImagesAndSpritesFollowTheCamera()
    {
        Load("Menu");
        Assert.Equal(Scheme, Get<Image>("Play").color);
        Load("Game");
        // Changing the camera's colour and running one frame must be enough for the Loop sprite to
        // take it.
        Get<randomColor>("Main Camera").rndColor = Grey(1);
        Engine.Frame();
        Assert.Equal(Grey(1), Get<SpriteRenderer>("Loop").color);
    }

    [Fact]
    public void ThemeIsSavedAndFlipped()
    {
        Load("Menu");
        Assert.Equal("light", PlayerPrefs.GetString("theme"));
        Pointer("up", "Theme");
        Assert.Equal(Grey(60), Get<Camera>("Main Camera").backgroundColor);
        // The dark background must survive a reload, since the prefs are kept between scenes.
        Load("Menu");
        Assert.Equal(Grey(60), Get<Camera>("Main Camera").backgroundColor);
        Pointer("up", "Theme");
        Assert.Equal("light", PlayerPrefs.GetString("theme"));
        Assert.Equal(Grey(221), Get<Camera>("Main Camera").backgroundColor);
    }

    [Fact]
    public void SoundButtonTogglesVolumeAndLabel()
    {
        Load("Menu");
        Text label = GameObject.Find("Sound").transform.GetChild(0).GetComponent<Text>();
        Assert.Equal("TURN SOUND OFF", label.text);
        Pointer("up", "Sound");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("TURN SOUND ON", label.text);
        Pointer("up", "Sound");
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void ButtonLoadsItsSceneOnlyAfterTheDelayAndWithoutExit()
    {
        Load("Menu");
        RectTransform play = Get<RectTransform>("Play");
        Vector2 size = play.sizeDelta;
        // Load ran one frame, so this press comes after 15 frames and must leave the Menu in
        // place; otherwise Find in the next Pointer call returns null.
        Frames(14);
        Pointer("down", "Play");
        Pointer("up", "Play");
        Frames(2);
        Pointer("down", "Play");
        // A press grows the button from 600 x 150 to 612 x 158, and leaving it restores 600 x 150.
        Assert.Equal(new Vector2(size.x + 12, size.y + 8), play.sizeDelta);
        Pointer("exit", "Play");
        Assert.Equal(size, play.sizeDelta);
        // Releasing after an exit must not load the scene, even with a frame run afterwards.
        Pointer("up", "Play");
        Engine.Frame();
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Pointer("down", "Play");
        Pointer("up", "Play");
        Engine.Frame();
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void GameControlRestoresHighscoreShowsTimeAndPlaysOnScore()
    {
        // DeviceID holds the highscore times 88, as the GameOver test shows with 30 * 88; here
        // 2200 / 88 = 25 must come back as the highscore.
        PlayerPrefs.SetFloat("DeviceID", 2200);
        Load("Game");
        Assert.Equal(25, PlayerPrefs.GetFloat("highscore"));
        Frames(3);
        Assert.Equal(Time.timeSinceLevelLoad.ToString("F2"), Get<Text>("CurrentTime").text);
        gameControl control = Get<gameControl>("GameControl");
        // Two score changes, to 1 and then to 3, must give two plays, counted by the stub's
        // playCount.
        control.score = 1;
        Frames(2);
        control.score = 3;
        Engine.Frame();
        Assert.Equal(2, Get<AudioSource>("GameControl").playCount);
    }

    [Fact]
    public void HoldingEitherHalfSpinsTheLoopAndReleaseDecays()
    {
        Load("Game");
        loopScript loop = Get<loopScript>("Loop");
        Input.mouseHeld = true;
        // x = 100 lies in the left half of the 1080-wide screen and must turn z positive. x = 980
        // in the right half must bring spinSpeed to -32 within three frames and z below 0.
        Input.mousePosition = new Vector3(100, 500, 0);
        Engine.Frame();
        Assert.True(loop.transform.eulerAngles.z > 0);
        Input.mousePosition = new Vector3(Screen.width - 100, 500, 0);
        Frames(3);
        Assert.Equal(-32, loop.spinSpeed);
        Assert.True(loop.transform.eulerAngles.z < 0);
        Input.mouseHeld = false;
        // Once released, one frame must take 100 to 74 and -100 to -74 alike, and 40 straight to
        // 0.
        loop.spinSpeed = 100;
        Engine.Frame();
        Assert.Equal(74, loop.spinSpeed);
        loop.spinSpeed = -100;
        Engine.Frame();
        Assert.Equal(-74, loop.spinSpeed);
        loop.spinSpeed = 40;
        Engine.Frame();
        Assert.Equal(0, loop.spinSpeed);
    }

    [Fact]
    public void OnlyAScoreAboveTheHighscoreIsSaved()
    {
        // A score equal to the highscore is not new: no DeviceID is written, MSG stays empty and
        // plays stays 0 after the load frame.
        PlayerPrefs.SetFloat("score", 25);
        PlayerPrefs.SetFloat("highscore", 25);
        int shown = InterstitialAd.shown;
        Load("GameOver");
        Assert.Equal(0, PlayerPrefs.GetInt("plays"));
        Assert.False(PlayerPrefs.HasKey("DeviceID"));
        Assert.Equal("", Get<Text>("MSG").text);
        PlayerPrefs.SetFloat("score", 30);
        Load("GameOver");
        // 30 * 88 = 2640 must be written once 30 beats 25.
        Assert.Equal(30 * 88, PlayerPrefs.GetFloat("DeviceID"));
        Assert.True(Get<ParticleSystem>("Particles").isPlaying);
        Assert.Equal("NEW HIGHSCORE", Get<Text>("MSG").text);
        Assert.Equal("30", Get<Text>("Score").text);
        Assert.Equal("Highscore: 30", Get<Text>("Highscore").text);
        // plays and the ad count must rise only on the frame after the load.
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("plays"));
        Assert.Equal(shown + 1, InterstitialAd.shown);
    }

    [Fact]
    public void MKeySavesAScreenshot()
    {
        Load("Menu");
        Input.keyDown = KeyCode.M;
        Engine.Frame();
        // Matching files are deleted before the assertions run. Exactly one file must have been
        // written, named t followed by four or five digits.
        string[] files = Directory.GetFiles(".", "t*.png");
        foreach (string file in files)
        {
            File.Delete(file);
        }
        Assert.Matches(@"^t[0-9]{4,5}\.png$", Path.GetFileName(Assert.Single(files)));
    }
}
