/*
 * Builds the SurvivalEasy scene in code: a player cube, three computer cubes, a camera that
 * carries the HUD and the menus, and a tunnel whose ten section prefabs, pickups and props are
 * handed to a PlatformSpawner. Each component's references are set in the lambda passed when it is
 * added. The one GameState object holds both input managers and the GameState component. The four
 * enemy targets are shared by the computer cubes and by every section's AIPlatformStart, and the
 * explosion prefab by the player's CubeLife and each AILife.
 */
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    // A pickup that spins in the tunnel; layer 10 so the platform ending manager clears it.
    static GameObject Pickup<T>(string name, System.Action<T> init) where T : Component
    {
        var go = Box(name, null, 0, 0, 0, true);
        go.layer = 10;
        // Adds a T and passes it to init; the score pickups' lambdas point gameObjectToDestroy at
        // the pickup's own object.
        go.Add(init);
        return Host.Prefab(go);
    }

    // One tunnel section: an obstacle that costs a life, the trigger that asks for the next
    // section, the trigger that gives enemies new targets, and the tunnel's coloured limit.
    static GameObject Platform(int variant, Transform[] enemyTargets)
    {
        var root = Obj("Platform" + variant, null, 0, 0, 0, "Platform");
        root.Add<Renderer>();
        root.Add<Collider>();
        // Variants 0 to 4 put a tall 12-by-30 wall at the side, at x = -9 - variant % 3 (variant 4
        // gives -10). Variants 5 to 9 put a wide 30-by-12 slab overhead, at y = 9 + variant % 3
        // (variant 5 gives 11, variant 6 gives 9).
        var obstacle = Box("Obstacle", root, variant < 5 ? -9 - variant % 3 : 0, variant < 5 ? 0 : 9 + variant % 3, 0, true);
        obstacle.Scale(variant < 5 ? 12 : 30, variant < 5 ? 30 : 12, 1);
        obstacle.Add<PlatformCollider>();
        var ending = Box("Ending", root, 0, 0, 2, true).Scale(30, 30, 1);
        ending.Add<PlatformEnding>();
        // Only the variant-0 section carries a PlatformTrigger.
        if (variant == 0) ending.Add<PlatformTrigger>();
        // Sits 8 units behind the section's origin and hands on all four shared enemy targets.
        Box("AIStart", root, 0, 0, -8, true).Scale(30, 30, 1).Add<AIPlatformStart>(a => a.enemyTargets = enemyTargets);
        var limit = Obj("Limit", root, 0, 0, 0);
        limit.Add<Renderer>();
        limit.Add<FieldLimitColor>(f => f.platformObj = root);
        // Unity's Ignore Raycast layer: the section's boxes don't catch the taps meant for buttons.
        root.layer = 2;
        // Iterating a Transform visits direct children only, so each part must stay a direct child
        // of the root to get layer 2.
        foreach (Transform part in root.transform) part.gameObject.layer = 2;
        return Host.Prefab(root);
    }

    /// <summary>
    /// The collider stays on the outer object, while the Renderer and its colour go on a child,
    /// because CubeRendererColor reads the Renderer on its own object in Awake. The child comes
    /// back through renderer so callers can give it to CubeLife or AILife and add a rotation to it.
    /// </summary>
    static GameObject Cube(string name, string tag, float x, float y, float z, out GameObject renderer)
    {
        var cube = Obj(name, null, x, y, z, tag);
        cube.Add<Collider>();
        renderer = Obj(name + "Renderer", cube);
        renderer.Add<Renderer>();
        renderer.Add<CubeRendererColor>();
        return cube;
    }

    // The tunnel race against three computer cubes.
    public static void SurvivalEasy()
    {
        var gameState = Obj("GameState", null, 0, 0, 0, "GameState");
        Obj("MinePlayService", null, 0, 0, 0, "MinePlayService").Add<MinePlayService>();
        // One explosion prefab, shared by the player's CubeLife and every AILife.
        var explosion = Host.Prefab(Obj("CubeExplosion"));

        // Above the tunnel's axis, where the pickups lie, and behind the player.
        var camera = Obj("MainCamera", null, 0, 2, -12, "MainCamera");
        camera.Add<Camera>();
        camera.Add<CameraShake>();
        camera.Add<MenuCameraInput>();
        camera.Add<GlowEffect>();
        camera.Add<CameraEffectsManager>();
        camera.Add<ColorCorrectionEffect>(c => { c.shader = Shader.Find("Hidden/Color Correction Effect"); c.textureRamp = Blank(); });

        // The player's cube and its lives.
        var player = Cube("PlayerCube", "Cube", 0, 0, 0, out GameObject playerRenderer);
        // Added disabled, so the player's cube doesn't move when the scene starts.
        player.Add<CubeMovements>(m => m.enabled = false);
        playerRenderer.Add<CubeRendererRotation>();
        Obj("PlayerLight", player).Add<Light>().gameObject.Add<PlayerLight>();
        // The camera follows the player on the z axis only, keeping its x and y.
        camera.Add<FollowTransformSelectAxis>(f => { f.targetTransform = player.transform; f.myAxis = FollowTransformSelectAxis.FollowAxis.axisZ; });

        // The HUD and the menus sit a tenth of their size just in front of the camera, nearer than
        // anything in the tunnel, so a tap on their buttons reaches them.
        var front = Obj("CameraFront", camera).Scale(0.1f, 0.1f, 0.1f);
        var hud = Obj("HUD", front, 0, 0, 10);
        hud.Add<HideShowGUI>(h => h.hideOnGameOver = true);
        var lifeIcons = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // The three icons sit side by side at x = -8, -7 and -6, along the HUD's top row.
            lifeIcons[i] = Obj("CubeLifeGUI" + i, hud, -8 + i, 5, 0);
            Obj("CubeLifeGUIRenderer", lifeIcons[i]).Anim(0.5f, "LifeMinus", "LifePlus");
        }
        player.Add<CubeLife>(l => { l.CubeLifeGUI = lifeIcons; l.cameraGUI = camera; l.cubeExplosion = explosion; l.cubeRender = playerRenderer; });

        var score = Text("Score", hud, 0, 5, 0);
        // The same record key goes to GameState, GameOverScoreManager and LevelRecord; keep all
        // four strings identical.
        hud.Add<PlayerScore>(s => { s.playerScore = score; s.playerRecord = Text("Record", hud, 0, 4, 0); s.recordID = "RecordSurvivalEasy"; });
        // Drawn 0.05 right of, 0.05 below and 0.01 behind Score, the label it is linked to.
        Text("ScoreShadow", hud, 0.05f, 4.95f, 0.01f).gameObject.Add<TextShadow>(t => t.textObj = score);
        hud.Add<SpeedGUI>(s => s.textMesh = Text("Speed", hud, 6, 5, 0));
        hud.Add<CubeCount>(c => c.textMesh = Text("Cubes", hud, 6, 4, 0));
        hud.Add<TimeEasyGUI>(t => t.textMesh = Text("Time", hud, 0, 3, 0));
        hud.Add<EnemiesGUI>(e => e.textMesh = Text("Enemies", hud, -6, 4, 0));
        hud.Add<PlayerPosGUI>(p => p.textMesh = Text("Position", hud, -6, 3, 0));
        hud.Add<FPSChecker>();
        var lifeHud = Obj("LifeHUD", hud);
        lifeHud.Add<GUITexture>();
        lifeHud.Add<LifeHUD>(l => { l.texturesGUI = Blanks(6); l.rappLargSchermo = 0.1f; l.rappAltLarg = 1; });

        // The five on-screen buttons, read from touches; a GUITexture is placed in viewport units
        // by its position, so they stay at the origin.
        var inputs = Obj("InputsGUI");
        inputs.Add<PlayerControl>();
        GUITexture Pad(string name, float x, float y)
        {
            // With the parent at the origin, HitTest reads the inset as screen pixels. For
            // example, Speed covers x 1650 to 1850 and y 50 to 250 on a 1920-by-1080 screen.
            return Obj(name, inputs).Add<GUITexture>(g => g.pixelInset = new Rect(x, y, 200, 200));
        }
        gameState.Add<MyInputsManager>(m =>
        {
            // Up, Rear, Left and Right form a cross whose pad centres lie 200 pixels around (350,
            // 350); Speed sits alone at the bottom right.
            m.moveSpeed = Pad("Speed", 1650, 50);
            m.moveUp = Pad("Up", 250, 450);
            m.moveRear = Pad("Rear", 250, 50);
            m.moveLeft = Pad("Left", 50, 250);
            m.moveRight = Pad("Right", 450, 250);
        });
        gameState.Add<MyInputManager>();
        hud.Add<GUIPauseControl>(g => g.palyerInputsRender = inputs);

        // Three computer cubes chasing targets that keep ahead of the last cube.
        var targets = new Transform[4];
        for (int i = 0; i < 4; i++)
        {
            // Corners of a 16-by-16 square 15 units ahead: i = 0 gives (-8, -8), 1 gives (8, -8),
            // 2 gives (-8, 8) and 3 gives (8, 8).
            var target = Obj("EnemyTarget" + i, null, i % 2 == 0 ? -8 : 8, i < 2 ? -8 : 8, 15);
            target.Add<FollowTransformZOffsetMine>(f => f.targetTransform = player.transform);
            targets[i] = target.transform;
        }
        var enemies = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Starting points: (-5, -5, -2), (0, 5, -4) and (5, -5, -6), each behind the player at
            // z 0.
            enemies[i] = Cube("Enemy" + (i + 1), "Enemy", -5 + 5 * i, i == 1 ? 5 : -5, -2 * i - 2, out GameObject enemyRenderer);
            // Copied into a local so the lambda doesn't read i, which a for loop shares across its
            // iterations.
            var target = targets[i];
            // Each computer cube starts with one of the first three targets; the fourth reaches
            // them only through the sections' AIPlatformStart.
            enemies[i].Add<AIMovements>(a => { a.enabled = false; a.target = target; a.movementTrigger = 1.5f; a.doubleSpeedTime = 5; a.currentDoubleTime = 2; });
            enemies[i].Add<AILife>(l => { l.cubeExplosion = explosion; l.cubeRender = enemyRenderer; });
        }

        var ads = Obj("GameOverAds");
        Obj("AdVideo", ads, active: false).Add<PlayAdsVideo>();
        Obj("AdInterstitial", ads, active: false).Add<ChartboostInterstitial>();
        // Finds the children by the names given just above, so renaming either one breaks this
        // lookup.
        ads.Add<CheckRemoveAds>(c => c.adsObj = new[] { ads.transform.Find("AdVideo").gameObject, ads.transform.Find("AdInterstitial").gameObject });
        Host.Prefab(ads);
        gameState.Add<GameState>(g =>
        {
            g.multiPlayerPC = true;
            g.playerCube = player;
            g.enemiesCube = enemies;
            g.recordID = "RecordSurvivalEasy";
            g.checkRemoveAds = ads;
            g.leaderboardID = "SurvivalEasyBoard";
        });
        // The level lasts 60 seconds of playing time.
        Obj("Timer").Add<TimeEasy>(t => { t.levelPlayingTime = 60; t.gameStateObj = gameState; });
        Obj("ExitAndRestart").Add<ExitAndRestart>();

        // The tunnel.
        var platforms = new GameObject[10];
        // One prefab for each variant 0 to 9, all sharing the same targets array.
        for (int i = 0; i < 10; i++) platforms[i] = Platform(i, targets);
        var prop = Box("Prop");
        prop.layer = 10;
        prop.Add<RandomRotation>(r => { r.rotationSpeedMin = 10; r.rotationSpeedMax = 40; });
        prop.Add<PlatformsColors>();
        var kunai = Box("Kunai");
        kunai.layer = 10;
        kunai.Add<KunaiRotation>(k => { k.xSpeed = 90; k.zSpeed = 45; });
        var spawner = Obj("PlatformSpawner", null, 0, 0, 0, "PlatformPropsSpawner");
        spawner.Add<PlatformSpawner>(s =>
        {
            s.platformsVeryEasy = platforms;
            s.platformColors = new[] { new Color(0.2f, 0.6f, 1, 0.6f), new Color(1, 0.3f, 0.6f, 0.6f), new Color(0.4f, 1, 0.4f, 0.6f) };
            s.offsetPos = 20;
            s.cubesPrefabs = new[]
            {
                Pickup<PickupScore>("CubeReward1", p => { p.rotatioSpeed = 90; p.cubeReward = 1; p.gameObjectToDestroy = p.gameObject; }),
                Pickup<PickupScore>("CubeReward3", p => { p.rotatioSpeed = 90; p.cubeReward = 3; p.gameObjectToDestroy = p.gameObject; }),
                Pickup<PickupLife>("LifePickup", p => p.rotatioSpeed = 90),
                Pickup<PickupBomb>("Bomb", p => p.rotatioSpeed = 90),
            };
            // One value for each pickup prefab in the same order, rising to 100; keep both arrays
            // the same length.
            s.cubesProb = new[] { 70, 85, 92, 100 };
            s.propsPrefabs = new[] { Host.Prefab(prop), Host.Prefab(kunai) };
            // One value for each prop prefab, rising to 100 like the pickup values.
            s.propsProb = new[] { 80, 100 };
        });
        // A 60-by-60 slab kept 40 units behind the player.
        var cleaner = Box("PlatformEndingManager", null, 0, 0, -40, true).Scale(60, 60, 2);
        cleaner.Add<FollowTransformZOffsetMine>(f => f.targetTransform = player.transform);
        cleaner.Add<PlatformEndingManager>();

        var light = Obj("Light");
        light.Add<Light>();
        light.Add<BlackoutMode>(b => { b.lightIntensitySpeed = 5; b.blackoutTime = 3; });
        var strobe = Obj("Strobe");
        strobe.Add<Light>();
        strobe.Add<BlackoutLight>(s => { s.lightIntensitySpeed = 5; s.blackoutTime = 3; });
        var bars = new GameObject[8];
        // Eight bars at x = -4 to 3 along the bottom of the HUD, with originalScale starting as
        // eight zero vectors.
        for (int i = 0; i < 8; i++) bars[i] = Obj("Bar" + i, hud, -4 + i, -5, 0);
        hud.Add<MineSpectrum>(m => { m.visualObj = bars; m.originalScale = new Vector3[8]; });

        // Countdown, instructions, pause and game-over menus.
        var intro = Obj("LevelIntro");
        var numbers = new GameObject[4];
        string[] labels = { "3", "2", "1", "GO!" };
        for (int i = 0; i < 4; i++)
        {
            numbers[i] = Text("Intro" + labels[i], hud, 0, 0, 0, labels[i], false).gameObject;
            numbers[i].Anim(0.5f, "IntroShrink");
        }
        intro.Add<LevelIntro>(l => { l.threeText = numbers[0]; l.twoText = numbers[1]; l.oneText = numbers[2]; l.goText = numbers[3]; l.gameStateObj = gameState; });
        var instructions = Obj("Instructions", front, 0, 0, 9);
        Button<SimpleCallAction>("ButtonCloseInstructions", instructions, 0, -3, b => { b.objectToCall = instructions; b.actionName = "CloseInstructions"; });
        instructions.Add<InstructionCheck>(c => c.introAnimator = intro);

        // At a local z of 7, the hearts warning lies nearer the camera than the other menus (pause
        // and game over 8, instructions 9, HUD 10).
        var heartsWindow = Window("HeartsWarning", front, 0, 0, 7);
        Button<CloseWarning>("ButtonCloseHearts", heartsWindow, 0, -3, c => c.warningObj = heartsWindow);

        // Starts inactive; the HUD's pause button and the menu's own resume button both act on
        // this object.
        var pauseMenu = Obj("PauseMenu", front, 0, 0, 8, active: false);
        var pause = Button<PauseButton>("ButtonPause", hud, 8, 4, p => p.pauseGUIObj = pauseMenu);
        Button<ResumeButton>("ButtonResume", pauseMenu, 0, 2, r => r.pauseGUIObj = pauseMenu);
        Button<RestartButton>("ButtonRestart", pauseMenu, 0, 0, r =>
        {
            r.warningObj = heartsWindow;
            r.restartText = new[] { Text("RestartText", r.gameObject, 0, 0, -0.1f, "Restart").gameObject, Text("NoHeartsText", r.gameObject, 0, 0, -0.1f, "No hearts").gameObject };
        });
        Button<MenuButton>("ButtonMenu", pauseMenu, 0, -2);

        // Starts at zero scale rather than inactive, so it stays in the scene but can't be seen.
        var gameOver = Obj("GameOverMenu", front, 0, 0, 8).Scale(0, 0, 0);
        gameOver.Add<HideShowGUI>();
        var newRecord = Text("NewRecord", gameOver, 0, 4, 0, "New record!", false).gameObject;
        gameOver.Add<GameOverScoreManager>(g =>
        {
            g.playerScore = Text("FinalScore", gameOver, 0, 3, 0);
            g.playerRecord = Text("FinalRecord", gameOver, 0, 2, 0);
            g.newRecordObj = newRecord;
            g.recordID = "RecordSurvivalEasy";
        });
        gameOver.Add<LevelRecord>(l => { l.recordID = "RecordSurvivalEasy"; l.recordText = Text("LevelRecord", gameOver, 3, 2, 0); });
        var heartsLoading = Obj("HeartsLoading", gameOver, 3, 1, 0);
        // Both objects exist before either component is added, so each lambda can refer to the
        // other object.
        var hearts = Obj("HeartsManager", gameOver, 0, 1, 0);
        heartsLoading.Add<HeartsLoading>(h => { h.timeText = Text("HeartsTime", heartsLoading); h.heartsManager = hearts; });
        hearts.Add<HeartsManager>(h => { h.heartsCounter = Text("HeartsCounter", hearts); h.heartsLoading = heartsLoading; });
        // The name must match the one Scenes.Register gives Host.RegisterScene.
        Button<ReplayButton>("ButtonReplay", gameOver, 0, 0, r => { r.LevelName = "SurvivalEasy"; r.warningObj = heartsWindow; });
        Button<UseCubesGame>("ButtonBuyHearts", gameOver, 0, -1, u => { u.warningObj = heartsWindow; u.heartsManager = hearts; });
        Button<MenuButton>("ButtonMainMenu", gameOver, 0, -2);
    }
}
