// Stand-in for the Unity engine (not the real engine), written for this project:
// the engine core (life cycle, messages, coroutines, cloning, frame loop) and the Host API
// that the example and the tests drive it with.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        public static List<AudioClip> PlayedClips = new();
        public static List<string> OpenedUrls = new();
        public static List<string> LogLines = new();
        public static bool HasQuit;
        internal static string PrefsPath { get; set; } = NewPrefsPath();
        public static int Scene => Engine.scene;
        public static IEnumerable<GameObject> All => Engine.objects.Where(o => o.Live).ToList();

        static string NewPrefsPath() => Path.Combine(Path.GetTempPath(), "standin-prefs-" + Guid.NewGuid().ToString("N") + ".txt");

        public static void Reset(string prefsPath = null)
        {
            Engine.DestroyAll();
            Engine.scenes.Clear();
            LogLines.Clear(); PlayedClips.Clear(); OpenedUrls.Clear();
            Screen.width = 1280; Screen.height = 720;
            Seed(0);
            PrefsPath = prefsPath ?? NewPrefsPath();
            PlayerPrefs.Load(PrefsPath);
        }

        public static void Restart()
        {
            Engine.DestroyAll();
            PlayerPrefs.Load(PrefsPath);
        }

        public static void RegisterScene(int buildIndex, Action builder) => Engine.scenes[buildIndex] = builder;
        public static void LoadScene(int buildIndex) => Engine.RequestLoad(buildIndex);
        public static void Seed(int seed) => Random.rng = new System.Random(seed);

        public static void Step(float dt = 1f / 60f) => Engine.Step(dt);
        public static void Run(float seconds, float dt = 1f / 60f)
        {
            int n = (int)Math.Ceiling(seconds / dt - 1e-4);
            for (int i = 0; i < n; i++) Engine.Step(dt);
        }

        public static void Key(KeyCode key) => Input.queuedKeys.Add(key);
        public static void Tap(float x, float y) => Input.queuedTaps.Enqueue(new Vector3(x, y, 0));

        // A click on a named UI object, between frames.
        public static bool Click(string objectName)
        {
            bool done = false;
            Engine.Busy(() =>
            {
                foreach (var go in Engine.objects.ToArray())
                {
                    if (go.name != objectName || !go.Live || !go.activeInHierarchy) continue;
                    var b = go.GetComponent<Button>();
                    // No hit test is made, so covering or blocking UI never stops the click,
                    // unlike a click routed by Unity's EventSystem: the first live, active object
                    // with that name is used, its enabled, interactable Button runs onClick, or
                    // failing that its Toggle flips.
                    if (b != null && b.enabled && b.interactable) { Engine.Guard(() => b.onClick.Invoke()); done = true; break; }
                    var t = go.GetComponent<Toggle>();
                    if (t != null && t.enabled && t.interactable) { Engine.Guard(() => t.isOn = !t.isOn); done = true; break; }
                }
            });
            return done;
        }

        public static GameObject Find(string name)
        {
            var live = Engine.objects.Where(o => o.name == name && o.Live).ToList();
            return live.FirstOrDefault(o => o.activeInHierarchy) ?? live.FirstOrDefault();
        }

        public static GameObject Prefab(string name) => new GameObject(name, true);

        // A UI object (RectTransform), optionally under a parent.
        public static GameObject UI(string name, Transform parent = null)
        {
            var go = new GameObject(name);
            go.AddComponent<RectTransform>();
            if (parent != null) go.transform.SetParent(parent, false);
            return go;
        }

        public static Sprite Sprite(string name, float w = 1, float h = 1) => new Sprite { name = name, size = new Vector2(w, h) };
        public static AudioClip Clip(string name, float length = 1) => new AudioClip { name = name, length = length };
    }

    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new();
        internal static readonly Dictionary<int, Action> scenes = new();
        internal static int scene, frame, deferDepth, busy;
        internal static bool buildingScene;
        static List<Component> pending = new();
        static readonly List<Coroutine> routines = new();
        static readonly List<(Object obj, float at)> doomed = new();
        static readonly List<AsyncOperation> asyncLoads = new();
        static int? pendingLoad;
        static HashSet<(int, int)> touching = new();

        // ---------- life cycle ----------

        internal static Component Add(GameObject go, Type t)
        {
            if (t == typeof(Transform)) return go.tr;
            if (t == typeof(RectTransform) || t.Namespace == "UnityEngine.UI") MakeRect(go);
            if (t == typeof(RectTransform)) return go.tr;
            var c = (Component)Activator.CreateInstance(t, true);
            c.go = go;
            go.components.Add(c);
            Wake(c);
            return c;
        }

        static void MakeRect(GameObject go)
        {
            if (go.tr is RectTransform) return;
            var r = new RectTransform { go = go };
            r.CopyFrom(go.tr);
            go.components[0] = go.tr = r;
        }

        // Awake (once) and OnEnable, when the object is live and active; deferred during a build. A script
        // whose object (or itself) is destroyed during its own Awake gets no Start, as in the engine.
        internal static void Wake(Component c)
        {
            var go = c.go;
            if (c.destroyed || !go.Live || !go.activeInHierarchy) return;
            if (deferDepth > 0) { if (!pending.Contains(c)) pending.Add(c); return; }
            if (!c.awoken)
            {
                c.awoken = true; c.OnAwake(); Message(c, "Awake");
                c.started |= doomed.Any(d => d.at <= Time.time && (ReferenceEquals(d.obj, go) || ReferenceEquals(d.obj, c)));
            }
            if (c is Behaviour b && b.enabled && !c.enabledCalled && !c.destroyed && go.activeInHierarchy)
            {
                c.enabledCalled = true;
                c.OnEnabled();
                Message(c, "OnEnable");
            }
        }

        static void Disable(Component c, bool stopRoutines)
        {
            if (c.enabledCalled) { c.enabledCalled = false; Message(c, "OnDisable"); }
            if (stopRoutines && c is MonoBehaviour mb) StopRoutines(mb, null);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (b.go == null || !b.awoken || !b.go.Live || !b.go.activeInHierarchy) return;
            if (b.enabled) Wake(b); else Disable(b, false);
        }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (now == was || !go.Live) return;
            foreach (var o in Tree(go, true))
                foreach (var c in o.components.ToArray())
                    if (now) Wake(c); else Disable(c, true);
        }

        // The object and its descendants (pre-order); activeOnly follows only children with activeSelf.
        static List<GameObject> Tree(GameObject go, bool activeOnly)
        {
            var list = new List<GameObject> { go };
            for (int i = 0; i < list.Count; i++)
                foreach (var ch in list[i].tr.children)
                    if (!activeOnly || ch.go.active) list.Add(ch.go);
            return list;
        }

        internal static void Build(Action make, bool isScene)
        {
            bool was = buildingScene;
            deferDepth++; busy++;
            if (isScene) buildingScene = true;
            try { make(); }
            finally
            {
                deferDepth--; busy--;
                buildingScene = was;
                if (deferDepth == 0)
                {
                    var list = pending;
                    pending = new List<Component>();
                    foreach (var c in list) Wake(c);
                }
            }
            if (busy == 0) RunPendingLoads();
        }

        // ---------- destroy ----------

        internal static void QueueDestroy(Object o, float t)
        {
            if (!Object.Dead(o)) doomed.Add((o, Time.time + Math.Max(0, t)));
        }

        static void ProcessDestroys()
        {
            for (int guard = 0; guard < 100; guard++)
            {
                float now = Time.time;
                var due = doomed.Where(d => d.at <= now).ToList();
                if (due.Count == 0) return;
                doomed.RemoveAll(d => d.at <= now);
                foreach (var d in due) DestroyNow(d.obj);
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (Object.Dead(o)) return;
            if (o is GameObject go)
            {
                var all = Tree(go, false);
                if (go.Live)
                {
                    if (go.activeInHierarchy)
                        foreach (var x in Tree(go, true)) foreach (var c in x.components.ToArray()) Disable(c, true);
                    foreach (var x in all)
                        foreach (var c in x.components.ToArray()) if (c.awoken && !c.destroyed) Message(c, "OnDestroy");
                }
                go.tr.parentT?.children.Remove(go.tr);
                go.tr.parentT = null;
                foreach (var x in all)
                {
                    x.destroyed = true;
                    foreach (var c in x.components) { c.destroyed = true; if (c is MonoBehaviour mb) StopRoutines(mb, null); }
                    objects.Remove(x);
                }
            }
            else if (o is Transform t) Debug.LogError($"Can't destroy Transform component of '{t.name}'.");
            else if (o is Component c)
            {
                if (c.go.Live && c.go.activeInHierarchy) Disable(c, true);
                if (c.awoken && c.go.Live) Message(c, "OnDestroy");
                c.go.components.Remove(c);
                c.destroyed = true;
                if (c is MonoBehaviour mb) StopRoutines(mb, null);
            }
            else o.destroyed = true;
        }

        // Host reset/restart: everything goes, then time, input and pending work are cleared.
        internal static void DestroyAll()
        {
            busy++;
            try { foreach (var go in objects.ToArray()) if (go.tr.parentT == null) DestroyNow(go); }
            finally { busy--; }
            objects.Clear();
            routines.Clear(); doomed.Clear(); asyncLoads.Clear(); pending.Clear(); touching.Clear();
            pendingLoad = null; deferDepth = 0; busy = 0; buildingScene = false;
            scene = 0; frame = 0;
            Time.Reset(); Input.Reset();
            Host.HasQuit = false;
        }

        // ---------- scenes ----------

        internal static void RequestLoad(int index)
        {
            if (!scenes.ContainsKey(index)) throw new ArgumentException($"Scene {index} is not registered with the host");
            // Outside a Step, build or click the scene loads at once; inside one it is kept in
            // pendingLoad and loaded when the build or click ends or by RunPendingLoads later in
            // the same Step, whereas Unity's SceneManager.LoadScene always finishes in the next
            // frame.
            if (busy > 0) pendingLoad = index; else LoadNow(index);
        }

        internal static AsyncOperation RequestLoadAsync(int index)
        {
            if (!scenes.ContainsKey(index)) throw new ArgumentException($"Scene {index} is not registered with the host");
            var op = new AsyncOperation { sceneIndex = index };
            asyncLoads.Add(op);
            return op;
        }

        static void LoadNow(int index)
        {
            foreach (var go in objects.ToArray())
                if (go.tr.parentT == null && (go.prefab ? go.sceneOwned : !go.keep)) DestroyNow(go);
            touching.Clear();
            scene = index;
            Build(scenes[index], true);
        }

        static void RunPendingLoads()
        {
            for (int guard = 0; pendingLoad is int i && guard < 10; guard++) { pendingLoad = null; LoadNow(i); }
        }

        static void ProgressAsyncLoads()
        {
            foreach (var op in asyncLoads.ToArray())
            {
                // Progress rises by a fixed 0.3 per Step and is capped at 0.9, so from 0 it takes
                // three Steps to reach 0.9, and the load happens in the first later Step that
                // finds allowSceneActivation true; in Unity progress follows the real loading
                // work.
                if (op.progress < 0.9f) op.progress = Math.Min(0.9f, op.progress + 0.3f);
                else if (op.allowSceneActivation)
                {
                    asyncLoads.Remove(op);
                    LoadNow(op.sceneIndex);
                    op.progress = 1;
                    op.isDone = true;
                }
            }
        }

        // ---------- messages ----------

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new();

        // The most derived declaration with that name and parameter count (private ones too).
        static MethodInfo Find(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out var m)) return m;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = type; m == null && t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
                m = t.GetMethods(flags).FirstOrDefault(x => x.Name == name && !x.IsGenericMethodDefinition && x.GetParameters().Length == args);
            return methods[(type, name, args)] = m;
        }

        internal static void LogException(Exception ex)
        {
            if (ex is TargetInvocationException { InnerException: not null } tie) ex = tie.InnerException;
            string line = "Exception: " + ex.GetType().FullName + ": " + ex.Message;
            Host.LogLines.Add(line);
            Console.Error.WriteLine(line + " " + ex.StackTrace?.Split('\n')[0].Trim());
        }

        internal static void Guard(Action a)
        {
            try { a(); } catch (Exception ex) { LogException(ex); }
        }

        static void Call(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            object r;
            try { r = m.Invoke(mb, args); }
            catch (Exception ex) { LogException(ex); return; }
            if (r is IEnumerator e) StartRoutine(mb, e, null);
        }

        internal static void Message(Component c, string name, object arg = null, bool hasArg = false)
        {
            if (c is not MonoBehaviour mb || c.destroyed) return;
            var m = Find(mb.GetType(), name, hasArg ? 1 : 0);
            if (m != null) Call(mb, m, hasArg ? new[] { arg } : null);
        }

        // A message to every script on an active live object (collisions, visibility).
        internal static void Broadcast(GameObject go, string name, object arg, bool hasArg)
        {
            if (!go.Live || !go.activeInHierarchy) return;
            foreach (var c in go.components.ToArray()) Message(c, name, arg, hasArg);
        }

        internal static void Send(GameObject go, string name, object value, bool hasValue)
        {
            if (!go.Live || !go.activeInHierarchy) return;
            bool any = false;
            foreach (var c in go.components.ToArray())
            {
                if (c is not MonoBehaviour mb || c.destroyed) continue;
                var t = mb.GetType();
                object[] args = null;
                var m = hasValue ? Find(t, name, 1) : null;
                if (m == null) m = Find(t, name, 0);
                else if (!Convert(value, m.GetParameters()[0].ParameterType, out args)) continue;
                if (m == null && (m = Find(t, name, 1)) != null) Convert(null, m.GetParameters()[0].ParameterType, out args);
                if (m == null) continue;
                any = true;
                Call(mb, m, args);
            }
            if (!any) Debug.LogError($"SendMessage {name} has no receiver!");
        }

        static bool Convert(object value, Type to, out object[] args)
        {
            args = null;
            try
            {
                object v = value == null ? (to.IsValueType ? Activator.CreateInstance(to) : null)
                    : to.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, to);
                args = new[] { v };
                return true;
            }
            catch (Exception ex) { LogException(ex); return false; }
        }

        // ---------- coroutines ----------

        internal static Coroutine StartByName(MonoBehaviour mb, string name, object value, bool hasValue)
        {
            var t = mb.GetType();
            var m = hasValue ? Find(t, name, 1) ?? Find(t, name, 0) : Find(t, name, 0) ?? Find(t, name, 1);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError($"Coroutine '{name}' couldn't be started!");
                return null;
            }
            object[] args = null;
            if (m.GetParameters().Length == 1 && !Convert(value, m.GetParameters()[0].ParameterType, out args)) return null;
            IEnumerator e;
            try { e = (IEnumerator)m.Invoke(mb, args); }
            catch (Exception ex) { LogException(ex); return null; }
            return StartRoutine(mb, e, name);
        }

        internal static Coroutine StartRoutine(MonoBehaviour mb, IEnumerator body, string name)
        {
            if (body == null) return null;
            if (mb.go == null || mb.destroyed || !mb.go.Live || !mb.go.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{mb.go?.name}' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = mb, body = body, method = name };
            routines.Add(co);
            Resume(co);
            return co;
        }

        // Runs the coroutine to its next yield and records what it waits for.
        static void Resume(Coroutine co)
        {
            while (!co.done)
            {
                object y;
                try
                {
                    if (!co.body.MoveNext()) { Finish(co); return; }
                    y = co.body.Current;
                }
                catch (Exception ex) { LogException(ex); Finish(co); return; }
                if (co.done) return;
                if (y is IEnumerator nested) y = StartRoutine(co.owner, nested, null);
                co.waitFor = y;
                co.waitFrame = frame;
                if (y is WaitForSeconds w) co.waitUntil = Time.time + w.seconds;
                if (y is Coroutine inner)
                {
                    if (inner.done) continue;
                    inner.waiters.Add(co);
                }
                return;
            }
        }

        static void Finish(Coroutine co)
        {
            co.done = true;
            foreach (var w in co.waiters.ToArray())
                if (!w.done && ReferenceEquals(w.waitFor, co)) Resume(w);
        }

        static bool Ready(Coroutine co) => co.waitFor switch
        {
            Coroutine _ => false, // resumed by Finish
            WaitForSeconds _ => frame > co.waitFrame && Time.time >= co.waitUntil,
            AsyncOperation op => op.isDone,
            _ => frame > co.waitFrame,
        };

        internal static void StopRoutines(MonoBehaviour mb, string name)
        {
            foreach (var co in routines)
                if (ReferenceEquals(co.owner, mb) && (name == null || co.method == name)) co.done = true;
        }

        static void RunCoroutines()
        {
            foreach (var co in routines.ToArray()) if (!co.done && Ready(co)) Resume(co);
            routines.RemoveAll(c => c.done);
        }

        // ---------- Instantiate ----------

        internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            if (Object.Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? (original as Component)?.gameObject
                ?? throw new ArgumentException("Only GameObjects and Components can be instantiated here.");
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component from, Component to)>();
            var root = CloneTree(src, null, map, pairs);
            root.name = src.name + "(Clone)";
            root.tr.position = position ?? src.tr.position;
            root.tr.rotation = rotation ?? src.tr.rotation;
            foreach (var (from, to) in pairs) CopyFields(from, to, map);
            foreach (var (_, to) in pairs) Wake(to);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer, active = src.active };
            if (src.tr is RectTransform) MakeRect(go);
            map[src] = go;
            map[src.tr] = go.tr;
            go.tr.localPosition = src.tr.localPosition;
            go.tr.localRotation = src.tr.localRotation;
            go.tr.localScale = src.tr.localScale;
            if (parent != null) { go.tr.parentT = parent; parent.children.Add(go.tr); }
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                var copy = c is MonoBehaviour ? (Component)Activator.CreateInstance(c.GetType(), true) : c.RawClone();
                copy.go = go;
                go.components.Add(copy);
                map[c] = copy;
                pairs.Add((c, copy));
            }
            foreach (var ch in src.tr.children.ToArray()) CloneTree(ch.go, go.tr, map, pairs);
            return go;
        }

        // Serialized fields, as Unity copies them: public, not static/readonly/[NonSerialized].
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is MonoBehaviour)
            {
                if (from is Behaviour fb) ((Behaviour)to).SetEnabledSilently(fb.enabled);
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly;
                for (var t = from.GetType(); t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
                    foreach (var f in t.GetFields(flags))
                    {
                        // Only public fields are read, so a private [SerializeField] field keeps
                        // its initial value in the clone, while Unity's Instantiate copies such
                        // fields too.
                        if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                        f.SetValue(to, Remap(f.GetValue(from), map));
                    }
            }
            else
            {
                foreach (var f in from.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                    if (!f.IsInitOnly && typeof(Object).IsAssignableFrom(f.FieldType)) f.SetValue(to, Remap(f.GetValue(from), map));
            }
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case Object o: return map.TryGetValue(o, out var n) ? n : o;
                case Array a:
                    var arr = (Array)a.Clone();
                    for (int i = 0; i < arr.Length; i++) if (arr.GetValue(i) is Object e) arr.SetValue(Remap(e, map), i);
                    return arr;
                case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    var list = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var e in l) list.Add(Remap(e, map));
                    return list;
                // Any other reference, such as an instance of a [Serializable] class, ends up
                // shared by the original and the clone, whereas Unity's Instantiate gives the
                // clone its own copy of that serialized data.
                default: return v;
            }
        }

        // ---------- frame ----------

        internal static void Busy(Action a)
        {
            busy++;
            try { a(); } finally { busy--; }
            if (busy == 0) RunPendingLoads();
        }

        internal static List<T> LiveComponents<T>() where T : Component =>
            objects.Where(o => o.Live && o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        static bool Runs(Behaviour b) => b.enabled && b.awoken && !b.destroyed && b.go.Live && b.go.activeInHierarchy;

        static void Phase(string name)
        {
            foreach (var mb in LiveComponents<MonoBehaviour>()) if (mb.started && Runs(mb)) Message(mb, name);
        }

        internal static void Step(float dt)
        {
            busy++;
            try
            {
                frame++;
                Time.Advance(dt);
                Input.Deliver();
                foreach (var mb in LiveComponents<MonoBehaviour>())
                    if (!mb.started && Runs(mb)) { mb.started = true; Message(mb, "Start"); }
                // FixedUpdate and the contact check run exactly once per Step whatever dt is, and
                // not at all while timeScale is 0; Unity instead runs FixedUpdate zero or more
                // times per frame at its fixed timestep.
                if (Time.timeScale > 0) { Phase("FixedUpdate"); Physics(); }
                Phase("Update");
                RunCoroutines();
                Phase("LateUpdate");
                foreach (var a in LiveComponents<Animator>()) if (Runs(a)) a.Advance();
                Visibility();
                ProcessDestroys();
                RunPendingLoads();
                ProgressAsyncLoads();
                RunPendingLoads();
                Input.Clear();
            }
            finally { busy--; }
        }

        // ---------- physics and visibility ----------

        internal static List<Collider2D> Colliders() =>
            LiveComponents<Collider2D>().Where(c => c.enabled && !c.destroyed).ToList();

        internal static bool Overlap2D(Bounds a, Bounds b) =>
            a.min.x <= b.max.x && a.max.x >= b.min.x && a.min.y <= b.max.y && a.max.y >= b.min.y;

        // Colliders under the same Rigidbody2D (or on the same object) do not touch each other.
        static GameObject Body(Collider2D c)
        {
            for (var t = c.transform; t != null; t = t.parentT) if (t.go.GetComponent<Rigidbody2D>() != null) return t.go;
            return c.go;
        }

        /// <summary>
        /// Contacts come only from overlapping axis-aligned bounds, with no layer collision matrix
        /// and no need for a Rigidbody2D, and only the Enter messages are sent, once when a pair
        /// starts overlapping; Unity needs a Rigidbody2D on at least one side and also sends the
        /// Stay and Exit messages.
        /// </summary>
        static void Physics()
        {
            var cols = Colliders();
            var bounds = cols.Select(c => c.bounds).ToList();
            var bodies = cols.Select(Body).ToList();
            var now = new HashSet<(int, int)>();
            var enter = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    if (ReferenceEquals(bodies[i], bodies[j]) || !Overlap2D(bounds[i], bounds[j])) continue;
                    var key = cols[i].id < cols[j].id ? (cols[i].id, cols[j].id) : (cols[j].id, cols[i].id);
                    now.Add(key);
                    if (!touching.Contains(key)) enter.Add((cols[i], cols[j]));
                }
            touching = now;
            foreach (var (a, b) in enter)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    Broadcast(a.go, "OnTriggerEnter2D", b, true);
                    Broadcast(b.go, "OnTriggerEnter2D", a, true);
                }
                else
                {
                    Broadcast(a.go, "OnCollisionEnter2D", new Collision2D(b), true);
                    Broadcast(b.go, "OnCollisionEnter2D", new Collision2D(a), true);
                }
            }
        }

        static void Visibility()
        {
            var cam = Camera.main;
            if (cam == null) return;
            var p = cam.transform.position;
            float h = cam.orthographicSize, w = h * cam.aspect;
            var view = new Bounds(new Vector3(p.x, p.y, 0), new Vector3(2 * w, 2 * h, 0));
            foreach (var r in LiveComponents<Renderer>())
            {
                if (!r.enabled || r.destroyed) continue;
                bool inView = Overlap2D(view, r.bounds);
                // Only OnBecameInvisible is sent, when a renderer that overlapped Camera.main's
                // orthographic view leaves it; OnBecameVisible is never sent and other cameras
                // don't count, whereas Unity sends both messages and counts every camera.
                if (r.seen && !inView) Broadcast(r.go, "OnBecameInvisible", null, false);
                r.seen = inView;
            }
        }
    }
}
