// Stand-in for the Unity player loop: the scene's object list, prefab assets, Awake/OnEnable/Start/Update/...
// called by reflection in Unity's order, Invoke by name, deferred Destroy and scene loading through builders
// that the host registers. Members marked public here are for the host only; the game scripts never call them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class PendingInvoke
        {
            public MonoBehaviour target;
            public string method;
            public float due;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<GameObject> pending = new List<GameObject>();
        static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static string nextScene;
        static bool building;

        public static string SceneName { get; private set; }
        public static bool QuitRequested { get; internal set; }
        public static Action<string> SceneLoaded;
        public static Action<string> Log = s => Console.WriteLine(s);

        /// <summary>Every live object of the scene (inactive ones too), in creation order.</summary>
        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        public static void Reset()
        {
            foreach (GameObject go in objects) MarkDestroyed(go);
            objects.Clear();
            pending.Clear();
            invokes.Clear();
            destroys.Clear();
            nextScene = null;
            SceneName = null;
            QuitRequested = false;
            Time.Reset();
            Input.Reset();
            // Seeding with 1 makes every Reset replay the same random sequence, unlike Unity,
            // which seeds Random differently on each run.
            Random.InitState(1);
        }

        public static void Load(string name)
        {
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
            if (!scenes.TryGetValue(name, out Action build))
                throw new ArgumentException("Scene '" + name + "' couldn't be loaded: no builder registered.");
            SceneName = name;
            building = true;
            try { build(); }
            finally { building = false; }
            Flush();
            Canvas.DriveRoots();
            SceneLoaded?.Invoke(name);
        }

        public static void MakePrefab(GameObject root)
        {
            var all = new List<GameObject>();
            Collect(root, all);
            foreach (GameObject go in all)
            {
                go.isPrefab = true;
                objects.Remove(go);
                pending.Remove(go);
            }
        }

        public static void Step()
        {
            Flush();
            Input.NewFrame();
            Time.NewFrame();
            float dt = Time.deltaTime;
            List<MonoBehaviour> live = LiveBehaviours();
            foreach (MonoBehaviour b in live)
                if (!b.started && IsLive(b)) { b.started = true; Call(b, "Start"); }
            // FixedUpdate and Physics2D.Simulate run exactly once per Step with that frame's
            // deltaTime, and not at all when it is zero, unlike Unity, which steps them on a fixed
            // timestep zero, one or several times per frame.
            if (dt > 0f)
            {
                foreach (MonoBehaviour b in live) if (b.started && IsLive(b)) Call(b, "FixedUpdate");
                Physics2D.Simulate(dt);
            }
            Physics2D.MouseEvents();
            foreach (MonoBehaviour b in live) if (b.started && IsLive(b)) Call(b, "Update");
            RunInvokes();
            foreach (MonoBehaviour b in live) if (b.started && IsLive(b)) Call(b, "LateUpdate");
            Canvas.DriveRoots();
            GUI.BeginFrame();
            foreach (MonoBehaviour b in live) if (b.started && IsLive(b)) Call(b, "OnGUI");
            RunDestroys();
            if (nextScene != null)
            {
                string name = nextScene;
                nextScene = null;
                Load(name);
            }
        }

        internal static void RequestScene(string name)
        {
            // An unknown scene name throws here, unlike Unity's SceneManager.LoadScene, which logs
            // an error instead of throwing.
            if (!scenes.ContainsKey(name)) throw new ArgumentException("Scene '" + name + "' couldn't be loaded.");
            nextScene = name;
        }

        internal static IEnumerable<T> Live<T>()
        {
            var found = new List<T>();
            foreach (GameObject go in objects)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                    if (c is T t && !c.destroyed) found.Add(t);
            }
            return found;
        }

        internal static void Send(GameObject go, string method, object arg)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour b && !b.destroyed && !go.destroyed) Call(b, method, arg);
            }
        }

        // ---- lifecycle bookkeeping, called by GameObject, Component and Object ----

        internal static void Created(GameObject go)
        {
            objects.Add(go);
            pending.Add(go);
        }

        internal static void ComponentAdded(Component c)
        {
            GameObject go = c.gameObject;
            // A component added to a GameObject still in pending gets no Awake or OnEnable until
            // Flush runs at the start of the next Step or the end of Load, unlike Unity, which
            // calls Awake inside AddComponent.
            if (go.isPrefab || pending.Contains(go) || go.destroyed) return;
            if (c is MonoBehaviour b && go.activeInHierarchy) Wake(b);
        }

        internal static void Spawned(List<GameObject> created)
        {
            objects.AddRange(created);
            foreach (GameObject go in created)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour b) Wake(b);
            }
        }

        internal static HashSet<Behaviour> ActiveBehaviours(GameObject go)
        {
            var set = new HashSet<Behaviour>();
            if (go.isPrefab || pending.Contains(go)) return set;
            var all = new List<GameObject>();
            Collect(go, all);
            foreach (GameObject g in all)
                if (g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is Behaviour b && b.enabledField) set.Add(b);
            return set;
        }

        internal static void ActivationChanged(GameObject go, HashSet<Behaviour> before)
        {
            if (go.isPrefab || pending.Contains(go) || go.destroyed || !objects.Contains(go.transform.root.gameObject)) return;
            var all = new List<GameObject>();
            Collect(go, all);
            foreach (Behaviour b in before)
                if (!b.gameObject.activeInHierarchy && b is MonoBehaviour m) Call(m, "OnDisable");
            foreach (GameObject g in all)
                if (!g.activeInHierarchy)
                    foreach (Rigidbody2D body in g.GetComponents<Rigidbody2D>()) body.Rest();
            foreach (GameObject g in all)
            {
                if (!g.activeInHierarchy) continue;
                foreach (Component c in g.components.ToArray())
                {
                    if (!(c is MonoBehaviour b)) continue;
                    if (!b.awoken) Wake(b);
                    else if (b.enabledField && !before.Contains(b)) Call(b, "OnEnable");
                }
            }
        }

        internal static bool IsLive(Behaviour b)
        {
            GameObject go = b.gameObject;
            return !b.destroyed && !go.destroyed && b.enabledField && !go.isPrefab && go.activeInHierarchy && !pending.Contains(go);
        }

        internal static void EnabledChanged(Behaviour b, bool wasLive)
        {
            if (!(b is MonoBehaviour m) || !m.awoken) return;
            bool live = IsLive(b);
            if (live && !wasLive) Call(m, "OnEnable");
            else if (!live && wasLive) Call(m, "OnDisable");
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabledField && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
        }

        static void Flush()
        {
            while (pending.Count > 0)
            {
                var batch = pending.ToArray();
                pending.Clear();
                foreach (GameObject go in batch)
                {
                    if (go.destroyed || go.isPrefab || !go.activeInHierarchy) continue;
                    foreach (Component c in go.components.ToArray())
                        if (c is MonoBehaviour b) Wake(b);
                }
            }
        }

        static List<MonoBehaviour> LiveBehaviours()
        {
            var live = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                    if (c is MonoBehaviour b && b.enabledField && !b.destroyed) live.Add(b);
            }
            return live;
        }

        static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.transform.children) Collect(child.gameObject, all);
        }

        // ---- calling script methods by name ----

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsAbstract) { found = m; break; }
                if (found != null) break;
            }
            methods[(type, name)] = found;
            return found;
        }

        static void Call(MonoBehaviour b, string name, object arg = null)
        {
            MethodInfo m = Find(b.GetType(), name);
            if (m == null) return;
            try
            {
                m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException ?? e;
                string at = inner.StackTrace == null ? "" : inner.StackTrace.Split('\n')[0].Trim();
                Log(inner.GetType().Name + ": " + inner.Message + " (" + b.GetType().Name + "." + name + ") " + at);
            }
        }

        // ---- Invoke ----

        internal static void QueueInvoke(MonoBehaviour target, string method, float time)
        {
            invokes.Add(new PendingInvoke { target = target, method = method, due = Time.time + time });
        }

        static void RunInvokes()
        {
            var due = new List<PendingInvoke>();
            foreach (PendingInvoke i in invokes) if (i.due <= Time.time) due.Add(i);
            due.Sort((a, b) => a.due.CompareTo(b.due));
            foreach (PendingInvoke i in due)
            {
                invokes.Remove(i);
                if (i.target.destroyed || i.target.gameObject.destroyed || i.target.gameObject.isPrefab) continue;
                if (Find(i.target.GetType(), i.method) == null)
                {
                    Log("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
                    continue;
                }
                Call(i.target, i.method);
            }
            invokes.RemoveAll(i => i.target.destroyed);
        }

        // ---- Destroy ----

        internal static void QueueDestroy(Object obj, float t)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            // Destroy on a prefab asset is dropped silently here, whereas Unity refuses it and
            // logs an error.
            if (go != null && go.isPrefab) return;
            destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        static void RunDestroys()
        {
            var due = destroys.FindAll(d => d.Value <= Time.time);
            destroys.RemoveAll(d => d.Value <= Time.time);
            foreach (var d in due)
            {
                if (d.Key.destroyed) continue;
                // A Transform is never destroyed and the request is dropped silently, whereas
                // Unity refuses it and logs an error.
                if (d.Key is GameObject go) DestroyNow(go);
                else if (d.Key is Component c && !(c is Transform)) DestroyComponent(c);
            }
        }

        static void DestroyNow(GameObject go)
        {
            var all = new List<GameObject>();
            Collect(go, all);
            foreach (GameObject g in all)
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour b && IsLive(b)) Call(b, "OnDisable");
            foreach (GameObject g in all)
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour b && b.awoken) Call(b, "OnDestroy");
            if (go.transform.parent != null) go.transform.SetParentRaw(null);
            foreach (GameObject g in all)
            {
                MarkDestroyed(g);
                objects.Remove(g);
                pending.Remove(g);
            }
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour b)
            {
                if (IsLive(b)) Call(b, "OnDisable");
                if (b.awoken) Call(b, "OnDestroy");
            }
            c.destroyed = true;
            c.gameObject.components.Remove(c);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
        }
    }
}
