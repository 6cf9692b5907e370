using System;
using UnityEngine;

// Small helpers for building scenes by hand, the way Unity's editor sets up objects in a scene.
// Missing art is a blank placeholder: plain textures, materials and animation clips.
public static class Kit
{
    public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        if (tag != null) go.tag = tag;
        if (!active) go.SetActive(false);
        return go;
    }

    public static T Add<T>(this GameObject go, Action<T> init = null) where T : Component
    {
        T c = go.AddComponent<T>();
        init?.Invoke(c);
        return c;
    }

    public static GameObject Scale(this GameObject go, float x, float y, float z)
    {
        go.transform.localScale = new Vector3(x, y, z);
        return go;
    }

    // A visible box with a collider, like a primitive cube.
    public static GameObject Box(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool trigger = false)
    {
        var go = Obj(name, parent, x, y, z);
        go.Add<Renderer>();
        go.Add<Collider>(c => c.isTrigger = trigger);
        return go;
    }

    public static TextMesh Text(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string text = "", bool active = true)
    {
        var go = Obj(name, parent, x, y, z, active: active);
        go.Add<Renderer>();
        return go.Add<TextMesh>(t => t.text = text);
    }

    // A 3D button: a box to tap, its label, and the script whose Clicked the tap calls.
    public static T Button<T>(string name, GameObject parent, float x, float y, Action<T> init = null, bool active = true) where T : Component
    {
        var go = Box(name, parent, x, y, 0);
        go.Scale(3, 1, 0.2f);
        go.Add<TextMesh>(t => t.text = name);
        if (!active) go.SetActive(false);
        return go.Add<T>(init);
    }

    public static Animation Anim(this GameObject go, float length, params string[] clipNames)
    {
        var anim = go.Add<Animation>(a => a.clip = new AnimationClip { name = "Default", length = length });
        foreach (var clipName in clipNames) anim.AddClip(new AnimationClip { name = clipName, length = length }, clipName);
        return anim;
    }

    public static Texture2D Blank() { return new Texture2D(); }
    public static Texture2D[] Blanks(int count)
    {
        var textures = new Texture2D[count];
        for (int i = 0; i < count; i++) textures[i] = Blank();
        return textures;
    }

    // A warning window with a canvas group that starts hidden.
    public static GameObject Canvas(string name, GameObject parent = null)
    {
        var go = Obj(name, parent);
        go.Add<CanvasGroup>(g => g.alpha = 0);
        go.Add<CanvasWarning>();
        return go;
    }

    // A window that grows in on ShowHide(true) and shrinks on ShowHide(false); it starts shrunk.
    public static GameObject Window(string name, GameObject parent = null, float x = 0, float y = 0, float z = -1)
    {
        var go = Obj(name, parent, x, y, z).Scale(0.001f, 0.001f, 0.001f);
        go.Add<DynamicWarning>(w => w.smoothScale = 3);
        return go;
    }

    // Where a world point shows on screen through the main camera: what the host needs to tap it.
    public static Vector2 ScreenPoint(Vector3 world)
    {
        Camera cam = Camera.main;
        Vector3 p = Quaternion.Inverse(cam.transform.rotation) * (world - cam.transform.position);
        float tan = (float)Math.Tan(cam.fieldOfView * Math.PI / 360.0), aspect = Screen.width / (float)Screen.height;
        return new Vector2((p.x / (p.z * tan * aspect) + 1) / 2 * Screen.width, (p.y / (p.z * tan) + 1) / 2 * Screen.height);
    }

    public static void TapObject(string name)
    {
        GameObject target = GameObject.Find(name);
        if (target) Host.Tap(ScreenPoint(target.transform.position));
    }

    // A press on a window's button, which Unity's UI delivers as the button's Clicked.
    public static void Press(string name)
    {
        GameObject button = GameObject.Find(name);
        if (button) button.SendMessage("Clicked");
    }
}
