/*
 * Drives a scripted series of taps, key presses, button messages and axis values for each scene,
 * keyed to the time since the scene loaded, and formats a one-line summary of the loaded scene's
 * state. Input is meant to be called again and again with rising times. The shared field last
 * holds the previous call's time, so each scheduled event fires on exactly one call however the
 * calls are spaced. A time lower than the previous one resets last to -1, which replays the
 * scene's script from its start. State reads static fields and manager instances, chosen by the
 * loaded level's name.
 */
using System.Linq;
using UnityEngine;

// The fixed demo input of each scene, by the time since the scene loaded, and the state line.
public static class Demo
{
    /// <summary>
    /// Time passed on the previous Input call; it starts at 0, so a mark at time 0 fires only after
    /// a reset to -1.
    /// </summary>
    static float last;

    /// <summary>
    /// True only when the mark lies in the interval (last, time]. Example: with last 6.9 and time
    /// 7.05, a mark at 7 fires; on the next call last is 7.05, so it does not fire again.
    /// </summary>
    static bool At(float time, float when) { return time >= when && last < when; }

    public static void Input(string scene, float time)
    {
        // The time has gone back, as after a scene reload, so marks from 0 on must be able to fire
        // again.
        if (time < last) last = -1;
        switch (scene)
        {
            case "Intro":
                // Taps at 30% of the width and half the height, the spot where the intro scene
                // places language button 0.
                if (At(time, 7)) Host.Tap(new Vector2(Screen.width * 0.3f, Screen.height * 0.5f));
                break;
            case "MainMenu":
                if (At(time, 2)) Kit.Press("ButtonCloseUpdateWarning");
                // Each entry pairs with times[i], so the two arrays must stay the same length. An
                // empty entry presses Escape at its time instead of tapping, and releases it at
                // the next mark 0.1 s later.
                string[] taps = { "ButtonGarage", "ButtonNextModel", "ButtonBuy1", "ButtonSelect1", "", "ButtonSettings", "ButtonNextLanguage", "", "ButtonPlay" };
                float[] times = { 4, 5.5f, 6.5f, 8, 9, 11, 12.5f, 13.5f, 15 };
                for (int i = 0; i < taps.Length; i++)
                    if (At(time, times[i]))
                    {
                        if (taps[i] != "") Kit.TapObject(taps[i]);
                        else Host.SetKey(KeyCode.Escape, true);
                    }
                    else if (At(time, times[i] + 0.1f) && taps[i] == "") Host.SetKey(KeyCode.Escape, false);
                break;
            case "SurvivalEasy":
                // The on-screen buttons' presses and releases: steer right, then left, then boost.
                var input = GameObject.Find("GameState");
                // The instructions window is closed only if it exists at the 0.5 s mark.
                if (At(time, 0.5f) && GameObject.Find("ButtonCloseInstructions")) Kit.TapObject("ButtonCloseInstructions");
                // Presses fall at 7, 11, 15 and so on up to 59, fourteen in all.
                for (float press = 7; press < 60; press += 4)
                {
                    // At 7, 7 % 8 = 7 gives -1; at 11, 11 % 8 = 3 gives 1, so the sides alternate
                    // on each press.
                    int side = (int)press % 8 < 4 ? 1 : -1;
                    if (At(time, press)) input.SendMessage("AddHorizontallInput", side);
                    // Sending the opposite value 1.5 s later undoes the press, so the added inputs
                    // sum back to zero.
                    if (At(time, press + 1.5f)) input.SendMessage("AddHorizontallInput", -side);
                }
                // The boost is added at 12 s and taken back at 16 s, so it lasts four seconds.
                if (At(time, 12)) input.SendMessage("AddSpeedInput", 1);
                if (At(time, 16)) input.SendMessage("AddSpeedInput", -1);
                break;
            case "Floors":
                if (At(time, 0.5f)) Kit.TapObject("ButtonPlay");
                // Steers to the gap of the floor below the player (5 by 5 cubes, 5 wide) once the
                // camera has come down near the player, so that the next floor is in view; until
                // then, to a middle cube of that floor, to wait there.
                Vector3 p = GameObject.Find("Player").transform.position;
                // Takes the highest floor whose y is below the player, which is the next floor it
                // will land on.
                GameObject floor = PlatformManager.instance.platformList.Where(f => f.transform.position.y < p.y).OrderBy(f => -f.transform.position.y).FirstOrDefault();
                // With no floor below there is no steering this call, but last is still updated
                // after the switch.
                if (floor == null) break;
                // Index of the first cube that is false, which is the gap; FindIndex gives -1 if
                // every cube is set.
                int gap = System.Array.FindIndex(floor.GetComponent<PlatformController>().cubes, c => !c);
                // Until the camera is within 5 above the player, the target is centre cube 12, or
                // 13 when 12 is itself the gap, so the player does not drop early.
                int cube = Camera.main.transform.position.y <= p.y + 5 ? gap : gap == 12 ? 13 : 12;
                // Cube index to offset: column cube % 5 - 2 and row cube / 5 - 2, 5 units apart.
                // For cube 13 that is column 1, row 0, so x is +5 and z is 0; subtracting p turns
                // the point into a direction.
                Vector3 to = floor.transform.position + new Vector3((cube % 5 - 2) * 5, 0, (cube / 5 - 2) * 5) - p;
                // Clamped to [-1, 1]: full tilt when more than one unit away, and proportionally
                // less closer in, so the player eases onto the target.
                Host.SetAxis("Horizontal", System.Math.Max(-1, System.Math.Min(1, to.x)));
                Host.SetAxis("Vertical", System.Math.Max(-1, System.Math.Min(1, to.z)));
                break;
        }
        last = time;
    }

    public static string State()
    {
        // The scene is read from the loaded level here, not passed in as it is to Input.
        switch (Application.loadedLevelName)
        {
            case "SurvivalEasy":
                var life = GameObject.FindWithTag("Cube").GetComponent<CubeLife>();
                // The place is shown out of the live enemies plus one, counting the player.
                return string.Format("SurvivalEasy: score {0}, speed {1:F1}, place {2}/{3}, lives {4}, cubes {5}, time {6:F0}s{7}",
                    CubeMovements.cubeScore, CubeMovements.cubeSpeed, GameState.playerPosition, GameState.enemiesAlive + 1,
                    life.life, GameState.totalCubes, TimeEasy.currentPlayingTime,
                    GameState.gameWin ? ", won" : GameState.gameOver ? ", game over" : "");
            case "Floors":
                // Lives are shown as lifeCount + 1, so the scene's starting value of 2 reads as 3.
                return string.Format("Floors: score {0:F0}, floor {1}, lives {2}, camera y {3:F1}",
                    ScoreManager.instance.currentScore, PlatformManager.instance.triggeredPlatformCount,
                    LifeManager.instance.lifeCount + 1, Camera.main.transform.position.y);
            case "MainMenu":
                return string.Format("MainMenu: cubes {0}, hearts {1}/{2}, model {3}, language {4}, online {5}",
                    CubesManager.gameCubes, HeartsManager.currentHearts, HeartsManager.heartsCapacity,
                    GameData.selectedModelValue, PlayerPrefs.GetInt("Language", 0), InternetManager.isInternetAvailable1);
            default:
                // Any other scene reports only the saved language, 0 when none is saved.
                return Application.loadedLevelName + ": language " + PlayerPrefs.GetInt("Language", 0);
        }
    }
}
