/*
 * Drives the race scene through the test host and then reads the results. Each test loads a scene,
 * advances simulated time with Host.Run or single frames, and injects touches, keys or SendMessage
 * calls. Afterwards it reads static GameState, CubeMovements and TimeEasy fields, HUD text meshes
 * and PlayerPrefs. StartRace clears the first-time instruction flag so the countdown starts right
 * away, and most tests begin there. TimedRace instead builds a minimal scene by hand, with a
 * one-second timer and fixed racer positions, so the outcome depends only on where the enemy
 * stands.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Kit;

// Cube pickups, the race, game over and win, pause/restart/replay/menu.
public class RaceTests : GameTest
{
    // The race scene with the instructions already seen, run until the countdown has started it.
    static void StartRace()
    {
        // A value of 0 skips the instructions window. Race_CountdownStartsRaceAndHudShowsIt shows
        // the countdown object appears only once that window closes, and closing it stores this
        // same 0.
        PlayerPrefs.SetInt("FirstTimeInstruction", 0);
        Host.LoadScene("SurvivalEasy");
        // Six seconds covers the countdown. After the instructions close, the race is still not
        // playing at 4.5 s but is playing by 6 s.
        Host.Run(6);
        Assert.True(GameState.isPlaying);
    }

    /// <summary>
    /// Unity's bool conversion is false for destroyed objects, so the g &amp;&amp; guard skips
    /// entries that are null or already destroyed.
    /// </summary>
    static int Count(string name) { return Engine.objects.Count(g => g && g.name == name); }

    // A tap whose finger lifts while the camera, where the tap's ray starts, is inside a tunnel
    // section's Ending box (as wide as the tunnel, 1 deep).
    static void TapInSectionBox(string button)
    {
        // The button's world position is projected to screen pixels so the touch lands on it.
        Vector2 p = ScreenPoint(Find(button).transform.position);
        Host.SetTouches(Host.Touch(p, TouchPhase.Began));
        // The finger stays down while frames run until some Ending object lies within half a unit
        // of the camera along z. With a box 1 deep, that places the camera inside it.
        do Host.Frame();
        while (!Engine.objects.Any(g => g && g.name == "Ending" && System.Math.Abs(g.transform.position.z - Camera.main.transform.position.z) < 0.5f));
        // The lift arrives in the same frame the camera sits inside the box, so the button must
        // receive the tap even with that box around the ray's origin.
        Host.SetTouches(Host.Touch(p, TouchPhase.Ended));
        Host.Frame();
    }

    /// <summary>
    /// Instantiates one of the race spawner's pickup prefabs at a chosen spot, bypassing the
    /// spawner's own placement and probability tables.
    /// </summary>
    static GameObject SpawnPickup(int index, Vector3 at)
    {
        var prefab = Find<PlatformSpawner>("PlatformSpawner").cubesPrefabs[index];
        return (GameObject)Object.Instantiate(prefab, at, Quaternion.identity);
    }

    [Fact]
    public void CubePickup_AddsRewardToRunCubes()
    {
        Host.LoadScene("SurvivalEasy");
        // Placed exactly on the player cube, so a single frame is enough for the collision to
        // fire.
        var pickup = SpawnPickup(1, Find("PlayerCube").transform.position);
        Host.Frame();
        // The run starts at 300 cubes, as the next test shows, so this pickup's reward brings the
        // total to 303, and the Cubes HUD text updates in the same frame.
        Assert.Equal(303, GameState.totalCubes);
        Assert.Equal("303", Find<TextMesh>("Cubes").text);
        // After collection the pickup is destroyed, which makes the Unity bool check false.
        Assert.False(pickup);
    }

    [Fact]
    public void CubePickup_OnlyThePlayersCubeCollects()
    {
        Host.LoadScene("SurvivalEasy");
        // Placed on an enemy instead. After 0.1 s the total is unchanged and the pickup still
        // exists, so enemies neither collect nor consume it.
        var pickup = SpawnPickup(0, Find("Enemy1").transform.position);
        Host.Run(0.1f);
        Assert.Equal(300, GameState.totalCubes);
        Assert.True(pickup);
    }

    [Fact]
    public void Race_CountdownStartsRaceAndHudShowsIt()
    {
        Host.LoadScene("SurvivalEasy");
        // FirstTimeInstruction is not cleared here, so the instructions show on load and Intro3
        // stays absent for at least a second until they are closed.
        Assert.NotNull(Find("Instructions"));
        Host.Run(1);
        Assert.Null(Find("Intro3"));
        Click("ButtonCloseInstructions");
        Assert.NotNull(Find("Intro3"));
        // The countdown runs from the close: at 4.5 s the race is not playing and the player is
        // still at z 0, and 1.5 s later it is playing.
        Host.Run(4.5f);
        Assert.False(GameState.isPlaying);
        Assert.Equal(0, Find("PlayerCube").transform.position.z);
        Host.Run(1.5f);
        Assert.True(GameState.isPlaying);
        Host.Run(3);
        Assert.True(Find("PlayerCube").transform.position.z > 1);
        Assert.True(Find("Enemy1").transform.position.z > 5);
        Assert.True(TimeEasy.currentPlayingTime < 58);
        // The Time HUD shows the truncated timer with an s suffix, for example 56.7 shows as 56s.
        Assert.Equal((int)TimeEasy.currentPlayingTime + "s", Find<TextMesh>("Time").text);
        // Enemies shows the living enemies over 3, and Position shows the player's rank over all
        // racers, which is the living enemies plus the player.
        Assert.Equal(GameState.enemiesAlive + "/3", Find<TextMesh>("Enemies").text);
        Assert.Equal(GameState.playerPosition + "/" + (GameState.enemiesAlive + 1), Find<TextMesh>("Position").text);
        Assert.Equal(0, PlayerPrefs.GetInt("FirstTimeInstruction", 1));
    }

    // A one-second race against one enemy placed ahead of or behind the player.
    static void TimedRace(float enemyZ)
    {
        // Reset empties the scene first, so the test can call TimedRace twice.
        Host.Reset();
        Host.Build(() =>
        {
            Obj("MinePlayService", tag: "MinePlayService").Add<MinePlayService>();
            var player = Obj("PlayerCube", tag: "Cube");
            player.Add<Collider>();
            // Both movement components are disabled, so the player stays at z 0 and the enemy at
            // enemyZ, and the ranking at time over comes only from enemyZ.
            player.Add<CubeMovements>(m => m.enabled = false);
            var enemy = Obj("Enemy1", z: enemyZ, tag: "Enemy");
            enemy.Add<Collider>();
            enemy.Add<AIMovements>(a => { a.enabled = false; a.target = enemy.transform; });
            var state = Obj("GameState", tag: "GameState");
            state.Add<GameState>(g => { g.multiPlayerPC = true; g.playerCube = player; g.enemiesCube = new[] { enemy }; g.recordID = "R"; });
            // A one-second level time. The 1.5 s run below outlasts it, so time over always
            // happens.
            Obj("Timer").Add<TimeEasy>(t => { t.levelPlayingTime = 1; t.gameStateObj = state; });
        });
        // StartGame is sent directly, with no countdown in this scene.
        Find("GameState").SendMessage("StartGame");
        Host.Run(1.5f);
    }

    [Fact]
    public void RaceTimeOver_FirstPlaceWinsOtherwiseLoses()
    {
        // The enemy is 50 ahead, so the player finishes second, which ends the game as a loss.
        TimedRace(50);
        Assert.Equal(2, GameState.playerPosition);
        Assert.True(GameState.gameOver);
        Assert.False(GameState.gameWin);
        Assert.Single(Log, line => line.Contains("PlayService: score")); // the time ends the race once
        // The enemy is 50 behind, so the player ranks first and time over counts as a win.
        TimedRace(-50);
        Assert.Equal(1, GameState.playerPosition);
        Assert.True(GameState.gameOver);
        Assert.True(GameState.gameWin, "first place at time over must win");
    }

    [Fact]
    public void Race_DestroyingAllEnemiesWins()
    {
        StartRace();
        foreach (var name in new[] { "Enemy1", "Enemy2", "Enemy3" })
        {
            // LoseLife is sent until AILife.life reaches 0, which kills each enemy in turn.
            var enemy = Find(name);
            while (enemy.GetComponent<AILife>().life > 0) enemy.SendMessage("LoseLife");
        }
        // Enemy removal and the win come later than the kills: one second after them Enemy3 still
        // exists and the game is not over, but by two seconds all enemies are gone and the game is
        // won.
        Host.Run(1);
        Assert.NotNull(Find("Enemy3"));
        Assert.False(GameState.gameOver);
        Host.Run(1);
        Assert.Null(Find("Enemy1"));
        Assert.True(GameState.gameOver);
        Assert.True(GameState.gameWin, "destroying every enemy must win");
        Assert.Equal("0/3", Find<TextMesh>("Enemies").text);
        // With no enemies left, Position reads 1/1 because the racer total is enemiesAlive + 1.
        Assert.Equal("1/1", Find<TextMesh>("Position").text);
    }

    [Fact]
    public void GameOver_SavesSubmitsShowsMenuAndAd()
    {
        StartRace();
        // Two seconds of racing gives a positive score.
        Host.Run(2);
        int score = CubeMovements.cubeScore;
        Assert.True(score > 0);
        // A single GameOver message writes TotalCubes and the level record to PlayerPrefs and
        // submits the score to SurvivalEasyBoard, all before any further frame runs.
        Find("GameState").SendMessage("GameOver");
        Assert.Equal(300, PlayerPrefs.GetInt("TotalCubes", -1));
        Assert.Equal(score, PlayerPrefs.GetInt("RecordSurvivalEasy", -1));
        var service = Find<MinePlayService>("MinePlayService");
        Assert.Equal(score, service.lastScore);
        Assert.Equal("SurvivalEasyBoard", service.lastLeaderboard);
        // After a second the game-over menu is at full scale, the HUD has shrunk to 0.01, the
        // input and pause buttons are removed and the light is dimmed.
        Host.Run(1);
        Assert.Equal(1f, Find("GameOverMenu").transform.localScale.x);
        Assert.Equal(0.01f, Find("HUD").transform.localScale.x, 3);
        Assert.Null(Find("InputsGUI"));
        Assert.Null(Find("ButtonPause"));
        Assert.True(Find<Light>("Light").intensity < 0.9f);
        Assert.NotNull(Find("NewRecord"));
        Assert.Equal(score.ToString(), Find<TextMesh>("FinalScore").text);
        // The ad object comes later: there is none at 1 s, exactly one by 3 s, and it shows either
        // a video or an interstitial, never both.
        Assert.Equal(0, Count("GameOverAds(Clone)"));
        Host.Run(2);
        Assert.Equal(1, Count("GameOverAds(Clone)"));
        Assert.True(Find("AdVideo") != null ^ Find("AdInterstitial") != null);
        Assert.True(Find<Light>("PlayerLight").intensity <= 0.2f); // the player light dims to its floor
    }

    [Fact]
    public void GameOver_NoAdWhenAdsRemoved()
    {
        // With RemoveAds set, GameOverAds still spawns but contains neither ad child.
        PlayerPrefs.SetInt("RemoveAds", 1);
        StartRace();
        Find("GameState").SendMessage("GameOver");
        Host.Run(3);
        Assert.Equal(1, Count("GameOverAds(Clone)"));
        Assert.Null(Find("AdVideo"));
        Assert.Null(Find("AdInterstitial"));
    }

    [Fact]
    public void GameOver_RecordNotBeaten_KeepsRecordAndNoNewRecordFlag()
    {
        // A stored record of 50 is above the score of 30, so the record is kept, the service
        // receives 50 rather than 30, FinalRecord shows 50 and there is no NewRecord.
        PlayerPrefs.SetInt("RecordSurvivalEasy", 50);
        StartRace();
        CubeMovements.cubeScore = 30;
        Find("GameState").SendMessage("GameOver");
        Host.Run(1);
        Assert.Equal(50, PlayerPrefs.GetInt("RecordSurvivalEasy"));
        Assert.Equal(50, Find<MinePlayService>("MinePlayService").lastScore);
        Assert.Equal("50", Find<TextMesh>("FinalRecord").text);
        Assert.Null(Find("NewRecord"));
    }

    [Fact]
    public void PauseResumeAndBackToMenu()
    {
        Random.InitState(2); // a tunnel whose bombs leave the player its lives
        StartRace();
        var player = Find("PlayerCube").transform;
        for (int i = 0; i < 3; i++) // taps reach the buttons at any moment of the race
        {
            // Pause is tapped inside a section box, while the race runs, on each of the three
            // rounds.
            TapInSectionBox("ButtonPause");
            Assert.True(GameState.isPaused, "pause tap " + i);
            Assert.NotNull(Find("PauseMenu"));
            float z = player.position.z;
            // While paused for a full second, the player moves less than 0.01 along z and the
            // input controls stay hidden.
            Host.Run(1);
            Assert.Equal(z, player.position.z, 0.01);
            Assert.Null(Find("InputsGUI"));
            TapObject("ButtonResume");
            Assert.Equal(1f, Time.timeScale);
            Assert.Null(Find("PauseMenu"));
            Host.Run(0.5f);
            // Half a second after resuming, the player has moved more than 1 unit and the controls
            // are back.
            Assert.True(player.position.z > z + 1);
            Assert.NotNull(Find("InputsGUI"));
        }
        TapObject("ButtonPause");
        // Menu from the pause screen loads MainMenu, resets timeScale and the pause flag, and
        // saves the run's cube total.
        TapObject("ButtonMenu");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(GameState.isPaused);
        Assert.Equal(GameState.totalCubes, PlayerPrefs.GetInt("TotalCubes", -1));
    }

    [Fact]
    public void RestartAndReplay_EachCostAHeartAndReload()
    {
        StartRace();
        // Restart reloads the scene, so the old GameState object is destroyed and the reference
        // tests false.
        var oldState = Find("GameState");
        TapObject("ButtonPause");
        Assert.NotNull(Find("RestartText"));
        TapObject("ButtonRestart");
        Assert.False(oldState);
        Assert.Equal("SurvivalEasy", Application.loadedLevelName);
        // Restart spends one heart, leaving 4, and replay after the next game over leaves 3.
        Assert.Equal(4, PlayerPrefs.GetInt("HeartsAmount", -1));
        Assert.Equal(1f, Time.timeScale);
        Assert.False(GameState.isPaused);
        // Six seconds let the reloaded scene's countdown start the race again.
        Host.Run(6);
        oldState = Find("GameState");
        oldState.SendMessage("GameOver");
        Host.Run(1);
        TapObject("ButtonReplay");
        Assert.False(oldState);
        Assert.Equal(3, PlayerPrefs.GetInt("HeartsAmount", -1));
        Assert.False(GameState.gameOver);
        Assert.NotNull(Find("ButtonPause"));
    }

    [Fact]
    public void NoHearts_RestartAndReplayRefuseAndWarn()
    {
        // With zero hearts, the pause menu shows NoHeartsText instead of RestartText, and Restart
        // neither reloads nor unpauses.
        PlayerPrefs.SetInt("HeartsAmount", 0);
        StartRace();
        var state = Find("GameState");
        TapObject("ButtonPause");
        Assert.Null(Find("RestartText"));
        Assert.NotNull(Find("NoHeartsText"));
        TapObject("ButtonRestart");
        Assert.True(state);
        Assert.True(GameState.isPaused);
        TapObject("ButtonResume");
        state.SendMessage("GameOver");
        Host.Run(1);
        // Replay does not reload either. It grows HeartsWarning to full scale within 0.5 s, and
        // closing it shrinks it back below 0.01.
        TapObject("ButtonReplay");
        Host.Run(0.5f);
        Assert.True(state);
        Assert.Equal(0, PlayerPrefs.GetInt("HeartsAmount", -1));
        Assert.True(Find("HeartsWarning").transform.localScale.x > 0.9f);
        TapObject("ButtonCloseHearts"); // the window shows in front of the camera
        Host.Run(0.5f);
        Assert.True(Find("HeartsWarning").transform.localScale.x < 0.01f);
        TapObject("ButtonBuyHearts");
        // Buying sets currentHearts to 2.
        Assert.Equal(2, HeartsManager.currentHearts);
        TapObject("ButtonMainMenu");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void ExitAndRestart_MenuKeyReloadsEscapeQuits()
    {
        StartRace();
        var state = Find("GameState");
        // Menu held for one frame reloads the scene, which destroys the old GameState.
        Host.SetKey(KeyCode.Menu, true);
        Host.Frame();
        Host.SetKey(KeyCode.Menu, false);
        Assert.False(state);
        Assert.Equal("SurvivalEasy", Application.loadedLevelName);
        state = Find("GameState");
        // With Escape and Menu held together, Quit is logged and no reload happens, so Escape
        // wins.
        Host.SetKey(KeyCode.Escape, true);
        Host.SetKey(KeyCode.Menu, true);
        Host.Frame();
        Assert.True(state);
        Assert.True(Logged("Application.Quit"));
    }
}
