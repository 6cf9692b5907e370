using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Hearts, cubes wallet, garage and settings, driven in the example's MainMenu scene.
public class MetaGameTests : GameTest
{
    const string Clock = "SystemDateHeartsString";

    // The hearts clock as the game saves it, set back by some minutes (the game was closed meanwhile).
    static void Away(double minutes) { PlayerPrefs.SetString(Clock, DateTime.Now.AddMinutes(-minutes).ToBinary().ToString()); }
    static void Later(double minutes) { PlayerPrefs.SetString(Clock, DateTime.FromBinary(long.Parse(PlayerPrefs.GetString(Clock))).AddMinutes(-minutes).ToBinary().ToString()); }
    static void Menu() { Host.LoadScene("MainMenu"); Host.Frame(); }
    static string Txt(string name) { return Find<TextMesh>(name).text; }
    static int Cubes() { return PlayerPrefs.GetInt("TotalCubes", 300); }
    static int Hearts() { return PlayerPrefs.GetInt("HeartsAmount", 5); }
    static bool Opened(string name) { return Find<CanvasGroup>(name).alpha > 0.9f; }
    static bool Grown(string name) { return Find(name).transform.localScale.x > 0.9f; }
    static bool Shows(string parent, string child) { return Find(parent).transform.Find(child).gameObject.activeSelf; }
    static void Online(bool first, bool second) { InternetManager.isInternetAvailable1 = first; InternetManager.isInternetAvailable2 = second; }
    static bool LoadingShown() { return Find<HeartsManager>("HeartsManager").heartsLoading.activeSelf; }

    [Fact] // Playing costs a heart and loads the game; back in the menu the 5:00 countdown runs.
    public void Hearts_PlayCostsOneHeart_AndCountdownShows()
    {
        Menu();
        Assert.Equal("5/5", Txt("HeartsCounter"));
        Assert.False(LoadingShown());
        Assert.Equal("Default", Find<Animation>("Heart").lastPlayed);
        Click("ButtonPlay");
        Host.Frame();
        Assert.Equal("SurvivalEasy", Application.loadedLevelName);
        Assert.Equal(4, Hearts());
        Menu();
        Assert.Equal("4/5", Txt("HeartsCounter"));
        Assert.StartsWith("04:5", Txt("HeartsTime"));
    }

    [Fact] // One heart per 5:00 while closed, per 2:30 with the boost, up to capacity; also when the countdown runs out.
    public void Hearts_RefillWhileClosed_ByIntervalAndBoost_UpToCapacity()
    {
        PlayerPrefs.SetInt("HeartsAmount", 1);
        Away(11);
        Menu();
        Assert.Equal("3/5", Txt("HeartsCounter"));
        Assert.StartsWith("03:5", Txt("HeartsTime"));
        Later(4.1); // the minute left over counts toward the next heart
        Menu();
        Assert.Equal("4/5", Txt("HeartsCounter"));
        PlayerPrefs.SetInt("HeartsAmount", 1);
        PlayerPrefs.SetInt("HeartsBoost", 1);
        Away(6);
        Menu();
        Assert.Equal("3/5", Txt("HeartsCounter"));
        Assert.StartsWith("01:2", Txt("HeartsTime"));
        Away(60);
        Menu();
        Assert.Equal("5/5", Txt("HeartsCounter"));
        Assert.Equal(5, Hearts());
        Assert.False(LoadingShown());
        PlayerPrefs.SetInt("HeartsAmount", 4);
        PlayerPrefs.SetInt("HeartsBoost", 0);
        Away(4.95);
        Menu();
        Assert.StartsWith("00:0", Txt("HeartsTime"));
        Later(0.06);
        Host.Run(3.5f);
        Assert.Equal("5/5", Txt("HeartsCounter"));
        Assert.False(LoadingShown());
    }

