/*
 * Small scenes are built through Host.Build with the Kit helpers, or real scenes are loaded with
 * Host.LoadScene, and then frames are driven through Host.Frame, Host.Run or the local RunUntil
 * and Steer loops. After that the tests assert on PlayerPrefs, the Log, transforms and static
 * flags. The static online flags on InternetManager, UnityAdsHelper.videoReady and
 * SystemInfo.supportsImageEffects are global, so each test sets the ones it relies on. The Floors
 * tests share StartFloors and PassFloor, which leave the player below the first floor with the
 * camera scrolling and then push it floor by floor.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Kit;

public class OtherTests : GameTest
{
    static void RunUntil(Func<bool> done, float seconds)
    {
        // Time is counted in simulated FrameStep steps, so the limit is in game seconds, not
        // frames. The condition is checked before each frame, so if it already holds, no frame
        // runs.
        for (float t = 0; t < seconds && !done(); t += Host.FrameStep) Host.Frame();
    }

    // The main menu's social post, without the internet checker: the test sets online.
    static void BuildSocial()
    {
        Host.Build(() =>
        {
            // Camera.main, read by the sign-in test, is found in Unity by the MainCamera tag,
            // which is given here as the last argument.
            var camera = Obj("MainCamera", null, 0, 0, -10, "MainCamera").Add<Camera>().gameObject;
            // The social post sits at x 40, the value PlayServices_SocialButtonSignsIn expects the
            // camera to reach.
            var social = Obj("PostSocial", null, 40, 0, -10).transform;
            // A smoothTime of 0.1 and a maxSpeed of 500 let the camera arrive within the
            // one-second Host.Run that the tests allow.
            camera.Add<MenuCameraMovements>(m => { m.currentPos = Obj("PostMain", null, 0, 0, -10).transform; m.lastPost = new Transform[3]; m.smoothTime = 0.1f; m.maxSpeed = 500; });
            Obj("MinePlayService", null, 0, 0, 0, "MinePlayService").Add<MinePlayService>().gameObject.Add<JSUseExample>();
            var warning = Window("InternetWarning");
            // No online flag is set here; each test chooses InternetManager's first or second flag
            // itself.
            Button<SimpleMenuButtonSocial>("ButtonSocial", null, 0, 0, b => { b.cameraObj = camera; b.newCameraPos = social; b.internetWarning = warning; });
        });
        // One frame runs before any click, so the new objects have been through a frame first.
        Host.Frame();
    }

    [Fact]
    public void PlayServices_SocialButtonSignsIn()
    {
        BuildSocial();
        InternetManager.isInternetAvailable1 = true;
        Click("ButtonSocial");
        Host.Run(1);
        Assert.True(Logged("Player Connected Event received"));
        // xUnit's precision argument rounds both values to 1 decimal place, so x must be within
        // about 0.05 of 40.
        Assert.Equal(40, Camera.main.transform.position.x, 1);
    }

    [Fact]
    public void SocialButton_OfflineWarns_SecondSiteIsEnough()
    {
        BuildSocial();
        Click("ButtonSocial");
        Host.Run(1);
        Assert.False(Logged("PlayService: signed in"));
        Assert.True(Find("InternetWarning").transform.localScale.x > 0.9f);
        InternetManager.isInternetAvailable2 = true;
        Click("ButtonSocial");
        // No frame runs between this click and the assert, so the second flag alone is enough for
        // the sign-in to be logged at once.
        Assert.True(Logged("PlayService: signed in"));
    }

    [Fact]
    public void GameWin_SubmitsAndSavesABeatenRecord()
    {
        PlayerPrefs.SetInt("RecordSurvivalEasy", 50);
        Host.LoadScene("SurvivalEasy");
        Host.Frame();
        CubeMovements.cubeScore = 80;
        // GameWin is sent directly. A score of 80 beats the saved 50, so it is both submitted to
        // the board and saved as the new record.
        Find("GameState").SendMessage("GameWin");
        var service = Find<MinePlayService>("MinePlayService");
        Assert.Equal(80, service.lastScore);
        Assert.Equal("SurvivalEasyBoard", service.lastLeaderboard);
        Assert.Equal(80, PlayerPrefs.GetInt("RecordSurvivalEasy"));
    }

    // The main menu's rate manager (version 2) with its window and Rate/Later/No buttons.
    static TipsAndRateManager BuildRate()
    {
        // The manager is captured from inside the build lambda and returned after one frame.
        TipsAndRateManager rate = null;
        Host.Build(() =>
        {
            var window = Canvas("RateWarning");
            var warning = Window("InternetWarning");
            // A versionCode of 2 matches the VersionCode the tests save.
            // RateCount_OnlyThisVersionsUnratedRounds_OpensOnlyOnline shows that without it saved,
            // the prompt stays closed.
            rate = Obj("TipsAndRate").Add<TipsAndRateManager>(t => { t.versionCode = 2; t.rateWarning = window; t.androidURL = "market://details?id=example"; });
            foreach (var id in new[] { "Rate", "Later", "No" })
                Button<RateButtonManager>("ButtonRate" + id, window, 0, 0, r => { r.buttonID = id; r.objectToCall = window; r.actionClose = "Close"; r.internetWarning = warning; });
        });
        Host.Frame();
        return rate;
    }

    static bool IsOpen(TipsAndRateManager r) { return r.rateWarning.GetComponent<CanvasWarning>().open; }
    /// <summary>
    /// Sends "Clicked" straight to the named child button, without touch input.
    /// </summary>
    static void Answer(TipsAndRateManager r, string id) { r.rateWarning.transform.Find("ButtonRate" + id).gameObject.SendMessage("Clicked"); }

    [Fact]
    public void RatePrompt_OpensOnEighthRound_LaterStartsCountAgain()
    {
        PlayerPrefs.SetInt("VersionCode", 2);
        PlayerPrefs.SetInt("RateCount", 7);
        InternetManager.isInternetAvailable1 = true;
        var rate = BuildRate();
        Host.Run(1);
        // A saved count of 7 plus this start gives 8, which opens the window at alpha 1. After
        // "Later", the count goes back to 0.
        Assert.Equal(8, PlayerPrefs.GetInt("RateCount"));
        Assert.Equal(1, Find<CanvasGroup>("RateWarning").alpha);
        Answer(rate, "Later");
        Host.Run(1);
        Assert.Equal(0, Find<CanvasGroup>("RateWarning").alpha);
        Assert.Equal(0, PlayerPrefs.GetInt("RateCount"));
    }

    [Fact]
    public void RateCount_OnlyThisVersionsUnratedRounds_OpensOnlyOnline()
    {
        InternetManager.isInternetAvailable1 = true;
        PlayerPrefs.SetInt("RateCount", 20);
        // Trace: with a count of 20 and no saved VersionCode the prompt stays closed. With the
        // version saved but AlreadyRated set, it stays closed and the count stays 20. When not
        // rated but offline, the count becomes 21 and the prompt still stays closed.
        Assert.False(IsOpen(BuildRate())); // VersionCode not saved for this version yet
        PlayerPrefs.SetInt("VersionCode", 2);
        PlayerPrefs.SetInt("AlreadyRated", 1);
        Assert.False(IsOpen(BuildRate()));
        Assert.Equal(20, PlayerPrefs.GetInt("RateCount"));
        PlayerPrefs.SetInt("AlreadyRated", 0);
        InternetManager.isInternetAvailable1 = false;
        Assert.False(IsOpen(BuildRate()));
        Assert.Equal(21, PlayerPrefs.GetInt("RateCount"));
    }

    [Fact]
    public void RateAndNo_StopThePrompt_RateOfflineWarns()
    {
        var rate = BuildRate();
        rate.rateWarning.SendMessage("Open");
        Answer(rate, "Rate");
        // Offline, "Rate" closes the prompt, grows the internet warning and leaves AlreadyRated at
        // 0. "No" sets it to 1.
        Host.Run(1);
        Assert.False(IsOpen(rate));
        Assert.True(Find("InternetWarning").transform.localScale.x > 0.9f);
        Assert.Equal(0, PlayerPrefs.GetInt("AlreadyRated"));
        Answer(rate, "No");
        Assert.Equal(1, PlayerPrefs.GetInt("AlreadyRated"));
        PlayerPrefs.SetInt("AlreadyRated", 0);
        InternetManager.isInternetAvailable2 = true;
        // Only the second flag is online, and that is enough for "Rate" to open the store link and
        // mark the game rated.
        Answer(rate, "Rate");
        Assert.True(Logged("Application.OpenURL market://"));
        Assert.Equal(1, PlayerPrefs.GetInt("AlreadyRated"));
    }

    [Fact]
    public void Intro_FirstLaunchChoosesLanguageThenLoadsMenu()
    {
        Host.LoadScene("Intro");
        // Waits up to 10 game seconds for the language buttons to appear, so the intro animation
        // can finish first.
        RunUntil(() => Find("LanguageButton1") != null, 10);
        Assert.Equal("Intro", Application.loadedLevelName);
        // A tap at 70% of the width and mid height picks language 1. The asserts follow with no
        // frame in between, so the tap alone saves the choice and loads the menu.
        Host.Tap(new Vector2(Screen.width * 0.7f, Screen.height * 0.5f));
        Assert.Equal(1, PlayerPrefs.GetInt("Language"));
        Assert.Equal(1, PlayerPrefs.GetInt("FirstTime"));
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void Intro_LaterLaunchGoesStraightToMenu()
    {
        PlayerPrefs.SetInt("FirstTime", 1);
        Host.LoadScene("Intro");
        bool buttons = false;
        // The flag is set with OR on every frame, so if language button 0 appears on any frame
        // before the scene changes, the test fails.
        RunUntil(() => { buttons |= Find("LanguageButton0") != null; return Application.loadedLevelName != "Intro"; }, 10);
        Assert.False(buttons);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void IntroWarning_FadesOutOnlyAfterATouch_ThenLoadsMenu()
    {
        PlayerPrefs.SetInt("Language", 1);
        var warnings = Blanks(2); var loadings = Blanks(2);
        Host.Build(() => Box("IntroWarning").Add<IntroWarning>(w => { w.warningTexture = warnings; w.loadingTexture = loadings; }));
        var material = Find<Renderer>("IntroWarning").material;
        Find("IntroWarning").SendMessage("ShowWarning"); // as a scene event would
        // After 8 seconds without a touch, the last warning texture is shown at full alpha. The
        // level name is still the built scene's empty name, so no menu has been loaded.
        Host.Run(8);
        Assert.Same(warnings[1], material.mainTexture);
        Assert.True(material.color.a > 0.99f);
        Assert.Equal("", Application.loadedLevelName);
        Host.SetTouches(Host.Touch(Vector2.zero, TouchPhase.Began));
        // A single touch starts the fade. Within 5 seconds the menu loads and the last loading
        // texture is showing.
        RunUntil(() => Application.loadedLevelName != "", 5);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Same(loadings[1], material.mainTexture);
    }

    // Frames with the arrow axes of the example's demo: once the camera is near, to each gap.
    static void Steer(Func<bool> done, float seconds)
    {
        // t starts at 1, so Steer(done, 3) runs at most 2 game seconds. The axes are reset
        // afterwards so later frames don't keep steering.
        for (float t = 1; t < seconds && !done(); t += Host.FrameStep) { Demo.Input("Floors", t); Host.Frame(); }
        Host.SetAxis("Horizontal", 0);
        Host.SetAxis("Vertical", 0);
    }

    // After Play, once the player has fallen through the first floor's gap and the camera scrolls.
    static void StartFloors()
    {
        Host.LoadScene("Floors");
        TapObject("ButtonPlay");
        // Waits until the camera reports ready, which happens once the player has passed the first
        // floor's gap.
        Steer(() => CameraController.instance.isCameraReady, 3);
    }

    // Moves the player (and the camera, to keep it in view) onto the next floor, clear of pickups.
    static void PassFloor()
    {
        // The first floor not yet triggered is the one below the player.
        var floor = PlatformManager.instance.platformList.First(p => !p.GetComponent<PlatformController>().isTriggered).transform;
        Find("Player").transform.position = new Vector3(2.5f, floor.position.y, 2.5f);
        // The camera is moved level with the floor, at z -70, so the placed player stays in view
        // and losing a life from falling out of view doesn't happen.
        Camera.main.transform.position = new Vector3(0, floor.position.y, -70);
        Host.Frame();
    }

    /// <summary>
    /// The lambda c =&gt; c uses Unity's bool conversion, so destroyed cubes are skipped.
    /// </summary>
    static Color CubeColor(GameObject floor) { return floor.GetComponent<PlatformController>().cubes.First(c => c).GetComponent<Renderer>().material.color; }

    [Fact]
    public void Floors_PlayerStandsOnFloor_ArrowsMoveIt_ThroughTheGapFloorCountsSpawnsCameraScrolls()
    {
        UnityEngine.Random.InitState(1); // the first floor's gap is not under the player
        Host.LoadScene("Floors");
        TapObject("ButtonPlay");
        var player = Find("Player").transform;
        Host.Run(3);
        Assert.Equal(1, player.position.y, 1);
        Assert.Equal("Floor 0", Find<TextMesh>("FloorText").text);
        Assert.Equal(-5, Camera.main.transform.position.y);
        Host.SetAxis("Horizontal", 1);
        Host.Run(0.1f);
        Assert.InRange(player.position.x, 1.5f, 2.5f);
        Assert.Equal(1, player.position.y, 1);
        Steer(() => PlatformManager.instance.triggeredPlatformCount > 0, 3);
        Host.Run(0.5f);
        Assert.Equal("Floor 1", Find<TextMesh>("FloorText").text);
        Assert.Equal(new Vector3(0, 1, 0), PlayerController.instance.respawnPoint);
        // The newest floor spawned at y -120, to 3 decimal places.
        Assert.Equal(-120, PlatformManager.instance.platformList.Last().transform.position.y, 3);
        Assert.True(Camera.main.transform.position.y < -5.5f);
        Assert.True(ScoreManager.instance.currentScore > 0);
    }

    [Fact]
    public void Floors_SteeringToEachGap_ReachesTheTenthFloorBonus()
    {
        StartFloors();
        Steer(() => PlatformManager.instance.triggeredPlatformCount == 9, 60);
        Assert.Equal("", Find<TextMesh>("BonusText").text);
        float before = 0;
        // before is updated on every frame until the tenth floor triggers, so it holds the score
        // from the frame just before. The difference is then the 100 bonus plus platformPoint,
        // with 1 point of slack.
        Steer(() => { bool done = PlatformManager.instance.triggeredPlatformCount == 10; if (!done) before = ScoreManager.instance.currentScore; return done; }, 20);
        Assert.Equal("+100", Find<TextMesh>("BonusText").text);
        int points = PlatformManager.instance.platformPoint;
        Assert.InRange(ScoreManager.instance.currentScore - before, 100 + points, 101 + points);
        Assert.Equal(2, LifeManager.instance.lifeCount);
    }

    [Fact]
    public void Floors_EveryFifthNewFloorChangesColourSpacingPoints_PassedFloorsFade()
    {
        StartFloors();
        var manager = PlatformManager.instance;
        for (int i = 0; i < 4; i++) PassFloor();
        // Four floors are passed at 10 points each, and the fifth new floor raises this to 20.
        Assert.Equal(10, manager.platformPoint);
        PassFloor();
        Host.Frame();
        var floors = manager.platformList;
        GameObject newest = floors[floors.Count - 1], previous = floors[floors.Count - 2];
        Assert.Equal(20, manager.platformPoint);
        // The spacing after the fifth new floor is 29.5 units. The newest floor takes the next
        // colour, while the one above keeps the first colour.
        Assert.Equal(29.5f, previous.transform.position.y - newest.transform.position.y, 3);
        Assert.Equal(manager.platformColorArray[1], CubeColor(newest));
        Assert.Equal(manager.platformColorArray[0], CubeColor(previous));
        // The first, already passed floor has faded to white at alpha 0.1.
        Assert.Equal(new Color(1, 1, 1, 0.1f), CubeColor(floors[0]));
    }

    [Fact]
    public void Floors_PickupScoresAndDisappears()
    {
        StartFloors();
        var pickup = Find("Pickup(Clone)");
        float before = ScoreManager.instance.currentScore;
        // The player is placed 0.2 above the pickup so that it doesn't land on the floor's
        // surface.
        Find("Player").transform.position = pickup.transform.position + new Vector3(0, 0.2f, 0); // clear of the floor
        Camera.main.transform.position = new Vector3(0, pickup.transform.position.y, -70);
        Host.Frame();
        Assert.InRange(ScoreManager.instance.currentScore - before, 20, 21);
        // Unity's bool conversion is false for a destroyed object, so this shows the pickup was
        // removed.
        Assert.False(pickup);
        Assert.Equal(1, Find<AudioSource>("PickupSound").plays);
    }

    [Fact]
    public void Floors_FallingOutOfViewCostsLife_LastLifeEndsGame_PlayRestarts()
    {
        StartFloors();
        var lives = LifeManager.instance;
        Host.SetAxis("Horizontal", 1); // off the floor's edge
        // Steering right walks the player off the floor's edge. The first fall takes lives from 2
        // to 1 and hides indicator 2.
        RunUntil(() => lives.lifeCount == 1, 5);
        Assert.False(lives.lifeIndicators[2].gameObject.activeSelf);
        Assert.Equal(PlayerController.instance.respawnPoint, Find("Player").transform.position);
        Assert.False(GameManager.instance.isGameOver);
        RunUntil(() => GameManager.instance.isGameOver, 30);
        // Three deaths, 2 to 1, 1 to 0 and 0 to -1, end the game. That matches the three
        // DeathSound plays.
        Assert.Equal(-1, lives.lifeCount);
        Assert.Equal(3, Find<AudioSource>("DeathSound").plays);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("Play", Find<TextMesh>("ButtonPlay").text);
        TapObject("ButtonPlay");
        // Play after game over resets the lives to 2 and lets the player move again.
        Assert.Equal(2, LifeManager.instance.lifeCount);
        Assert.True(PlayerController.canPlayerMove);
        Assert.Null(Find("ButtonPlay"));
    }

    [Fact]
    public void Floors_PauseFreezesGame_PlayResumes()
    {
        StartFloors();
        TapObject("ButtonPause");
        float y = Camera.main.transform.position.y;
        Host.Run(1);
        // With the game paused, the camera's y does not change over a whole second.
        Assert.Equal(y, Camera.main.transform.position.y);
        Assert.Equal("Resume", Find<TextMesh>("ButtonPlay").text);
        TapObject("ButtonPlay");
        Host.Run(0.2f);
        Assert.True(Camera.main.transform.position.y < y);
        Assert.Null(Find("ButtonPlay"));
    }

    [Fact]
    public void VisualEffects_StrobeScoreShadowAndColourCorrection()
    {
        Host.LoadScene("SurvivalEasy");
        Host.Frame();
        var light = Find<Light>("Light");
        light.gameObject.SendMessage("StartBlackout"); // as a game event would
        float lowest = 1;
        // The lowest intensity is tracked because the light may recover before the 25 frames end.
        for (int i = 0; i < 25; i++) { Host.Frame(); lowest = Math.Min(lowest, light.intensity); }
        Assert.True(lowest <= 0.1f);
        CubeMovements.cubeScore = 42;
        Host.Frame();
        Assert.Equal("42", Find<TextMesh>("ScoreShadow").text);
        Assert.True(Find<ColorCorrectionEffect>("MainCamera").enabled);
    }

    [Fact]
    public void Blackout_NotExtended_RecoversAfter_DimsOnGameOver()
    {
        Host.Build(() => Obj("Light").Add<Light>().gameObject.Add<BlackoutMode>(b => { b.lightIntensitySpeed = 5; b.blackoutTime = 3; }));
        var blackout = Find<BlackoutMode>("Light");
        // With blackoutTime at 3, a second call at 2 s does not extend the blackout. By 3.1 s it
        // is over, and after another second the light is back to 1 or more.
        blackout.StartBlackout();
        Host.Run(2);
        blackout.StartBlackout();
        Host.Run(1.1f);
        Assert.False(blackout.blackout);
        Host.Run(1);
        var light = Find<Light>("Light");
        Assert.True(light.intensity >= 1);
        GameState.gameOver = true;
        Host.Run(10);
        // Once the game is over, 10 seconds bring the light to exactly 0.12.
        Assert.Equal(0.12f, light.intensity);
    }

    [Fact]
    public void ImageEffect_TurnsOffWithoutSupportedShaderOrDevice()
    {
        var unsupported = new Shader { isSupported = false };
        Host.Build(() =>
        {
            Obj("Unsupported").Add<Camera>().gameObject.Add<GrayscaleEffect>(g => g.shader = unsupported);
            Obj("NoShader").Add<Camera>().gameObject.Add<GrayscaleEffect>();
        });
        Host.Frame();
        Assert.False(Find<GrayscaleEffect>("Unsupported").enabled);
        Assert.False(Find<GrayscaleEffect>("NoShader").enabled);
        SystemInfo.supportsImageEffects = false;
        try
        {
            Host.Build(() => Obj("OldDevice").Add<Camera>().gameObject.Add<ColorCorrectionEffect>(c => c.shader = new Shader()));
            Host.Frame();
            Assert.False(Find<ColorCorrectionEffect>("OldDevice").enabled);
        }
        finally { SystemInfo.supportsImageEffects = true; }
    }

    /// <summary>
    /// q and -q are the same rotation, so the absolute dot product is used. A value above 0.999
    /// means within about 5 degrees, since the dot product is cos(θ/2).
    /// </summary>
    static bool Facing(Transform t, Quaternion q) { var r = t.rotation; return Math.Abs(r.x * q.x + r.y * q.y + r.z * q.z + r.w * q.w) > 0.999f; }

    [Fact]
    public void CubeRotation_TiltsTowardItsMovement_LevelsWhenStill()
    {
        var tilts = new Transform[5];
        Host.Build(() =>
        {
            for (int i = 0; i < 5; i++) tilts[i] = Obj("Tilt" + i).transform;
            Obj("Cube").Add<CubeRotation>(c => { c.noRotationObj = tilts[0]; c.forwardRotationObj = tilts[1]; c.backRotationObj = tilts[2];
                c.leftRotationObj = tilts[3]; c.rightRotationObj = tilts[4]; c.smooth = 5; });
        });
        tilts[1].rotation = Quaternion.Euler(20, 0, 0); tilts[2].rotation = Quaternion.Euler(-20, 0, 0);
        tilts[3].rotation = Quaternion.Euler(0, 0, 20); tilts[4].rotation = Quaternion.Euler(0, 0, -20);
        var cube = Find("Cube").transform;
        // With x dominating at 0.2 against 0.1, the movement is rightward, so the cube settles on
        // the right tilt of -20 degrees on Z.
        for (int i = 0; i < 150; i++) { cube.position += new Vector3(0.2f, 0, 0.1f); Host.Frame(); }
        Assert.True(Facing(cube, tilts[4].rotation));
        // Here the z movement of -0.2 dominates, which gives the back tilt of -20 degrees on X.
        for (int i = 0; i < 150; i++) { cube.position += new Vector3(-0.1f, 0, -0.2f); Host.Frame(); }
        Assert.True(Facing(cube, tilts[2].rotation));
        // When still, the cube levels to tilts[0], a new object left at identity rotation.
        Host.Run(3);
        Assert.True(Facing(cube, Quaternion.identity));
    }
}
