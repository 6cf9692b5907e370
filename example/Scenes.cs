using UnityEngine;

public static partial class Scenes
{
    // Build order as in the game's build settings.
    public static void Register()
    {
        Host.RegisterScene("Intro", Intro);
        Host.RegisterScene("MainMenu", MainMenu);
        Host.RegisterScene("SurvivalEasy", SurvivalEasy);
        Host.RegisterScene("Floors", Floors);
    }

}