    [Fact] // Cubes buy hearts up to capacity; too few cubes open the cubes warning; the game-over button buys too.
    public void Hearts_BoughtWithCubes_OrCubesWarning()
    {
        PlayerPrefs.SetInt("TotalCubes", 350);
        PlayerPrefs.SetInt("HeartsAmount", 2);
        Menu();
        Click("ButtonUseCubes");
        Assert.Equal(50, Cubes());
        Assert.Equal(5, Hearts());
        Assert.Equal("5/5", Txt("HeartsCounter"));
        Click("ButtonUseCubes");
        Host.Run(0.5f);
        Assert.True(Opened("CubesWarning"));
        Assert.Equal(50, Cubes());
        PlayerPrefs.SetInt("TotalCubes", 350);
        PlayerPrefs.SetInt("HeartsAmount", 0);
        Host.LoadScene("SurvivalEasy");
        Click("ButtonBuyHearts");
        Assert.Equal(50, Cubes());
        Assert.Equal(3, Hearts());
    }

    [Fact] // No hearts: Play opens the hearts warning; its video refills only online with a ready video.
    public void Hearts_NoHearts_WarningAndVideoRefill()
    {
        PlayerPrefs.SetInt("HeartsAmount", 0);
        PlayerPrefs.SetInt("VersionCode", 2);
        for (int i = 0; i < 3; i++) { Menu(); Host.LoadScene("SurvivalEasy"); Host.Run(0.3f); } // old menus' warning checks end with them
        Menu();
        Click("ButtonPlay");
        Host.Run(0.5f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.True(Opened("HeartsWarning"));
        Host.Run(1); // checked once a second, it blocks taps from then on
        for (int i = 0; i < 10; i++) { Host.Run(0.1f); Assert.False(MenuCameraInput.canTouch); }
        Online(false, false);
        Click("ButtonHeartsVideo");
        Online(true, false);
        UnityAdsHelper.videoReady = false;
        Click("ButtonHeartsVideo");
        Host.Run(0.5f);
        Assert.True(Grown("InternetWarning"));
        Assert.True(Grown("VideoNotReadyWarning"));
        Assert.Equal(0, Hearts());
        Click("ButtonPlay");
        Host.Run(0.5f);
        Online(true, false);
        UnityAdsHelper.videoReady = true;
        Click("ButtonHeartsVideo");
        Assert.True(Logged("UnityAds: showing rewardedVideoZone"));
        Assert.Equal(5, Hearts());
        Host.Run(1.1f);
        Assert.Equal(0, Find<CanvasGroup>("HeartsWarning").alpha); // the warning closes and lets taps through
        Assert.True(MenuCameraInput.canTouch);
        Click("ButtonPlay");
        Host.Frame();
        Assert.Equal("SurvivalEasy", Application.loadedLevelName);
    }

    [Fact] // 300 cubes at first launch; a watched video adds its reward, saved, shown and flashed as "+100".
    public void CubesWallet_StartsAt300_VideoRewardShown()
    {
        Menu();
        Assert.Equal("300", Txt("CubesText"));
        Online(true, false);
        Click("ButtonWatchVideo");
        Host.Frame();
        Assert.True(Logged("UnityAds: showing rewardedVideoZone"));
        Assert.Equal(400, Cubes());
        Assert.Equal("400", Txt("CubesText"));
        Assert.Equal("+100", Txt("AddCoins"));
        Assert.True(Find<TextMesh>("AddCoins").color.a > 0.9f);
    }

    [Fact] // Video coins need a connection and a ready video, else a warning and no cubes.
    public void VideoCoins_OfflineOrNotReady_PayNothing()
    {
        Menu();
        Online(false, false);
        Click("ButtonWatchVideo");
        Online(false, true);
        UnityAdsHelper.videoReady = false;
        Click("ButtonWatchVideo");
        Host.Run(0.5f);
        Assert.True(Grown("InternetWarning"));
        Assert.True(Grown("VideoNotReadyWarning"));
        Assert.Equal(300, Cubes());
    }

    [Fact] // The site and the social page pay once each, whichever check answered; the links open every time.
    public void OnceOnlyRewards_SiteAndSocial()
    {
        Menu();
        Click("ButtonVisitSite");
        Click("ButtonVisitSite");
        Assert.Equal(500, Cubes());
        Assert.Equal(2, Log.Count(l => l.Contains("OpenURL https://site.example")));
        Online(false, true);
        Click("ButtonSocialCoins");
        Click("ButtonSocialCoins");
        Online(true, false);
        Click("ButtonSocialCoins");
        Assert.Equal(600, Cubes());
        Assert.Equal(3, Log.Count(l => l.Contains("OpenURL https://social.example/page")));
    }

    [Fact] // A new version opens the update window and adds its bonus once.
    public void UpdateBonus_OncePerVersion()
    {
        Menu();
        Host.Run(1.5f);
        Assert.True(Opened("UpdateWarning"));
        Assert.Equal(400, Cubes());
        Menu();
        Host.Run(1.5f);
        Assert.False(Opened("UpdateWarning"));
        Assert.Equal(400, Cubes());
    }

    [Fact] // Next model, buy it (cubes taken, unlocked, labels follow), select it, shown in the menu.
    public void Garage_BuyAndSelectModel()
    {
        Menu();
        Click("ButtonNextModel");
        Host.Run(0.1f);
        Assert.True(Find("ModelOption1").activeSelf);
        Assert.Null(Find("ModelOption0"));
        Assert.Equal("250", Txt("Price"));
        Assert.True(Shows("ModelOption1", "Locked"));
        Click("ButtonBuy1");
        Host.Run(0.5f);
        Assert.Equal(50, Cubes());
        Assert.Equal(1, PlayerPrefs.GetInt("Model1"));
        Assert.True(Grown("BuyedWarning"));
        Assert.True(Shows("ModelOption1", "Unlocked"));
        Assert.False(Shows("ModelOption1", "Locked"));
        Click("ButtonSelect1");
        Host.Run(0.2f);
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedModelValue"));
        Assert.True(Shows("ModelOption1", "Selected"));
        Menu();
        Assert.True(Find("ShowModel1").activeSelf);
        Assert.Null(Find("ShowModel0"));
    }

    [Fact] // Models wrap both ways; a model dearer than the wallet warns and stays locked.
    public void Garage_OptionsWrap_AndShortWalletWarns()
    {
        Menu();
        Click("ButtonPreviousModel");
        Assert.True(Find("ModelOption2").activeSelf);
        Click("ButtonBuy2");
        Host.Run(0.5f);
        Assert.True(Grown("NoCubesWarning"));
        Assert.Equal(300, Cubes());
        Assert.Equal(0, PlayerPrefs.GetInt("Model2"));
        Assert.True(Shows("ModelOption2", "Locked"));
        Assert.Null(Find("ButtonSelect2")); // a locked model can't be selected
        Click("ButtonNextModel");
        Assert.True(Find("ModelOption0").activeSelf);
        Assert.Null(Find("ModelOption2"));
    }

    [Fact] // The sound toggle mutes and unmutes all audio and is saved; invert X is saved.
    public void Settings_SoundMutes_InvertXSaved()
    {
        Menu();
        Click("ButtonSoundOn");
        Host.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("Sounds", 1));
        Assert.Equal(0, AudioListener.volume);
        Assert.NotNull(Find("ButtonSoundOff"));
        Assert.Null(Find("ButtonSoundOn"));
        Click("ButtonSoundOff");
        Host.Frame();
        Assert.Equal(1, AudioListener.volume);
        Click("ButtonInvertXOff");
        Host.Frame();
        Assert.Equal(-1, PlayerPrefs.GetInt("InvertX"));
        Assert.NotNull(Find("ButtonInvertXOn"));
        Assert.Null(Find("ButtonInvertXOff"));
    }

    [Fact] // Graphics quality wraps both ways, is saved, and scenery and glow follow it.
    public void GraphicsQuality_Wraps_SceneryAndGlowFollow()
    {
        Menu();
        Click("ButtonNextQuality");
        Assert.Equal(0, PlayerPrefs.GetInt("GraphicsQuality", 2));
        Assert.True(Shows("GraphicsQuality", "Low"));
        Assert.False(Shows("Landscape", "Mountain"));
        Assert.False(Find<GlowEffect>("MainCamera").enabled);
        Click("ButtonPreviousQuality");
        Assert.Equal(2, PlayerPrefs.GetInt("GraphicsQuality"));
        Assert.True(Shows("GraphicsQuality", "High"));
        Assert.True(Shows("Landscape", "Mountain"));
        Assert.True(Find<GlowEffect>("MainCamera").enabled);
        Assert.Equal(2, GameData.graphicsQuality);
    }

}
