/*
 * Builds the falling-floors scene in code: the camera with its follow target, a menu backdrop with
 * play, quit and pause buttons that name actions on the game manager, the player, score and life
 * displays, the pickup and floor templates, and a platform manager seeded with four floors.
 * Objects are created before the init lambdas that store references to them. The floor template is
 * both registered as a prefab and copied directly into the platform list.
 */
using UnityEngine;
using static Kit;

public static partial class Scenes
{
    // The falling-floors game: a cube falls through the gaps of floors while the camera scrolls down.
    public static void Floors()
    {
        var camera = Obj("MainCamera", null, 0, -5, -70, "MainCamera");
        camera.Add<Camera>();
        camera.Add<MenuCameraInput>();
        var camTarget = Obj("CamTarget", null, 0, -5, -70);
        // The follow target starts at the camera's own position.
        camera.Add<CameraController>(c => c.camTarget = camTarget.transform);

        Obj("PickupSound").Add<AudioSource>();
        Obj("DeathSound").Add<AudioSource>();

        // The backdrop sits 20 in front of the camera, nearer than the buttons at 30, so its
        // collider is turned off.
        var menuBG = Box("MenuBG", camera, 0, 0, 20).Scale(40, 25, 0.1f);
        menuBG.GetComponent<Collider>().enabled = false;

        var manager = Obj("GameManager");
        var buttons = Obj("Buttons", camera, 0, 0, 30);
        // The demo script finds this button by the name ButtonPlay, so the name must not change.
        Button<SimpleCallAction>("ButtonPlay", buttons, 0, 2, b => { b.objectToCall = manager; b.actionName = "PlayGame"; });
        Button<SimpleCallAction>("ButtonQuit", buttons, 0, -2, b => { b.objectToCall = manager; b.actionName = "QuitGame"; });
        // In front of the camera, as the menu's buttons are, so a tap can reach it.
        Button<SimpleCallAction>("ButtonPause", camera, 8, 5, b => { b.objectToCall = manager; b.actionName = "PauseGame"; })
            .transform.localPosition = new Vector3(8, 5, 30);

        // Starts 5 above the first floor at y 0. The demo script looks it up by the name Player.
        var player = Obj("Player", null, 0, 5, 0);
        player.Add<Renderer>();
        player.Add<CharacterController>();
        player.Add<PlayerController>();
        player.Add<VisibilityController>();
        manager.Add<GameManager>(g => { g.playerT = player.transform; g.menuBG = menuBG.GetComponent<Renderer>(); });

        // A trigger slab 25 by 25, the same footprint as a floor, placed 2 below the origin.
        Box("CameraMovementController", null, 0, -2, 0, true).Scale(25, 1, 25);

        var score = Obj("ScoreManager", camera, -8, 6, 15);
        score.Add<ScoreManager>(s =>
        {
            s.scoreText = Text("ScoreText", score, 0, 0, 0, "Score : 0");
            s.scoreText.gameObject.Anim(0.3f, "animGrowth");
            s.platformCountText = Text("FloorText", score, 0, -1, 0, "Floor 0");
            s.bonusText = Text("BonusText", score, 0, -2, 0);
            s.bonusText.gameObject.Anim(0.5f);
        });

        var lives = Obj("LifeManager", camera, 8, 6, 15);
        for (int i = 1; i <= 3; i++) Box("Life" + i, lives, i, 0, 0).Anim(0.5f);
        // Three life boxes are shown for a lifeCount of 2, matching the lifeCount + 1 lives shown
        // in the state line.
        lives.Add<LifeManager>(l => { l.lifeCount = 2; l.lifeIndicators = new Animation[3]; });

        // The pickup is a trigger box made into a prefab, and it carries its own particle prefab.
        var pickup = Host.Prefab(Box("Pickup", null, 0, 0, 0, true));
        pickup.Add<PickupController>(p => p.pickupParticleGO = Host.Prefab(Obj("PickupParticles")));
        Obj("PickupManager").Add<PickupManager>(p => p.pickupPrefab = pickup);

        // A floor: 5 by 5 cubes with one gap, and a trigger as wide as the floor.
        var floor = Obj("Floor").Scale(25, 1, 25);
        floor.Add<Renderer>();
        floor.Add<Collider>(c => c.isTrigger = true);
        // Local positions are in floor units: (i % 5 - 2) / 5 times the floor's 25 scale gives
        // offsets of -10 to 10 in steps of 5. For example, i = 13 sits at x +5, z 0, the same
        // layout the demo's steering uses. The 0.2 scale makes each cube 5 wide.
        for (int i = 0; i < 25; i++)
            Box("Cube" + (i + 1), floor, (i % 5 - 2) / 5f, 0, (i / 5 - 2) / 5f).Scale(0.2f, 1, 0.2f);
        floor.Add<PlatformController>();
        Host.Prefab(floor);

        var platforms = Obj("PlatformManager");
        var colors = new[] { new Color(0.9f, 0.3f, 0.3f), new Color(0.3f, 0.9f, 0.3f), new Color(0.3f, 0.3f, 0.9f), new Color(0.9f, 0.9f, 0.3f) };
        // The template starts in the first colour of the cycle.
        floor.GetComponent<Renderer>().material.color = colors[0];
        platforms.Add<PlatformManager>(p =>
        {
            p.platformPrefab = floor;
            p.maxPlatforms = 6;
            p.platformPoint = 10;
            p.platformColorArray = colors;
            // The copies sit at y 0, -30, -60 and -90, 30 apart, within the limit of six
            // platforms.
            for (int i = 0; i < 4; i++)
                p.platformList.Add((GameObject)Object.Instantiate(floor, new Vector3(0, -30 * i, 0), Quaternion.identity));
        });

        // A box 12 to the side and 20 down, which moves upward.
        Box("Bubble", null, 12, -20, 5).Add<MoveUp>();
    }
}
