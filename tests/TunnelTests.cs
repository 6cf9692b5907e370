/*
 * Checks cube flight, steering limits, touch, joystick and tilt input, tunnel and pickup spawning,
 * and lives and hits. Survival loads the race scene and turns the platform spawner off unless
 * tunnel is requested. Drop instantiates a prefab at an object's position and runs one frame so
 * its collision resolves before the asserts. Platforms returns the Platform-tagged objects sorted
 * by z, which ColoursInOrder uses to check that each platform's colour is the next one in the
 * palette, wrapping at the end. Other tests build a minimal scene with Host.Build and drive
 * touches, keys or acceleration directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Kit;

public class TunnelTests : GameTest
{
    // The race scene; with tunnel false the spawner stays off, so no random platform gets in the way.
    static GameObject Survival(out PlatformSpawner spawner, bool tunnel = false)
    {
        Host.LoadScene("SurvivalEasy");
        spawner = Find<PlatformSpawner>("PlatformSpawner");
        // The spawner is disabled before any frame runs, so the first frame places no platforms;
        // TunnelBuilding shows that frame places four when the spawner is on.
        spawner.enabled = tunnel;
        return Find("PlayerCube");
    }

    static GameObject Drop(GameObject prefab, GameObject at)
    {
        // Drop uses identity rotation at the target's position; the single frame lets triggers
        // fire.
        var go = (GameObject)Object.Instantiate(prefab, at.transform.position, Quaternion.identity);
        Host.Frame();
        return go;
    }

    /// <summary>
    /// Sorting by z makes the array order match tunnel order.
    /// </summary>
    static GameObject[] Platforms() { return GameObject.FindGameObjectsWithTag("Platform").OrderBy(p => p.transform.position.z).ToArray(); }

    static void ColoursInOrder(GameObject[] platforms, Color[] colors)
    {
        // For example, with the palette red, green, white, a red platform must be followed by
        // green and a white one by red.
        for (int i = 1; i < platforms.Length; i++)
            Assert.Equal((System.Array.IndexOf(colors, platforms[i - 1].GetComponent<Renderer>().material.color) + 1) % colors.Length,
                System.Array.IndexOf(colors, platforms[i].GetComponent<Renderer>().material.color));
    }

    static Touch T(float x, float y, TouchPhase phase, int finger = 0) { return Host.Touch(new Vector2(x, y), phase, finger); }

    [Fact] // Forward flight, speed-up, one point a metre, boost, steering to the edge, HUD.
    public void FlyTheCube()
    {
        var cube = Survival(out _);
        var input = Find("GameState");
        // StartGame is sent directly, with no countdown.
        input.SendMessage("StartGame");
        Host.Run(3);
        float z = cube.transform.position.z, speed = CubeMovements.cubeSpeed;
        Assert.True(z > 20);
        // One point per metre: the score must be within one of the truncated distance flown.
        Assert.InRange(CubeMovements.cubeScore, (int)z - 1, (int)z + 1);
        Assert.Equal(CubeMovements.cubeScore.ToString(), Find<TextMesh>("Score").text);
        // Speed is shown with one decimal, for example 12.34 shows as 12.3.
        Assert.Equal(speed.ToString("f1"), Find<TextMesh>("Speed").text);
        Assert.Equal("300", Find<TextMesh>("Cubes").text);
        Host.Run(2);
        // Speed keeps rising: more than 1.5 faster after two more seconds.
        Assert.True(CubeMovements.cubeSpeed > speed + 1.5f);

        speed = CubeMovements.cubeSpeed;
        z = cube.transform.position.z;
        int score = CubeMovements.cubeScore;
        // Boost roughly doubles speed, a ratio between 1.9 and 2.2, and meanwhile about two points
        // accrue per metre, with a tolerance of 3.
        input.SendMessage("AddSpeedInput", 1);
        Host.Run(1);
        Assert.InRange(CubeMovements.cubeSpeed / speed, 1.9f, 2.2f);
        Assert.InRange(CubeMovements.cubeScore - score, 2 * (cube.transform.position.z - z) - 3, 2 * (cube.transform.position.z - z) + 3);

        input.SendMessage("AddHorizontallInput", 1);
        Host.Run(3);
        // Full right steering for three seconds pins x at the 14.6 edge and yaws the renderer to
        // 40 degrees.
        Assert.Equal(14.6f, cube.transform.position.x, 3);
        Assert.Equal(40f, Find("PlayerCubeRenderer").transform.localEulerAngles.y, 1);
    }

    [Fact] // Steering stops at -14.6 too, on both axes, and steering back in still moves the cube.
    public void SteeringStopsAtTheTunnelEdgeBothWays()
    {
        var cube = Survival(out _);
        var input = Find("GameState");
        input.SendMessage("StartGame");
        // Left and up together pin x at -14.6 and y at 14.6.
        input.SendMessage("AddHorizontallInput", -1);
        input.SendMessage("AddVerticalInput", 1);
        Host.Run(3);
        Assert.Equal(-14.6f, cube.transform.position.x, 3);
        Assert.Equal(14.6f, cube.transform.position.y, 3);
        // The -2 here and the +2 below follow earlier inputs of +1 and -1. Afterwards y ends at
        // the lower edge while x stays pinned.
        input.SendMessage("AddVerticalInput", -2);
        Host.Run(4);
        Assert.Equal(-14.6f, cube.transform.position.y, 3);
        Assert.Equal(-14.6f, cube.transform.position.x, 3);
        input.SendMessage("AddHorizontallInput", 2);
        Host.Run(0.5f);
        // Steering back frees the cube at once: within half a second x leaves the edge and lies
        // between -12 and -5.
        Assert.InRange(cube.transform.position.x, -12f, -5f);
    }

    [Fact] // The on-screen buttons follow the fingers: press, slide to another button, lift.
    public void TouchControls()
    {
        Survival(out _);
        // Three fingers press the horizontal, speed and vertical buttons at these pixels, and each
        // input reads 1.
        Host.SetTouches(T(550, 350, TouchPhase.Began), T(1750, 150, TouchPhase.Began, 1), T(350, 550, TouchPhase.Began, 2));
        Host.Frame();
        Assert.Equal(1, MyInputsManager.MyInputHorizontal);
        Assert.Equal(1, MyInputsManager.MyInputSpeed);
        Assert.Equal(1, MyInputsManager.MyInputVertical);
        // Fingers 0 and 2 slide onto the opposing buttons, so horizontal and vertical flip to -1,
        // while the stationary finger keeps speed at 1.
        Host.SetTouches(T(150, 350, TouchPhase.Moved), T(1750, 150, TouchPhase.Stationary, 1), T(350, 150, TouchPhase.Moved, 2));
        Host.Frame();
        Assert.Equal(-1, MyInputsManager.MyInputHorizontal);
        Assert.Equal(-1, MyInputsManager.MyInputVertical);
        Assert.Equal(1, MyInputsManager.MyInputSpeed);
        // With no touches, all inputs return to 0.
        Host.SetTouches();
        Host.Frame();
        Assert.Equal(0, MyInputsManager.MyInputHorizontal + MyInputsManager.MyInputVertical + MyInputsManager.MyInputSpeed);
    }

    [Fact] // The joystick takes right-half touches only, caps the stick at its radius and recentres on release.
    public void JoystickSteersFromTheRightHalfOnly()
    {
        VJRR stick = null;
        GameObject cube = null;
        Host.Build(() =>
        {
            stick = Obj("Stick").Add<VJRR>();
            cube = Obj("Cube");
            cube.Add<Collider>();
            cube.Add<CubeMovementsVJRR>(m => m.joyStickRigh = stick);
        });
        // A touch starting at x 200 is in the left half, so moving it leaves the stick at zero and
        // the cube still.
        Host.SetTouches(T(200, 500, TouchPhase.Began));
        Host.Frame();
        Host.SetTouches(T(700, 900, TouchPhase.Moved));
        Host.Run(0.5f);
        Assert.Equal(Vector2.zero, stick.VJRvector);
        Assert.Equal(0f, cube.transform.position.x);
        // A touch starting at 1200 is in the right half. Dragging it 300 px right gives an x of
        // exactly 1, the capped value.
        Host.SetTouches(T(1200, 500, TouchPhase.Began));
        Host.Frame();
        Host.SetTouches(T(1500, 500, TouchPhase.Moved));
        Host.Frame();
        Assert.Equal(1f, stick.VJRvector.x, 3);
        // Half a second at full deflection moves the cube 4 to 6 units.
        Host.Run(0.5f);
        Assert.InRange(cube.transform.position.x, 4f, 6f);
        // On release the stick recentres to zero and the cube drifts less than 0.3 further.
        Host.SetTouches(T(1500, 500, TouchPhase.Ended));
        Host.Frame();
        float x = cube.transform.position.x;
        Host.Run(0.5f);
        Assert.Equal(Vector2.zero, stick.VJRvector);
        Assert.InRange(cube.transform.position.x, x - 0.3f, x + 0.3f);
    }

    [Fact] // The centre joystick steers from touches in the screen's middle only, by the offset over its radius, up to the edge.
    public void CentreTouchSteersTheCube()
    {
        GameObject cube = null;
        Host.Build(() => { cube = Obj("Cube"); cube.Add<Collider>(); cube.Add<CubeMovementsCenter>(); });
        Host.Frame();
        // A touch at x 1800 is outside the middle region, so the cube does not move.
        Host.SetTouches(T(1800, 540, TouchPhase.Began));
        Host.Run(0.5f);
        Assert.Equal(0f, cube.transform.position.x);
        Host.SetTouches(T(1010, 540, TouchPhase.Began));
        Host.Run(1);
        Assert.InRange(cube.transform.position.x, 4f, 6f); // 50 pixels of 100 at control speed 10
        // Three more seconds at the same offset carry the cube to the 14.6 edge.
        Host.Run(3);
        Assert.Equal(14.6f, cube.transform.position.x, 3);
        // Ending the touch stops steering, and the cube stays at the edge.
        Host.SetTouches(T(910, 540, TouchPhase.Ended));
        Host.Frame();
        Host.Run(0.5f);
        Assert.Equal(14.6f, cube.transform.position.x, 1);
    }

    [Fact] // Tilting the device turns the object toward the tilt, eased.
    public void TiltTurnsWithTheAccelerometer()
    {
        GameObject go = null;
        Host.Build(() => go = Obj("Tilt").Add<TiltAround>(t => t.rotationSpeed = 5).gameObject);
        // The tilt goes right and down. After the first frame the rotation's quaternion y is
        // already positive, and it keeps growing over the next second, which shows the easing.
        Host.SetAcceleration(new Vector3(1, -1, 0));
        Host.Frame();
        float first = go.transform.rotation.y;
        Host.Run(1);
        Assert.True(first > 0 && go.transform.rotation.y > first);
        Assert.True(go.transform.rotation.x > 0);
    }

    [Fact] // Four platforms from z 50, one more per platform end passed (cube or enemy), colours in order, quarter turns, passed ones removed.
    public void TunnelBuilding()
    {
        var cube = Survival(out var spawner, tunnel: true);
        // The first frame places four platforms 20 apart, starting at z 50.
        Host.Frame();
        Assert.Equal(new[] { 50f, 70, 90, 110 }, Platforms().Select(p => p.transform.position.z));
        // The cube steps one metre per frame through z 1 to 100, then the enemy jumps to 112, so
        // both kinds of racer cross platform ends.
        for (int z = 1; z <= 100; z++)
        {
            cube.transform.position = new Vector3(0, 0, z);
            Host.Frame();
        }
        Find("Enemy1").transform.position = new Vector3(0, 0, 112);
        Host.Frame();
        var platforms = Platforms();
        // Afterwards the platform at 50 is gone and four more run out to 190.
        Assert.Equal(new[] { 70f, 90, 110, 130, 150, 170, 190 }, platforms.Select(p => p.transform.position.z));
        ColoursInOrder(platforms, spawner.platformColors);
        foreach (var p in platforms)
        {
            Vector3 side = p.transform.rotation * Vector3.right;
            Assert.Equal(1f, (p.transform.rotation * Vector3.forward).z, 3);
            // Forward stays +z, and the side axis has unit length along x or y, which means each
            // rotation is a quarter turn about z.
            Assert.Equal(1f, Mathf.Abs(side.x) + Mathf.Abs(side.y), 3);
            Color limit = p.transform.Find("Limit").GetComponent<Renderer>().material.color, own = p.GetComponent<Renderer>().material.color;
            // The Limit child copies the platform's colour with alpha forced to 1.
            Assert.Equal(new Color(own.r, own.g, own.b, 1), limit);
        }
        // The newest platform's emission colour is fully opaque.
        Color glow = (Color)platforms.Last().GetComponent<Renderer>().material.properties["_EmissionColor"];
        Assert.Equal(1f, glow.a);
    }

    [Fact] // The menu's demo tunnel starts at z 0 and grows by one platform a call, colours in order.
    public void MenuTunnelBuilding()
    {
        PlatformSpawnerMainMenu spawner = null;
        Host.Build(() =>
        {
            var platform = Host.Prefab(Obj("P", tag: "Platform"));
            platform.Add<Renderer>();
            // Ten identical platform prefabs, a three-colour palette and a spacing of 20.
            spawner = Obj("S").Add<PlatformSpawnerMainMenu>(s => { s.platformsVeryEasy = Enumerable.Repeat(platform, 10).ToArray(); s.platformColors = new[] { Color.red, Color.green, Color.white }; s.offsetPos = 20; });
        });
        Host.Frame();
        // The first frame gives four platforms from z 0, and each of the three calls adds one: 80,
        // 100 and 120.
        for (int i = 0; i < 3; i++) spawner.SpawnPlatform();
        Assert.Equal(new[] { 0f, 20, 40, 60, 80, 100, 120 }, Platforms().Select(p => p.transform.position.z));
        ColoursInOrder(Platforms(), spawner.platformColors);
    }

    [Fact] // Half the rolls place nothing; the rest pick the first table bound at or above the roll.
    public void PickupsAndPropsFollowTheirProbabilityTables()
    {
        // A fixed seed makes the counts repeatable, and the ranges still leave room.
        Random.InitState(11);
        PlatformSpawner spawner = null;
        Host.Build(() =>
        {
            var platform = Host.Prefab(Obj("P"));
            platform.Add<Renderer>();
            GameObject Item(string name) { return Host.Prefab(Obj(name, tag: name)); }
            spawner = Obj("Spawner").Add<PlatformSpawner>(s =>
            {
                s.platformsVeryEasy = Enumerable.Repeat(platform, 10).ToArray();
                s.platformColors = new[] { Color.red };
                s.offsetPos = 20;
                s.cubesPrefabs = new[] { Item("A"), Item("B") };
                s.cubesProb = new[] { 60, 100 };
                s.propsPrefabs = new[] { Item("C"), Item("D") };
                s.propsProb = new[] { 90, 100 };
            });
        });
        Host.Frame();
        // 396 spawns. If rolls span 0 to 100 and those below 50 place nothing, A takes 50 to 60
        // and B 60 to 100, about 40 and 158 of 396. C and D mirror this with 50 to 90 and 90 to
        // 100.
        for (int i = 0; i < 396; i++) spawner.SpawnPlatform();
        int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }
        Assert.InRange(Count("A"), 20, 65);
        Assert.InRange(Count("B"), 125, 195);
        Assert.InRange(Count("C"), 125, 195);
        Assert.InRange(Count("D"), 20, 65);
        // Every B pickup sits at 50 plus a multiple of 20, in line with a platform start.
        Assert.All(GameObject.FindGameObjectsWithTag("B"), b => Assert.Equal(0, (b.transform.position.z - 50) % 20, 3));
    }

    [Fact] // A bomb costs a life with all its effects, a life pickup gives it back, the last life ends the game.
    public void LivesAndHits()
    {
        var cube = Survival(out var spawner);
        var life = cube.GetComponent<CubeLife>();
        Find("GameState").SendMessage("StartGame");
        Host.Run(3);
        float speed = CubeMovements.cubeSpeed;
        // The bomb is prefab 3. It takes a life (3 to 2), cuts speed below a quarter, shakes the
        // camera, spawns an explosion, reddens the cube, and plays LifeMinus on the third heart
        // icon, which is hidden 0.6 s later.
        Drop(spawner.cubesPrefabs[3], cube);
        Assert.Equal(2, life.life);
        Assert.True(CubeMovements.cubeSpeed < speed / 4);
        Assert.True(Find<CameraShake>("MainCamera").shake_intensity > 0);
        Assert.NotNull(Find("CubeExplosion(Clone)"));
        var render = Find<Renderer>("PlayerCubeRenderer");
        Assert.True(render.material.color.r > 0.9f && render.material.color.g < 0.2f);
        var icon = life.CubeLifeGUI[2];
        Assert.Equal("LifeMinus", icon.transform.Find("CubeLifeGUIRenderer").GetComponent<Animation>().lastPlayed);
        Host.Run(0.6f);
        Assert.False(icon.activeSelf);

        // The life pickup is prefab 2. It restores the third life, reactivates the icon with
        // LifePlus and turns the cube green.
        Drop(spawner.cubesPrefabs[2], cube);
        Assert.Equal(3, life.life);
        Assert.True(icon.activeSelf);
        Assert.Equal("LifePlus", icon.transform.Find("CubeLifeGUIRenderer").GetComponent<Animation>().lastPlayed);
        Assert.True(render.material.color.g > 0.9f && render.material.color.r < 0.2f);

        // Two more bombs leave one life and the game goes on. The third reaches 0 and ends it.
        Drop(spawner.cubesPrefabs[3], cube);
        Drop(spawner.cubesPrefabs[3], cube);
        Assert.False(GameState.gameOver);
        Drop(spawner.cubesPrefabs[3], cube);
        Assert.Equal(0, life.life);
        Assert.True(GameState.gameOver);
    }

    [Fact] // An obstacle costs one life however long the cube stays in it; a life pickup stops at the limit; bombs spare enemies.
    public void HitsCountOnceAndLivesStayWithinTheLimit()
    {
        var cube = Survival(out var spawner);
        var life = cube.GetComponent<CubeLife>();
        // A wall box at z 5 with PlatformCollider, which the cube is walked through below.
        Host.Build(() => Box("Wall", null, 0, 0, 5, true).Add<PlatformCollider>());
        Host.Frame();
        // A life pickup at the full three lives leaves life at 3 and logs no error.
        Drop(spawner.cubesPrefabs[2], cube);
        Assert.Equal(3, life.life);
        Assert.False(Logged("Error"));
        // Eleven half-unit steps put the cube inside the wall for several frames, yet only one
        // life is lost.
        for (float z = 3; z <= 8; z += 0.5f)
        {
            cube.transform.position = new Vector3(0, 0, z);
            Host.Frame();
        }
        Assert.Equal(2, life.life);
        var enemy = Find("Enemy1");
        // A bomb dropped on an enemy leaves its AILife at 3, and the bomb itself stays.
        var bomb = Drop(spawner.cubesPrefabs[3], enemy);
        Assert.Equal(3, enemy.GetComponent<AILife>().life);
        Assert.True(bomb);
    }

    [Fact] // After the last life the cube slows to a stop and its collider is off, so nothing hits it again.
    public void AfterTheLastLifeTheCubeStopsAndTakesNoHits()
    {
        var cube = Survival(out var spawner);
        var life = cube.GetComponent<CubeLife>();
        Find("GameState").SendMessage("StartGame");
        Host.Run(3);
        // Three bombs take all three lives, and two seconds let the cube slow to a halt.
        for (int i = 0; i < 3; i++) Drop(spawner.cubesPrefabs[3], cube);
        Host.Run(2);
        float z = cube.transform.position.z;
        Host.Run(1);
        Assert.Equal(z, cube.transform.position.z);
        Assert.False(cube.GetComponent<Collider>().enabled);
        // With the collider off, another bomb neither triggers nor is consumed, and life stays at
        // 0.
        Assert.True(Drop(spawner.cubesPrefabs[3], cube));
        Assert.Equal(0, life.life);
    }

    [Fact] // The menu's demo cube shows the damage colour and an explosion when it hits a platform.
    public void DemoCubeHitShowsDamage()
    {
        Renderer render = null;
        Host.Build(() =>
        {
            // The demo cube and the wall both sit at the origin, so they overlap on the first
            // frame.
            var cube = Obj("DemoCube", null, 0, 0, 0, "Cube");
            cube.Add<Collider>();
            var r = Obj("DemoRenderer", cube);
            render = r.Add<Renderer>();
            r.Add<CubeRendererColor>();
            cube.Add<CubeLifeMainMenu>(l => { l.cubeRender = r; l.cubeExplosion = Host.Prefab(Obj("Boom")); });
            Box("Wall", null, 0, 0, 0, true).Add<PlatformCollider>();
        });
        Host.Frame();
        // A low green channel is the damage colour, and Boom is instantiated as Boom(Clone).
        Assert.True(render.material.color.g < 0.2f);
        Assert.NotNull(Find("Boom(Clone)"));
    }
}
