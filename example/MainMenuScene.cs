/*
 * Builds the main menu scene in code. Five menu roots sit 40 apart along x at height 40, each with
 * a camera post 10 in front of it. Buttons move the camera between these posts. The scene adds the
 * game data and service objects, fading and growing warning windows, hearts and cubes, the play
 * and navigation buttons, ads, the demo cube, the garage, settings and free-cubes areas. Nearly
 * all wiring is done by setting fields in Add's init lambdas, so any object a lambda names is
 * created first or shared through an array that is filled afterwards.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Kit;

public static partial class Scenes
{
    /// <summary>
    /// Resource path from which the labels' text IDs such as #PLAY are read.
    /// </summary>
    public const string TextPath = "MenuTexts";

    // A menu label read from the text file in the saved language.
    static TextMesh Label(string name, GameObject parent, float x, float y, string textID)
    {
        // Placed 0.5 toward the camera, in front of its parent's face.
        TextMesh text = Text(name, parent, x, y, -0.5f);
        text.gameObject.Add<SetText>(s => { s.textID = textID; s.textPath = TextPath; });
        return text;
    }

    // Two objects that stand for one state each, like the toggles' on and off looks.
    static GameObject[] Looks(GameObject parent, params string[] names)
    {
        // The returned array keeps the order of the names given, and all looks sit at the same
        // spot in front of the parent.
        var looks = new GameObject[names.Length];
        for (int i = 0; i < names.Length; i++) looks[i] = Text(names[i], parent, 0, 0, -0.2f, names[i]).gameObject;
        return looks;
    }

    // The main menu: hearts, cubes, garage, settings, free cubes and the social post, reached by
    // moving the camera between posts.
    public static void MainMenu()
    {
        var posts = new Transform[5];
        string[] postNames = { "PostMain", "PostGarage", "PostSettings", "PostFreeCubes", "PostSocial" };
        var menus = new GameObject[5];
        // Post i is at x = 40 * i, y 40, z -10, with its menu at the same x and y but z 0.
        // Settings, i = 2, is at x 80.
        for (int i = 0; i < 5; i++)
        {
            posts[i] = Obj(postNames[i], null, 40 * i, 40, -10).transform;
            menus[i] = Obj(postNames[i].Replace("Post", "Menu"), null, 40 * i, 40, 0);
        }
        GameObject main = menus[0], garage = menus[1], settings = menus[2], freeCubes = menus[3], social = menus[4];

        var camera = Obj("MainCamera", null, 0, 40, -10, "MainCamera");
        camera.Add<Camera>();
        // The camera starts at post 0, which is also where it was just placed.
        camera.Add<MenuCameraMovements>(m => { m.currentPos = posts[0]; m.lastPost = new Transform[5]; m.smoothTime = 0.3f; m.maxSpeed = 200; });
        camera.Add<MenuCameraInput>();
        camera.Add<BackKeyButton>(b => b.cameraObj = camera);
        camera.Add<GlowEffect>();
        camera.Add<CameraEffectsManager>();
        camera.Add<CheckAudio>();

        var data = Obj("GameData");
        data.Add<GameData>();
        data.Add<CubesManager>();
        data.Add<PrefsInit>();
        Obj("InternetManager", null, 0, 0, 0, "InternetManager").Add<InternetManager>();
        var playService = Obj("MinePlayService", null, 0, 0, 0, "MinePlayService");
        playService.Add<MinePlayService>();
        playService.Add<JSUseExample>();
        Obj("CheckOwnedItems").Add<CheckOwnedItems>();
        Obj("AdColony").Add<AdColonyInit>();
        Obj("AdMob").Add<AdMobInit>();

        // Warnings: windows that fade (Open/Close) and windows that grow (ShowHide).
        var heartsWarning = Canvas("HeartsWarning", main);
        var cubesWarning = Canvas("CubesWarning", main);
        var updateWarning = Canvas("UpdateWarning", main);
        var rateWarning = Canvas("RateWarning", main);
        var videoWarning = Canvas("VideoWarning", freeCubes);
        var internetCanvas = Canvas("InternetCanvasWarning", freeCubes);
        var offline = Canvas("OfflineWarning", main);
        offline.Add<GameOfflineWarning>(g => g.objCanvas = offline.GetComponent<CanvasGroup>());
        // Each close button is named ButtonClose plus the window's name. The demo presses
        // ButtonCloseUpdateWarning this way at 2 s.
        foreach (var canvas in new[] { heartsWarning, cubesWarning, updateWarning, rateWarning, videoWarning, internetCanvas, offline })
            Button<SimpleCallAction>("ButtonClose" + canvas.name, canvas, 3, -3, b => { b.objectToCall = canvas; b.actionName = "Close"; });
        // The offline warning shows but does not block the menu's taps.
        camera.Add<CheckWarning>(c => c.canvasGroups = new[] { heartsWarning, cubesWarning, updateWarning, rateWarning, videoWarning, internetCanvas }
            .Select(w => w.GetComponent<CanvasGroup>()).ToArray());
        // These windows start at 0.001 scale, so they and their close buttons are effectively
        // hidden until grown.
        var internetWindow = Window("InternetWarning", main);
        var videoNotReady = Window("VideoNotReadyWarning", main);
        var buyedWindow = Window("BuyedWarning", garage);
        var noCubesWindow = Window("NoCubesWarning", garage);
        foreach (var window in new[] { internetWindow, videoNotReady, buyedWindow, noCubesWindow })
            Button<CloseWarning>("ButtonClose" + window.name, window, 0, -2, c => c.warningObj = window);
        var about = Window("AboutWindow", main);
        // The dimming background has no collider, so it does not catch taps.
        var background = Box("Background", main, 0, 0, -0.5f).Scale(30, 20, 0.1f);
        background.GetComponent<Collider>().enabled = false;
        background.Add<BackgroundWarning>();
        // Opening and closing send the same two messages with opposite values, so the window and
        // background stay in step.
        Button<CallEvent>("ButtonAbout", main, 8, -4, c =>
        {
            c.myEvent = new UnityEngine.Events.UnityEvent();
            c.myEvent.AddListener(() => about.SendMessage("ShowHide", true));
            c.myEvent.AddListener(() => background.SendMessage("SetBackground", true));
        });
        Button<CallEvent>("ButtonCloseAbout", about, 0, -2, c =>
        {
            c.myEvent = new UnityEngine.Events.UnityEvent();
            c.myEvent.AddListener(() => about.SendMessage("ShowHide", false));
            c.myEvent.AddListener(() => background.SendMessage("SetBackground", false));
        });

        // Hearts and cubes.
        var heartsLoading = Obj("HeartsLoading", main, 6, 5, 0);
        // Both hearts objects exist before either component is added, because each init refers to
        // the other.
        var hearts = Obj("HeartsManager", main, 4, 5, 0);
        heartsLoading.Add<HeartsLoading>(h => { h.timeText = Text("HeartsTime", heartsLoading); h.heartsManager = hearts; });
        hearts.Add<HeartsManager>(h => { h.heartsCounter = Text("HeartsCounter", hearts); h.heartsLoading = heartsLoading; });
        Obj("Heart", main, 3, 5, 0).Anim(0.3f).gameObject.Add<HeartBeatScript>();
        Text("CubesText", main, -4, 5, 0).gameObject.Add<CubesText>();
        Text("AddCoins", main, -4, 4, 0).gameObject.Add<AddGameCoins>();
        // The hearts warning offers three ways out: spend cubes, watch a video, or refill through
        // an event on the free-cubes manager object.
        Button<UseCubes>("ButtonUseCubes", heartsWarning, 0, -1, u => { u.heartsWarning = heartsWarning; u.heartsManager = hearts; u.cubesWarning = cubesWarning; });
        Button<PlayVideoFull>("ButtonHeartsVideo", heartsWarning, 0, -2, p => { p.warningObj = heartsWarning; p.internetWarning = internetWindow; p.videoNotReadyWarning = videoNotReady; });
        // The object is created here so the refill button can name it; its FreeCoinsAdsManager
        // component is only added near the end.
        var freeCoins = Obj("FreeCoinsAdsManager", freeCubes);
        Button<BuyPack>("ButtonRefillHearts", heartsWarning, 0, -3, b => { b.eventObj = freeCoins; b.eventName = "ReloadHeartsVideo"; });

        // Main post buttons.
        var play = Button<PlayGameButton>("ButtonPlay", main, 0, 2, p => { p.LevelName = "SurvivalEasy"; p.warningObj = heartsWarning; });
        Label("PlayLabel", play.gameObject, 0, 0, "#PLAY");
        Label("GarageLabel", Button<SimpleMenuButton>("ButtonGarage", main, -5, 0, b => { b.cameraObj = camera; b.newCameraPos = posts[1]; }).gameObject, 0, 0, "#GARAGE");
        Label("SettingsLabel", Button<SimpleMenuButton>("ButtonSettings", main, 0, 0, b => { b.cameraObj = camera; b.newCameraPos = posts[2]; }).gameObject, 0, 0, "#SETTINGS");
        var freeOn = Button<SimpleMenuButtonInternet>("ButtonFreeCubes", main, 5, 0, b => { b.cameraObj = camera; b.newCameraPos = posts[3]; b.internetWarning = internetWindow; });
        // An online and an offline version of the free-cubes button share one spot, and
        // MenuInternetCheck is given both.
        var freeOff = Button<SimpleMenuButtonInternet>("ButtonFreeCubesOffline", main, 5, 0, b => { b.cameraObj = camera; b.newCameraPos = posts[3]; b.internetWarning = internetWindow; });
        main.Add<MenuInternetCheck>(m => { m.buttonOn = freeOn.gameObject; m.buttonOff = freeOff.gameObject; });
        Button<SimpleMenuButtonSocial>("ButtonSocial", main, 0, -2, b => { b.cameraObj = camera; b.newCameraPos = posts[4]; b.internetWarning = internetWindow; });
        Button<QuitButton>("ButtonQuit", main, -8, -4);
        var mail = Obj("Support", main);
        mail.Add<SendEmail>(s => { s.supportEmail = "support@example.com"; s.supportDescription = "Support"; });
        Button<SimpleCallAction>("ButtonMail", main, -4, -4, b => { b.objectToCall = mail; b.actionName = "SendSupportEmail"; });
        var music = Obj("MusicManager", main);
        var musicBox = Obj("MusicBox", music, 0, -8, 0);
        // The music box starts at y -8, equal to posOff.
        music.Add<MusicManager>(m => { m.musicBox = musicBox; m.posOn = new Vector3(0, -5, 0); m.posOff = new Vector3(0, -8, 0); m.songName = Text("SongName", musicBox); });
        Button<CallEvent>("ButtonSong", main, 4, -4, c =>
        {
            c.myEvent = new UnityEngine.Events.UnityEvent();
            // The button always shows the same fixed track name.
            c.myEvent.AddListener(() => music.GetComponent<MusicManager>().ShowTrack("Tunnel Theme"));
        });
        Obj("DynamicUpdate", main).Add<DynamicUpdate>(d => { d.dynamicUpdateObj = updateWarning; d.versionCode = 2; d.addCoins = 100; d.canAddCoins = true; });
        Obj("TipsAndRate", main).Add<TipsAndRateManager>(t => { t.versionCode = 2; t.rateWarning = rateWarning; t.androidURL = "market://details?id=example"; });
        // Rate, Later and No sit at y 1, 0 and -1. Each button's init reads its own id.
        foreach (var id in new[] { "Rate", "Later", "No" })
            Button<RateButtonManager>("ButtonRate" + id, rateWarning, 0, id == "Rate" ? 1 : id == "Later" ? 0 : -1,
                r => { r.buttonID = id; r.objectToCall = rateWarning; r.actionClose = "Close"; r.internetWarning = internetWindow; });

        // Ads and purchases.
        var ads = Obj("MenuAds", main);
        // The ad objects start inactive and are kept in CheckRemoveAds and the other ad scripts.
        var adVideo = Obj("AdVideo", ads, active: false);
        adVideo.Add<PlayAdsVideo>();
        var adInterstitial = Obj("AdInterstitial", ads, active: false);
        adInterstitial.Add<ChartboostInterstitial>();
        ads.Add<CheckRemoveAds>(c => c.adsObj = new[] { adVideo, adInterstitial });
        var adColonyFallback = Obj("AdColonyFallback", ads, active: false);
        adColonyFallback.Add<PlayAdsVideo>();
        ads.Add<ShowAdColonyAds>(s => s.unityAdsVideo = adColonyFallback);
        var customAd = Obj("CustomAd", ads, active: false);
        customAd.Add<CustomAds>();
        ads.Add<RunningAds>(r => { r.customAdsObj = customAd; r.AdMobBanner = Obj("AdMobBanner", ads, active: false); });
        ads.Add<MenuAdsManager>();
        var removeAds = Obj("RemoveAdsButton", main, 8, 4, 0);
        // Both looks, Owned and Remove ads, are created at the same spot under the button object.
        removeAds.Add<CheckPurchased>(c => { c.prefID = "RemoveAds"; c.buttonPurchased = Text("Owned", removeAds, 0, 0, 0, "Owned").gameObject; c.buttonNotPurchased = Text("Buy", removeAds, 0, 0, 0, "Remove ads").gameObject; });

        // The menu's demo: a cube flying down a tunnel of platforms.
        var demoCube = Cube("DemoCube", "Cube", 0, -6, 0, out GameObject demoRenderer);
        demoCube.Add<CubeMovementsMainMenu>();
        demoCube.Add<CubeLifeMainMenu>(l => { l.cubeRender = demoRenderer; l.cubeExplosion = Host.Prefab(Obj("DemoExplosion")); });
        demoRenderer.Add<CubeRendererRotationMainMenu>();
        var waypoints = new Transform[3];
        // The waypoints are spread at x -6, 0 and 6, height 3, depth 5.
        for (int i = 0; i < 3; i++) waypoints[i] = Obj("Waypoint" + i, main, -6 + 6 * i, 3, 5).transform;
        Box("WaypointCube", main, 0, 3, 5).Add<CubeWaypoints>(w => w.waypoints = waypoints);
        var menuPlatforms = new GameObject[10];
        // Each of the ten platforms is given the demo cube's transform.
        for (int i = 0; i < 10; i++) menuPlatforms[i] = Platform(i, new Transform[] { demoCube.transform });
        Obj("MenuPlatformSpawner", null, 0, -6, 0, "PlatformPropsSpawner").Add<PlatformSpawnerMainMenu>(s =>
        {
            s.platformsVeryEasy = menuPlatforms;
            s.platformColors = new[] { new Color(0.2f, 0.6f, 1), new Color(1, 0.3f, 0.6f) };
            // The spawner is tagged, and it uses the ten platforms and two colours.
            s.offsetPos = 20;
        });

        // Garage: three models, cycled with next and previous, bought with cubes and selected.
        var updater = Obj("UpdateState", garage);
        var options = new GameObject[3];
        var showModels = new GameObject[3];
        // Prices by model: 0, 250 and 1000. The demo buys and selects model 1, so it needs 250
        // cubes.
        int[] prices = { 0, 250, 1000 };
        for (int i = 0; i < 3; i++)
        {
            // A copy made on each pass for the init lambdas.
            int model = i;
            // The model's state sits in its option, so UpdateState's off-and-on reloads it after a purchase.
            options[i] = Obj("ModelOption" + i, garage, 0, 0, 0, active: i == 0);
            var state = Obj("ModelState" + i, options[i]);
            state.Add<PlayerModelState>(p => { p.modelID = "Model" + model; p.defaultValue = model == 0 ? 1 : 0; p.modelValue = model; p.modelPrice = prices[model]; p.buyedWarning = buyedWindow; p.updateStateObj = updater; });
            Box("Model" + i, options[i], 0, 2, 0).Add<GarageModelRotation>(g => g.rotationSpeed = 30);
            var lockLooks = Looks(options[i], "Locked", "Unlocked");
            options[i].Add<CheckLockUnlocked>(c => { c.modelStateObj = state; c.textsObj = lockLooks; });
            var selectLooks = Looks(options[i], "Select", "Selected");
            options[i].Add<SelectSelected>(s => { s.modelStateObj = state; s.selectObj = selectLooks; });
            options[i].Add<PlayerModelPriceText>(p => { p.modelStateObj = state; p.textObj = Text("Price", options[i], 0, -1, 0); });
            // Buy shows in the locked look, Select in the unlocked one.
            Button<BuyModel>("ButtonBuy" + i, lockLooks[0], -3, -3, b => { b.modelStateObj = state; b.cubesWarning = noCubesWindow; });
            // The Buy button is parented to the Locked look and Select to the Unlocked look, at x
            // -3 and 3 respectively.
            Button<SelectModel>("ButtonSelect" + i, lockLooks[1], 3, -3, s => { s.modelStateObj = state; s.updateStateObj = updater; });
            // The show models hang under the main menu, not the garage, all at the same spot.
            showModels[i] = Box("ShowModel" + i, main, -8, 2, 0);
        }
        Obj("ShowModels", main).Add<ManageShowModel>(m => m.playerModels = showModels);
        var selected = Obj("SelectedModel", garage);
        selected.Add<SelectedModel>(s => s.optionsOBJ = options);
        // SelectedModel is added first, so its component can be handed to UpdateState here.
        updater.Add<UpdateState>(u => u.selectModelScript = selected.GetComponent<SelectedModel>());
        // Next and previous add +1 or -1 to the selected option. The demo taps ButtonNextModel at
        // 5.5 s.
        Button<NextPreviousOption>("ButtonNextModel", garage, 6, 0, n => { n.optionManager = selected; n.valueToAdd = 1; });
        Button<NextPreviousOption>("ButtonPreviousModel", garage, -6, 0, n => { n.optionManager = selected; n.valueToAdd = -1; });
        Button<BackButton>("ButtonBackGarage", garage, -8, -5, b => b.cameraObj = camera);

        // Settings: sound, inverted axes, graphics quality and language.
        var sound = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            int index = i;
            // The call target is set after Button returns, because sound[i] is not assigned while
            // Button's init is running.
            sound[i] = Button<SimpleCallAction>(i == 0 ? "ButtonSoundOff" : "ButtonSoundOn", settings, -5, 4, b => b.actionName = "OnSelect").gameObject;
            sound[i].GetComponent<SimpleCallAction>().objectToCall = sound[i];
            // Both toggles receive the same array, which is full by the second pass.
            sound[i].Add<AudioTogglePref>(a => { a.index = index; a.toggles = sound; });
        }
        var invert = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            int index = i;
            invert[i] = Button<SimpleCallAction>(i == 0 ? "ButtonInvertXOff" : "ButtonInvertXOn", settings, 0, 4, b => b.actionName = "OnSelectX").gameObject;
            invert[i].GetComponent<SimpleCallAction>().objectToCall = invert[i];
            // Off maps to invertX 1 and On to -1, both acting on the X axis.
            invert[i].Add<InvertXYTogglePref>(a => { a.isX = true; a.invertX = index == 0 ? 1 : -1; a.indexX = index; a.togglesX = invert; });
        }
        var quality = Obj("GraphicsQuality", settings, 5, 2, 0);
        var qualityLooks = Looks(quality, "Low", "Medium", "High");
        // Quality defaults to index 2, the third look. Language gets no default here.
        quality.Add<SelectedOption>(s => { s.optionsOBJ = qualityLooks; s.preferenceID = "GraphicsQuality"; s.defaultValue = 2; });
        quality.Add<SelectOption>(s => s.preferenceID = "GraphicsQuality");
        Button<NextPreviousOption>("ButtonNextQuality", settings, 8, 2, n => { n.optionManager = quality; n.valueToAdd = 1; });
        Button<NextPreviousOption>("ButtonPreviousQuality", settings, 2, 2, n => { n.optionManager = quality; n.valueToAdd = -1; });
        var language = Obj("Language", settings, 5, 0, 0);
        var languageLooks = Looks(language, "English", "Portugues", "Espanol", "Hindi");
        language.Add<SelectedOption>(s => { s.optionsOBJ = languageLooks; s.preferenceID = "Language"; });
        // The demo taps this button at 12.5 s to step the language.
        Button<NextPreviousOption>("ButtonNextLanguage", settings, 8, 0, n => { n.optionManager = language; n.valueToAdd = 1; });
        Button<NextPreviousOption>("ButtonPreviousLanguage", settings, 2, 0, n => { n.optionManager = language; n.valueToAdd = -1; });
        var toggles = new Toggle[4];
        // The toggles array is shared, so early toggles see later entries once the loop has filled
        // them.
        for (int i = 0; i < 4; i++)
        {
            int index = i;
            var toggle = Button<SimpleCallAction>("ButtonLanguage" + i, settings, -6 + 3 * i, -2, b => b.actionName = "OnSelect").gameObject;
            toggle.GetComponent<SimpleCallAction>().objectToCall = toggle;
            toggles[i] = toggle.Add<Toggle>();
            toggle.Add<SlectLanguage>(s => { s.index = index; s.toggles = toggles; });
        }
        var flags = Obj("Flags", settings, -8, 2, 0);
        flags.Add<GUI3DLanguage>(g => g.optionsOBJ = Looks(flags, "FlagEN", "FlagPT", "FlagES", "FlagHI"));
        var box = Box("TipBox", settings, 0, -4, 0).Scale(12, 2, 0.1f);
        box.GetComponent<Collider>().enabled = false;
        var tip = Text("Tip", settings, 0, -4, -0.2f);
        tip.characterSize = 0.5f;
        // The tip's size is bounded by the tip box, whose collider is off.
        tip.gameObject.Add<DynamicTextSize>(d => d.boxBounds = box);
        // Four tip strings, one for each language look above.
        tip.gameObject.Add<MenuText>(m => { m.textMeshObj = tip.gameObject; m.objText = new[] { "Tap the arrows to change the options", "Toque nas setas para mudar as opcoes", "Toca las flechas para cambiar las opciones", "Vikalp badalne ke liye teer dabaen" }; });
        var uiLabel = Obj("SettingsTitle", settings, 0, 6, 0);
        uiLabel.Add<Text>();
        // A UI Text label, as opposed to the TextMesh labels that Label makes.
        uiLabel.Add<SetTextText>(s => { s.textID = "#SETTINGS"; s.textPath = TextPath; });
        var landscape = Obj("Landscape", settings, 0, 0, 30);
        Box("Mountain", landscape).Add<LandscapeRotation>(l => l.rotationSpeed = 5);
        landscape.Add<LandscapeManager>();
        Button<BackButton>("ButtonBackSettings", settings, -8, -5, b => b.cameraObj = camera);

        // Free cubes: a video, a social page, a site to visit.
        freeCoins.Add<FreeCoinsAdsManager>(f => { f.videoReward = 50; f.socialReward = 100; f.currentSocialURL = "https://social.example/page"; f.videoWarningObj = videoWarning; f.internetWarning = internetCanvas; });
        Button<WatchVideo>("ButtonWatchVideo", freeCubes, 0, 2, w => { w.internetWarning = internetWindow; w.videoNotReadyWarning = videoNotReady; w.videoReward = 100; });
        // The site visit pays 200 and is tracked under the VisitedSite preference.
        Button<URLReward>("ButtonVisitSite", freeCubes, 0, 0, u => { u.visitReward = 200; u.URLToVisit = "https://site.example"; u.preferenceID = "VisitedSite"; });
        Button<CallEvent>("ButtonSocialCoins", freeCubes, 0, -2, c =>
        {
            c.myEvent = new UnityEngine.Events.UnityEvent();
            c.myEvent.AddListener(() => freeCoins.GetComponent<FreeCoinsAdsManager>().SocialCoins("SocialPage"));
        });
        // Each back button receives the camera it moves.
        Button<BackButton>("ButtonBackFreeCubes", freeCubes, -8, -5, b => b.cameraObj = camera);
        Button<BackButton>("ButtonBackSocial", social, -8, -5, b => b.cameraObj = camera);
    }
}
