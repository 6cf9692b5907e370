/*
 * Builds the intro scene: a camera, a hidden loading object, the warning box, the intro manager,
 * two hidden language buttons and the splash. Both the buttons and the splash link back to the
 * manager object, while the manager holds the buttons array. That array is handed to the manager
 * before it is filled, so the manager sees the buttons only through the shared array.
 */
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    // The splash fades in and out; on first launch the language buttons show.
    public static void Intro()
    {
        var camera = Obj("MainCamera", null, 0, 0, -10, "MainCamera");
        camera.Add<Camera>();

        var loading = Obj("Loading", null, 0, 0, 0, active: false);
        var warning = Box("IntroWarning", null, 0, 0, 1);
        warning.Add<IntroWarning>(w => { w.warningTexture = Blanks(4); w.loadingTexture = Blanks(4); });

        var manager = Obj("IntroManager");
        var buttons = new GameObject[2];
        var intro = manager.Add<IntroManager>(m =>
        {
            m.languageButtonsObj = buttons;
            m.introWarningObj = warning;
            m.loadingObj = loading;
            m.introManager = manager;
        });
        for (int i = 0; i < 2; i++)
        {
            buttons[i] = Obj("LanguageButton" + i, null, 0, 0, 0, active: false);
            buttons[i].Add<GUITexture>();
            // A copy made on each pass, so each button's init reads its own index.
            int id = i;
            buttons[i].Add<GUIMainMenuLanguageButtonIntro>(b =>
            {
                b.languageGUI = Blanks(2);
                b.languageID = id;
                b.rappLargSchermo = 0.3f;
                b.rappAltLarg = 0.3f;
                // Button 0 sits at 30% of the screen width and button 1 at 70%, both at half the
                // height.
                b.rappSchermoXPos = id == 0 ? 0.3f : 0.7f;
                b.rappSchermoYPos = 0.5f;
                b.introManagerObj = manager;
            });
        }

        var splash = Box("Splash");
        splash.Add<RenretoIntro>(r => { r.introManagerObj = manager; r.introWarningObj = warning; r.loadingTexture = Blanks(4); });
    }
}
