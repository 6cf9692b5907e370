// Stand-in for the Unity engine's player loop (not Unity): lifecycle calls by name, coroutines,
// invokes, destruction, scene loading, triggers and visibility, run one frame at a time by Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]

namespace UnityEngine
{
    /// <summary>
    /// Runs scripted scenes one frame at a time from static lists. Frame advances the clock and
    /// finds trigger overlaps. It then calls Start, Update, coroutines, invokes, LateUpdate,
    /// visibility messages and OnGUI by reflection. Last, it performs due timed destroys and any
    /// level load requested during the frame. A suspended counter holds back Awake and OnEnable
    /// while Build or Clone assemble objects, and the objects wake together once their fields are
    /// filled.
    /// </summary>
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitFor;
        internal float resumeTime;
        internal int resumeFrame;
        internal bool done;
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
        internal static int frameCount;
    }

    internal static class Engine
    {
        internal sealed class Invocation
        {
            internal readonly MonoBehaviour owner; internal readonly string method; internal float time; internal readonly float repeat;
            internal Invocation(MonoBehaviour owner, string method, float time, float repeat) { this.owner = owner; this.method = method; this.time = time; this.repeat = repeat; }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Tuple<Object, float>> destroyQueue = new List<Tuple<Object, float>>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<string> sceneOrder = new List<string>();
        internal static readonly HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
        internal static string pendingLevel, loadedLevelName = "";
        internal static int suspended;
        static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

        internal static void Reset()
        {
            foreach (var go in objects.ToArray()) if (go) MarkDestroyed(go);
            objects.Clear(); routines.Clear(); invokes.Clear(); destroyQueue.Clear(); touching.Clear();
            scenes.Clear(); sceneOrder.Clear();
            pendingLevel = null; loadedLevelName = ""; suspended = 0;
        }

        // ---- lookup and calls ----

        internal static MethodInfo FindMethod(Type type, string name)
        {
            var key = Tuple.Create(type, name);
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            methods[key] = found;
            return found;
        }

        // Calls a script method by name; an IEnumerator result is started as a coroutine.
        internal static bool Call(MonoBehaviour mb, string name, bool hasArg = false, object arg = null)
        {
            MethodInfo m = FindMethod(mb.GetType(), name);
            if (m == null) return false;
            var ps = m.GetParameters();
            object[] args = ps.Length == 0 ? new object[0]
                : new[] { hasArg ? arg : ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null };
            try
            {
                if (m.Invoke(mb, args) is IEnumerator routine) StartRoutine(mb, routine);
            }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
            catch (ArgumentException e) { Debug.LogError(e); }
            return true;
        }

        internal static void Send(GameObject go, string name, bool hasArg, object arg, SendMessageOptions options, bool children)
        {
            bool received = false;
            foreach (var target in children ? Subtree(go) : new List<GameObject> { go })
            {
                if (!target || !target.activeInHierarchy) continue;
                foreach (var c in target.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed && Call(mb, name, hasArg, arg)) received = true;
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + name + " has no receiver! (" + go.name + ")");
        }

        internal static List<GameObject> Subtree(GameObject root)
        {
            var list = new List<GameObject> { root };
            for (int i = 0; i < list.Count; i++)
                foreach (var child in list[i].transform.children) list.Add(child.gameObject);
            return list;
        }

        internal static GameObject FindActive(Func<GameObject, bool> match)
        {
            foreach (var go in objects.ToArray()) if (go && go.activeInHierarchy && match(go)) return go;
            return null;
        }

        static IEnumerable<MonoBehaviour> Behaviours(GameObject go)
        {
            return go.components.OfType<MonoBehaviour>().Where(mb => !mb.destroyed).ToArray();
        }

        // ---- creation, activation, destruction ----

        internal static void Added(Component c)
        {
            if (suspended == 0 && c is MonoBehaviour mb && c.gameObject.inScene && c.gameObject.activeInHierarchy) Awaken(mb);
        }

        static void Awaken(MonoBehaviour mb)
        {
            if (mb.awakened || mb.destroyed) return;
            mb.awakened = true;
            Call(mb, "Awake");
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
        }

        // Awake and OnEnable for every active object of a hierarchy that has not woken yet.
        internal static void AwakenTree(GameObject root)
        {
            foreach (var go in Subtree(root))
                if (go && go.inScene && go.activeInHierarchy)
                    foreach (var mb in Behaviours(go)) if (go.activeInHierarchy) Awaken(mb);
        }

        internal static List<KeyValuePair<GameObject, bool>> ActiveStates(GameObject root)
        {
            return Subtree(root).Select(go => new KeyValuePair<GameObject, bool>(go, go.activeInHierarchy)).ToList();
        }

        internal static void ApplyActivation(List<KeyValuePair<GameObject, bool>> before)
        {
            if (suspended > 0) return;
            foreach (var pair in before)
            {
                GameObject go = pair.Key;
                if (!go || !go.inScene || go.activeInHierarchy == pair.Value) continue;
                foreach (var mb in Behaviours(go))
                {
                    if (go.activeInHierarchy)
                    {
                        if (!mb.awakened) Awaken(mb);
                        else if (mb.enabled) Call(mb, "OnEnable");
                    }
                    else if (mb.awakened)
                    {
                        if (mb.enabled) Call(mb, "OnDisable");
                        foreach (var r in routines) if (r.owner == mb) r.done = true;
                    }
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                foreach (var g in Subtree(go))
                    foreach (var mb in Behaviours(g))
                        if (mb.awakened)
                        {
                            if (mb.enabled && g.activeInHierarchy) Call(mb, "OnDisable");
                            Call(mb, "OnDestroy");
                        }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                MarkDestroyed(go);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb && mb.awakened && mb.enabled && c.gameObject.activeInHierarchy) Call(mb, "OnDisable");
                c.destroyed = true;
                // Destroying a single script here sends only OnDisable. Unity also sends OnDestroy
                // to a destroyed MonoBehaviour that had woken.
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            foreach (var g in Subtree(go))
            {
                g.destroyed = true;
                foreach (var c in g.components) c.destroyed = true;
                objects.Remove(g);
            }
        }

        // ---- Instantiate ----

        internal static Object Clone(Object original, Tuple<Vector3, Quaternion> place)
        {
            if (original is Material mat) return new Material(mat);
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (!source) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<object, object>();
            suspended++;
            GameObject copy;
            try
            {
                copy = CopyTree(source, map);
                copy.name = source.name + "(Clone)";
                if (place != null) { copy.transform.position = place.Item1; copy.transform.rotation = place.Item2; }
                foreach (var pair in map.ToArray())
                    if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
                foreach (var c in map.Values.OfType<Component>()) { Deserialize(c); c.OnCloned(); }
            }
            finally { suspended--; }
            if (suspended == 0) AwakenTree(copy);
            return original is Component comp ? (Object)map[comp] : copy;
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            if (!source.activeSelf) copy.SetActive(false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (var c in source.components)
                if (!(c is Transform) && !c.destroyed) map[c] = copy.AddComponent(c.GetType());
            foreach (var child in source.transform.children)
            {
                if (child.destroyed) continue;
                var childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.parent = copy.transform;
                childCopy.transform.localPosition = child.localPosition;
                childCopy.transform.localRotation = child.localRotation;
            }
            return copy;
        }

        // Copies what Unity serializes: public fields of scripts, every field of engine components.
        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly) continue;
                    // Private script fields are never copied here. Unity also copies private
                    // fields marked [SerializeField] into the instance.
                    if (!f.IsPublic && t.Assembly != typeof(Object).Assembly) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
        }

        // What Unity's serializer gives a scene's or a copy's fields: no null strings, arrays or lists.
        static void Deserialize(Component c)
        {
            for (Type t = c.GetType(); t != null && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly || !f.IsPublic || f.GetValue(c) != null) continue;
                    if (f.FieldType == typeof(string)) f.SetValue(c, "");
                    else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                    else if (typeof(IList).IsAssignableFrom(f.FieldType) && f.FieldType.IsGenericType) f.SetValue(c, Activator.CreateInstance(f.FieldType));
                }
        }

        static object Remap(object value, Dictionary<object, object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out object mapped) ? mapped : o;
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) copy.Add(Remap(item, map));
                return copy;
            }
            // Other references, such as instances of [Serializable] classes or dictionaries, pass
            // through unchanged, so the original and the copy share them. Unity deep-copies
            // serializable class instances and does not serialize dictionaries at all.
            return value;
        }

        // ---- coroutines and invokes ----

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            routines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            while (co.stack.Count > 0)
            {
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogError(e); co.done = true; return; }
                if (!more) { co.stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.waitFor = y;
                co.resumeFrame = Time.frameCount + 1;
                if (y is WaitForSeconds w) co.resumeTime = Time.time + w.seconds;
                return;
            }
            co.done = true;
        }

        static bool Ready(Coroutine co)
        {
            switch (co.waitFor)
            {
                case WaitForSeconds _: return Time.time >= co.resumeTime;
                case WWW www: return www.isDone;
                case Coroutine other: return other.done;
                default: return Time.frameCount >= co.resumeFrame;
            }
        }

        static void StepRoutines()
        {
            foreach (var co in routines.ToArray())
            {
                if (!co.owner || !co.owner.gameObject.activeInHierarchy) co.done = true;
                if (!co.done && Ready(co)) Advance(co);
            }
            routines.RemoveAll(co => co.done);
        }

        static void StepInvokes()
        {
            foreach (var inv in invokes.ToArray())
            {
                if (!inv.owner) { invokes.Remove(inv); continue; }
                if (Time.time < inv.time) continue;
                if (inv.repeat > 0) inv.time += inv.repeat; else invokes.Remove(inv);
                Call(inv.owner, inv.method);
            }
        }

        // ---- physics and rendering ----

        static List<Collider> LiveColliders()
        {
            var list = new List<Collider>();
            foreach (var go in objects.ToArray())
                if (go && go.activeInHierarchy)
                    foreach (var c in go.components) if (c is Collider col && col.enabled && !col.destroyed) list.Add(col);
            return list;
        }

        // The axis-aligned box around a unit cube of the transform's scale, turned with it.
        internal static Bounds Box(Transform t)
        {
            Vector3 s = t.lossyScale; Quaternion r = t.rotation;
            return new Bounds(t.position, Abs(r * new Vector3(s.x, 0, 0)) + Abs(r * new Vector3(0, s.y, 0)) + Abs(r * new Vector3(0, 0, s.z)));
        }
        static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }

        static bool Overlap(Bounds a, Bounds b)
        {
            Vector3 aMin = a.min, aMax = a.max, bMin = b.min, bMax = b.max;
            return aMin.x <= bMax.x && bMin.x <= aMax.x && aMin.y <= bMax.y && bMin.y <= aMax.y && aMin.z <= bMax.z && bMin.z <= aMax.z;
        }

        // A vector's component on one axis (0 x, 1 y, 2 z).
        static float Axis(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }

        // Overlap with depth on every axis: boxes that only touch don't.
        static bool Inside(Bounds a, Bounds b)
        {
            for (int axis = 0; axis < 3; axis++)
                if (Axis(a.min, axis) >= Axis(b.max, axis) || Axis(b.min, axis) >= Axis(a.max, axis)) return false;
            return true;
        }

        // A character controller's move, axis by axis: it stops a skin short of the boxes of
        // enabled non-trigger colliders and slides along them. Its own object and children, and a
        // box it is already inside, don't hold it.
        internal static void Move(CharacterController mover, Vector3 motion)
        {
            const float skin = 0.01f;
            var own = Subtree(mover.gameObject);
            // The controller is measured as its transform's box here, not as the capsule Unity
            // uses.
            var blockers = LiveColliders().Where(c => !c.isTrigger && !own.Contains(c.gameObject)).Select(c => Box(c.transform)).ToList();
            for (int axis = 0; axis < 3; axis++)
            {
                Vector3 Along(float v) { return new Vector3(axis == 0 ? v : 0, axis == 1 ? v : 0, axis == 2 ? v : 0); }
                float d = Axis(motion, axis);
                Bounds from = Box(mover.transform);
                foreach (Bounds b in blockers)
                {
                    if (d == 0 || Inside(from, b) || !Inside(new Bounds(from.center + Along(d), from.size), b)) continue;
                    d = d > 0 ? Math.Max(0, Axis(b.min, axis) - Axis(from.max, axis) - skin) : Math.Min(0, Axis(b.max, axis) - Axis(from.min, axis) + skin);
                }
                mover.transform.position += Along(d);
            }
        }

        static void StepTriggers()
        {
            var cols = LiveColliders();
            var boxes = cols.Select(c => Box(c.transform)).ToList();
            var now = new HashSet<Tuple<Collider, Collider>>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    // Pairs count here with no Rigidbody on either collider, they are checked once
                    // per frame, and only OnTriggerEnter and OnTriggerExit are sent. Unity
                    // requires a Rigidbody on one side, runs triggers in its fixed physics step
                    // and also sends OnTriggerStay.
                    if ((a.isTrigger || b.isTrigger) && Overlap(boxes[i], boxes[j]) && a.transform.root != b.transform.root)
                        now.Add(Tuple.Create(a, b));
                }
            foreach (var pair in now) if (!touching.Contains(pair)) Trigger("OnTriggerEnter", pair);
            foreach (var pair in touching) if (!now.Contains(pair) && pair.Item1 && pair.Item2) Trigger("OnTriggerExit", pair);
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Trigger(string message, Tuple<Collider, Collider> pair)
        {
            foreach (var mb in Behaviours(pair.Item1.gameObject)) if (pair.Item2) Call(mb, message, true, pair.Item2);
            foreach (var mb in Behaviours(pair.Item2.gameObject)) if (pair.Item1) Call(mb, message, true, pair.Item1);
        }

        // As Unity's default raycast, it skips the Ignore Raycast layer (2).
        internal static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit();
            float best = float.PositiveInfinity;
            foreach (var col in LiveColliders())
            {
                if (col.gameObject.layer == 2) continue;
                // Each collider is tested as the turned box of its transform's scale, not its real
                // shape. Because near starts at 0, a ray whose origin is inside that box hits it
                // at distance 0, whereas Unity's raycast does not detect colliders that contain
                // the ray's origin.
                Bounds b = Box(col.transform);
                float near = 0, far = float.PositiveInfinity;
                bool miss = false;
                for (int axis = 0; axis < 3 && !miss; axis++)
                {
                    float o = Axis(ray.origin, axis), d = Axis(ray.direction, axis), min = Axis(b.min, axis), max = Axis(b.max, axis);
                    if (Math.Abs(d) < 1e-8f) { miss = o < min || o > max; continue; }
                    float t1 = (min - o) / d, t2 = (max - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                    miss = near > far;
                }
                if (!miss && near < best)
                {
                    best = near;
                    hit = new RaycastHit { collider = col, distance = near, point = ray.origin + ray.direction * near };
                }
            }
            return hit.collider != null;
        }

        static void StepRendering()
        {
            Camera cam = Camera.main;
            if (cam == null) return;
            foreach (var go in objects.ToArray())
            {
                if (!go || !go.activeInHierarchy) continue;
                var renderer = go.GetComponent<Renderer>();
                if (renderer == null || !renderer.enabled) continue;
                // Visibility here is judged only from the transform's position against
                // Camera.main. Unity uses the renderer's bounds against every camera that renders
                // it.
                bool visible = cam.InView(renderer.transform.position);
                if (visible == renderer.visible) continue;
                renderer.visible = visible;
                foreach (var mb in Behaviours(go)) Call(mb, visible ? "OnBecameVisible" : "OnBecameInvisible");
            }
            foreach (var mb in Behaviours(cam.gameObject))
            {
                MethodInfo m = mb.GetType().GetMethod("OnRenderImage", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (m == null || !Live(mb)) continue;
                try { m.Invoke(mb, new object[] { new RenderTexture(), null }); } // the frame, then the screen
                catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
            }
        }

        // ---- the frame ----

        static bool Live(MonoBehaviour mb) { return !mb.destroyed && mb.awakened && mb.enabled && mb.gameObject.activeInHierarchy; }

        static List<MonoBehaviour> AllBehaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in objects.ToArray()) if (go && go.inScene) list.AddRange(Behaviours(go));
            return list;
        }

        internal static void Frame(float step)
        {
            Time.frameCount++;
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            // No FixedUpdate is called in this loop. Unity calls it on its fixed timestep.
            StepTriggers();
            var all = AllBehaviours();
            foreach (var mb in all) if (!mb.started && Live(mb)) { mb.started = true; Call(mb, "Start"); }
            foreach (var mb in all) if (mb.started && Live(mb)) Call(mb, "Update");
            StepRoutines();
            StepInvokes();
            foreach (var mb in all) if (mb.started && Live(mb)) Call(mb, "LateUpdate");
            StepRendering();
            foreach (var mb in all) if (mb.started && Live(mb)) Call(mb, "OnGUI");
            foreach (var entry in destroyQueue.ToArray())
                if (Time.time >= entry.Item2) { destroyQueue.Remove(entry); DestroyNow(entry.Item1); }
            Input.EndFrame();
            if (pendingLevel != null) { string level = pendingLevel; pendingLevel = null; Load(level); }
        }

        internal static void Load(string level)
        {
            if (!scenes.TryGetValue(level, out Action build)) throw new ArgumentException("Scene '" + level + "' is not registered.");
            foreach (var go in objects.ToArray()) if (go && go.transform.parent == null && !go.kept) DestroyNow(go);
            destroyQueue.Clear();
            touching.Clear();
            loadedLevelName = level;
            Build(build);
        }

        // Builds objects as a scene: Awake and OnEnable run once everything is built and set.
        internal static void Build(Action build)
        {
            suspended++;
            try { build(); }
            finally { suspended--; }
            foreach (var go in objects.ToArray())
                foreach (var mb in Behaviours(go)) if (!mb.awakened) Deserialize(mb);
            foreach (var go in objects.ToArray()) if (go && go.transform.parent == null) AwakenTree(go);
        }
    }
}
