// The host's part of the engine stand-in (not Unity): what Unity's player does around the scripts.
// The example and the tests register and load scenes, make prefabs, set input and run frames.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameStep = 0.02f;
        public static Action<string> log = Console.WriteLine;

        // Registers a scene builder; scenes take their build index in the order registered.
        public static void RegisterScene(string name, Action build)
        {
            if (!Engine.scenes.ContainsKey(name)) Engine.sceneOrder.Add(name);
            Engine.scenes[name] = build;
        }

        public static void LoadScene(string name) { Engine.Load(name); }

        // Builds objects as part of the current scene: Awake and OnEnable run once all are built.
        public static void Build(Action build) { Engine.Build(build); }

        // Takes an object and its children out of the scene: no lifecycle, not found by Find;
        // Instantiate copies it into the scene.
        public static GameObject Prefab(GameObject root)
        {
            foreach (var go in Engine.Subtree(root)) { go.inScene = false; Engine.objects.Remove(go); }
            return root;
        }

        public static void Frame() { Engine.Frame(FrameStep); }

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds - 1e-4f; t += FrameStep) Frame();
        }

        public static void SetKey(KeyCode key, bool down) { if (down) Input.keys.Add(key); else Input.keys.Remove(key); }
        public static void SetAxis(string axisName, float value) { Input.axes[axisName] = value; }
        public static void SetAcceleration(Vector3 acceleration) { Input.acceleration = acceleration; }

        // Touches for the next frame; a began touch is held on later frames until one ends it.
        public static void SetTouches(params Touch[] touches) { Input.current = touches; }
        public static Touch Touch(Vector2 position, TouchPhase phase, int fingerId = 0)
        {
            return new Touch { position = position, phase = phase, fingerId = fingerId };
        }

        // A finger down and up at one point over two frames.
        public static void Tap(Vector2 position)
        {
            SetTouches(Touch(position, TouchPhase.Began));
            Frame();
            SetTouches(Touch(position, TouchPhase.Ended));
            Frame();
        }

        // Ends every object, scene, input and the clock; PlayerPrefs start empty unless read from file.
        public static void Reset(bool prefsFromFile = false)
        {
            Engine.Reset();
            Input.Reset();
            PlayerPrefs.Reset(prefsFromFile);
            Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1; Time.frameCount = 0;
            AudioListener.volume = 1;
        }
    }
}
