// Stand-in for the Unity engine's built-in components and services (not Unity): plain data where
// the game only stores values, and the plainest working answer where a script relies on one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public class RenderTexture : Texture { }
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class TextAsset : Object { public string text; }
    public class Animator : Behaviour { }
    public class Rigidbody : Component { }

    public class Shader : Object
    {
        public bool isSupported = true;
        /// <summary>
        /// Returns a new shader for any name, whereas Unity's Shader.Find gives null for a shader
        /// it can't find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Shader shader;
        public Color color = Color.white;
        public Texture mainTexture;
        internal readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            shader = source.shader; color = source.color; mainTexture = source.mainTexture; name = source.name;
            properties = new Dictionary<string, object>(source.properties);
        }
        public void SetColor(string propertyName, Color value) { properties[propertyName] = value; }
        public void SetTexture(string propertyName, Texture value) { properties[propertyName] = value; }
        public void SetFloat(string propertyName, float value) { properties[propertyName] = value; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material m_material;
        [NonSerialized] internal bool visible;

        public Material material
        {
            get { return m_material ?? (m_material = new Material((Shader)null)); }
            set { m_material = value; }
        }

        // A TextMesh is as wide as its longest line, one character size a character (spaces at a
        // line's end draw nothing); other renderers are the box of their scale.
        public Bounds bounds
        {
            get
            {
                var text = GetComponent<TextMesh>();
                if (text == null) return Engine.Box(transform);
                string[] lines = (text.text ?? "").Split('\n');
                int longest = 0;
                foreach (var line in lines) longest = Math.Max(longest, line.TrimEnd().Length);
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.position, new Vector3(longest * text.characterSize * s.x, lines.Length * text.characterSize * s.y, 0));
            }
        }

        // Each copy made by Instantiate draws with its own material, as renderer.material gives in Unity.
        internal override void OnCloned() { if (m_material != null) m_material = new Material(m_material); }
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public float characterSize = 1;
    }

    public class Light : Behaviour { public float intensity = 1; }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class CharacterController : Collider
    {
        public void Move(Vector3 motion) { Engine.Move(this, motion); }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Engine.Raycast(ray, out hitInfo); }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000;

        public static Camera main
        {
            get
            {
                foreach (var go in Engine.objects.ToArray())
                    if (go && go.activeInHierarchy && go.tag == "MainCamera" && go.GetComponent<Camera>() is Camera cam && cam.enabled) return cam;
                return null;
            }
        }

        float TanHalf { get { return (float)Math.Tan(fieldOfView * Math.PI / 360.0); } }
        float Aspect { get { return Screen.width / (float)Screen.height; } }

        public Ray ScreenPointToRay(Vector3 position)
        {
            float x = (position.x / Screen.width * 2 - 1) * TanHalf * Aspect, y = (position.y / Screen.height * 2 - 1) * TanHalf;
            return new Ray(transform.position, transform.rotation * new Vector3(x, y, 1));
        }

        internal bool InView(Vector3 point)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (point - transform.position);
            return p.z >= nearClipPlane && p.z <= farClipPlane && Math.Abs(p.x) <= p.z * TanHalf * Aspect && Math.Abs(p.y) <= p.z * TanHalf;
        }
    }

    public class AnimationClip : Object { public float length; }
    public class AnimationState { public float length; }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        [NonSerialized] internal string lastPlayed;

        public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }
        public AnimationState this[string name] { get { return clips.TryGetValue(name, out var c) ? new AnimationState { length = c.length } : null; } }
        public bool Play() { lastPlayed = clip != null ? clip.name : ""; return clip != null; }
        public bool Play(string animation) { lastPlayed = animation; return clips.ContainsKey(animation); }
    }

    public class AudioSource : Behaviour
    {
        [NonSerialized] internal int plays;
        public void Play() { plays++; }
    }

    public enum FFTWindow { Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }

    // There is no audio device here: the spectrum is silent.
    public static class AudioListener
    {
        public static float volume = 1;
        public static float[] GetSpectrumData(int numSamples, int channel, FFTWindow window) { return new float[numSamples]; }
    }

    public static class Graphics
    {
        /// <summary>
        /// Does nothing here, whereas Unity draws source into dest through the material.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    public static class SystemInfo
    {
        public static bool supportsImageEffects = true;
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;

        // The inset is placed at the transform's position in viewport units.
        public bool HitTest(Vector3 screenPosition)
        {
            Vector3 p = transform.position;
            var r = new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
            return r.Contains(screenPosition);
        }
    }

    public static class GUI
    {
        // True in the frame a touch ends inside the rect; GUI rects count y from the top.
        public static bool Button(Rect position, string text)
        {
            foreach (var touch in Input.touches)
                if (touch.phase == TouchPhase.Ended && position.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y))) return true;
            return false;
        }
        /// <summary>
        /// Draws nothing, whereas Unity draws the label.
        /// </summary>
        public static void Label(Rect position, string text) { }
    }

    public enum KeyCode { None, Space, O, Escape, Menu, LeftArrow, RightArrow, UpArrow, DownArrow }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), lastKeys = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static Touch[] current = new Touch[0];

        public static Vector3 acceleration { get; internal set; }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !lastKeys.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return lastKeys.Contains(key) && !keys.Contains(key); }
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
        public static int touchCount { get { return current.Length; } }
        public static Touch[] touches { get { return (Touch[])current.Clone(); } }
        public static Touch GetTouch(int index) { return current[index]; }

        // A began touch is held on the next frame and an ended one lifts; keys remember this frame.
        internal static void EndFrame()
        {
            var held = new List<Touch>();
            foreach (var t in current)
                if (t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
                    held.Add(new Touch { fingerId = t.fingerId, position = t.position, phase = TouchPhase.Stationary });
            current = held.ToArray();
            lastKeys.Clear();
            lastKeys.UnionWith(keys);
        }

        internal static void Reset() { keys.Clear(); lastKeys.Clear(); axes.Clear(); current = new Touch[0]; acceleration = Vector3.zero; }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed, writable size here, whereas Unity reports the real screen and these values
        /// can't be set.
        /// </summary>
        public static int width = 1920, height = 1080;
    }

    // Kept in memory; Save writes them to a file that the next run reads back.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;
        internal static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, object>();
                if (File.Exists(file))
                    foreach (var line in File.ReadAllLines(file))
                    {
                        var parts = line.Split('\t');
                        if (parts.Length != 3) continue;
                        string value = Uri.UnescapeDataString(parts[2]);
                        prefs[Uri.UnescapeDataString(parts[0])] = parts[1] == "i" ? (object)int.Parse(value) : value;
                    }
                return prefs;
            }
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Prefs.TryGetValue(key ?? "", out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { Prefs[key ?? ""] = value; }
        public static string GetString(string key) { return Prefs.TryGetValue(key ?? "", out object v) && v is string s ? s : ""; }
        public static void SetString(string key, string value) { Prefs[key ?? ""] = value; }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key ?? ""); }
        public static void DeleteKey(string key) { Prefs.Remove(key ?? ""); }
        public static void DeleteAll() { Prefs.Clear(); }

        public static void Save()
        {
            var lines = new List<string>();
            foreach (var pair in Prefs)
                lines.Add(Uri.EscapeDataString(pair.Key) + "\t" + (pair.Value is int ? "i" : "s") + "\t" + Uri.EscapeDataString(pair.Value.ToString()));
            File.WriteAllLines(file, lines);
        }

        internal static void Reset(bool fromFile) { prefs = fromFile ? null : new Dictionary<string, object>(); }
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            // Loads only text from a .txt file beside the program, whereas Unity's Resources.Load
            // loads any asset type from the project's Resources folders.
            return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
        }
    }

    // A real HTTP GET, started at once.
    public class WWW
    {
        readonly Task request;
        public string error { get; private set; }
        public string text { get; private set; }
        public bool isDone { get { return request.IsCompleted; } }

        public WWW(string url) { request = Get(url); }

        async Task Get(string url)
        {
            try
            {
                using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
                using (var response = await client.GetAsync(url))
                {
                    if (response.IsSuccessStatusCode) text = await response.Content.ReadAsStringAsync();
                    else error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e) { error = e.Message; }
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.log(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Host.log("Error: " + message); }
    }

    public static class Application
    {
        public static int loadedLevel { get { return Engine.sceneOrder.IndexOf(Engine.loadedLevelName); } }
        public static string loadedLevelName { get { return Engine.loadedLevelName; } }
        public static void LoadLevel(string name) { Engine.pendingLevel = name; }
        public static void LoadLevel(int index) { Engine.pendingLevel = Engine.sceneOrder[index]; }
        /// <summary>
        /// Only logs, whereas Unity's Application.Quit closes the player.
        /// </summary>
        public static void Quit() { Debug.Log("Application.Quit"); }
        /// <summary>
        /// Only logs, whereas Unity's Application.OpenURL opens the address.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); }
    }

    public class CanvasGroup : Component { public float alpha = 1; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Application.LoadLevel(sceneName); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text = ""; }
    public class Image : Component { public Sprite sprite; }
    public class Toggle : Component { public bool isOn; }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) { listeners.Add(call); }
        public void Invoke() { foreach (var call in listeners.ToArray()) call(); }
    }
}
