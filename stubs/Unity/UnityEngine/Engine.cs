// Not part of the engine's API: the stand-in's frame loop, which the player and the tests step. It sends the
// messages the engine sends by name (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnDisable,
// OnDestroy), resumes coroutines and invokes, runs the plain physics and loads the scenes that
// Application.LoadLevel names through the host's scene builder.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class InvokeEntry { public MonoBehaviour target; public string method; public float at, rate; }
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<KeyValuePair<float, Action>> later = new List<KeyValuePair<float, Action>>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
        static string pendingScene;
        static bool pendingAdditive;
        static AsyncOperation pendingOp;
        static float fixedAccumulator;
        static bool building;
        static int pendingIO;
        /// <summary>Network reads in flight (WWW, HTTP.Request): a frame waits for them, so runs are repeatable.</summary>
        public static void BeginIO() { System.Threading.Interlocked.Increment(ref pendingIO); }
        public static void EndIO() { System.Threading.Interlocked.Decrement(ref pendingIO); }

        /// <summary>The host's scene builder: makes the objects of the named scene.</summary>
        public static Action<string> SceneBuilder;
        /// <summary>Prefabs by Resources path, registered by the host.</summary>
        public static readonly Dictionary<string, Func<GameObject>> Prefabs = new Dictionary<string, Func<GameObject>>();
        /// <summary>Every exception that a message or coroutine threw, as the engine's console would show it.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>Forgets every object and all state, for a fresh start (tests).</summary>
        public static void Reset()
        {
            foreach (GameObject g in GameObject.all.ToList())
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
            }
            GameObject.all.Clear(); invokes.Clear(); destroyQueue.Clear(); later.Clear(); Errors.Clear();
            pendingScene = null; pendingOp = null;
            Time.Reset(); Input.Clear(); Physics.Reset();
            Application.loadedLevelName = "";
        }

        /// <summary>Loads a scene at once, as the first scene is loaded at start.</summary>
        public static void LoadScene(string name) { Application.LoadLevel(name); LoadPending(); }

        /// <summary>Marks an object as a prefab asset: it stays out of the scene (no messages, not found) until cloned.</summary>
        public static GameObject Asset(GameObject g) { g.asset = true; return g; }

        /// <summary>Runs frames for the given game seconds.</summary>
        public static void Run(float seconds, float dt = 1 / 30f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += dt) Frame(dt);
        }

        public static void Frame(float dt = 1 / 30f)
        {
            System.Threading.SpinWait.SpinUntil(() => pendingIO == 0, 10000);
            Time.Advance(dt);
            fixedAccumulator += Time.deltaTime;
            // Runs as many fixed steps as have built up, with no limit; Unity caps the time one
            // frame can catch up by Time.maximumDeltaTime.
            while (fixedAccumulator >= Time.fixedDeltaTime)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Each("FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
            }
            foreach (MonoBehaviour b in Live().Where(b => !b.started).ToList())
                if (!b.started && Live(b)) { b.started = true; Call(b, "Start", null); }
            Each("Update");
            foreach (InvokeEntry i in invokes.Where(i => Time.time >= i.at).ToList())
            {
                if (i.rate < 0) invokes.Remove(i); else i.at += Math.Max(i.rate, 1e-3f);
                if (!i.target.destroyed && i.target.gameObject.activeInHierarchy) Call(i.target, i.method, null);
            }
            foreach (var l in later.Where(l => Time.time >= l.Key).ToList()) { later.Remove(l); l.Value(); }
            StepCoroutines(false);
            Each("LateUpdate");
            StepCoroutines(true);
            Flush();
            Input.EndFrame();
            LoadPending();
        }

        static void StepCoroutines(bool endOfFrame)
        {
            foreach (GameObject g in GameObject.all.ToList())
                foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                {
                    b.coroutines.RemoveAll(c => c.done);
                    foreach (Coroutine c in b.coroutines.ToList())
                        if (!c.done && (c.waitFor is WaitForEndOfFrame) == endOfFrame && c.Ready() && !b.destroyed && g.activeInHierarchy)
                            Guard(c.Step);
                }
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return GameObject.all.ToList().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).Where(b => b.enabled && b.awoken);
        }
        static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }
        static void Each(string method) { foreach (MonoBehaviour b in Live().ToList()) if (b.started && Live(b)) Call(b, method, null); }

        internal static void Later(float t, Action a) { later.Add(new KeyValuePair<float, Action>(Time.time + t, a)); }
        internal static void AddInvoke(MonoBehaviour b, string m, float t, float rate)
        {
            invokes.Add(new InvokeEntry { target = b, method = m, at = Time.time + t, rate = rate });
        }

        static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Errors.Add(e);
                Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>Calls a method of a behaviour by name, private or public, with or without the argument.</summary>
        internal static object Call(MonoBehaviour b, string name, object arg)
        {
            MethodInfo m = Find(b.GetType(), name);
            if (m == null || b.destroyed) return null;
            object result = null;
            ParameterInfo[] ps = m.GetParameters();
            Guard(() => result = m.Invoke(b, ps.Length == 0 ? null : new[] { arg }));
            if (result is System.Collections.IEnumerator && m.ReturnType == typeof(System.Collections.IEnumerator) && IsMessage(name))
            {
                b.StartCoroutine((System.Collections.IEnumerator)result);
            }
            return result;
        }
        static bool IsMessage(string name) { return name == "Start" || name.StartsWith("OnTrigger") || name.StartsWith("OnCollision"); }

        static MethodInfo Find(Type t, string name)
        {
            Dictionary<string, MethodInfo> d;
            if (!methods.TryGetValue(t, out d)) methods[t] = d = new Dictionary<string, MethodInfo>();
            MethodInfo m;
            if (!d.TryGetValue(name, out m))
            {
                for (Type x = t; x != null && m == null; x = x.BaseType)
                    m = x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(mi => mi.Name == name && mi.GetParameters().Length <= 1).OrderBy(mi => mi.GetParameters().Length).LastOrDefault();
                d[name] = m;
            }
            return m;
        }

        /// <summary>A component was added: Awake and OnEnable now if its object is active.</summary>
        internal static void Added(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null || building || !c.gameObject.activeInHierarchy) return;
            b.awoken = true;
            Call(b, "Awake", null);
            if (b.enabled && !b.destroyed) Call(b, "OnEnable", null);
        }

        /// <summary>A new clone came in: Awake and OnEnable for its active behaviours.</summary>
        internal static void ActivateNew(GameObject g) { ActivationChanged(g, new List<Behaviour>()); }

        /// <summary>After an object was activated, deactivated or moved: Awake, OnEnable and OnDisable as due.</summary>
        internal static void ActivationChanged(GameObject g, List<Behaviour> before)
        {
            List<Behaviour> now = g.EnabledBehaviours();
            foreach (MonoBehaviour b in before.OfType<MonoBehaviour>().Where(b => !now.Contains(b)))
            {
                Call(b, "OnDisable", null);
                b.StopAllCoroutines();
            }
            foreach (Transform t in g.transform.Descendants().Where(t => t.gameObject.activeInHierarchy).ToList())
                foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    if (b.destroyed || !b.gameObject.activeInHierarchy) continue;
                    if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
                    if (b.enabled && !before.Contains(b) && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable", null);
                }
        }

        /// <summary>Destroys what Destroy queued this frame.</summary>
        internal static void Flush()
        {
            while (destroyQueue.Count > 0)
            {
                Object o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (o == null) return;
            GameObject g = o as GameObject;
            if (g == null)
            {
                Component c = o as Component;
                // A Transform takes its whole GameObject with it here; Unity refuses to destroy a
                // Transform and logs an error instead.
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                if (c is MonoBehaviour) Gone((MonoBehaviour)c);
                if ((object)c != null) c.gameObject.components.Remove(c);
                if (c is Collider) Physics.Forget((Collider)c);
                o.destroyed = true;
                return;
            }
            List<Transform> all = g.transform.Descendants().ToList();
            foreach (Transform t in all)
                foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToList()) Gone(b);
            g.transform.SetParentRaw(null);
            foreach (Transform t in all)
            {
                t.gameObject.destroyed = true;
                foreach (Component c in t.gameObject.components) { c.destroyed = true; if (c is Collider) Physics.Forget((Collider)c); }
                GameObject.all.Remove(t.gameObject);
            }
        }

        static void Gone(MonoBehaviour b)
        {
            if (b.destroyed) return;
            if (b.enabled && b.gameObject.activeInHierarchy && b.awoken) Call(b, "OnDisable", null);
            if (b.awoken) Call(b, "OnDestroy", null);
            b.StopAllCoroutines();
            invokes.RemoveAll(i => i.target == b);
            b.destroyed = true;
        }

        internal static AsyncOperation RequestScene(string name, bool additive)
        {
            pendingScene = name; pendingAdditive = additive;
            return pendingOp = new AsyncOperation();
        }

        static void LoadPending()
        {
            while (pendingScene != null)
            {
                string name = pendingScene; bool additive = pendingAdditive; AsyncOperation op = pendingOp;
                pendingScene = null;
                if (!additive)
                {
                    foreach (GameObject g in GameObject.all.Where(g => g.transform.parent == null && !g.keep && !g.asset).ToList()) DestroyNow(g);
                    invokes.RemoveAll(i => i.target.destroyed);
                    Application.loadedLevelName = name;
                }
                if (SceneBuilder == null) throw new InvalidOperationException("no scene builder for " + name);
                int count = GameObject.all.Count;
                building = true;
                try { SceneBuilder(name); }
                finally { building = false; }
                foreach (GameObject g in GameObject.all.Skip(count).Where(g => g.transform.parent == null).ToList()) ActivateNew(g);
                // The load finishes at the end of the frame that asked for it, so the
                // AsyncOperation is done within that frame; Unity's asynchronous load runs over
                // later frames.
                op.isDone = true;
                // OnLevelWasLoaded goes only to objects marked keep, always with 0 as the level;
                // Unity passes the loaded level's index.
                foreach (GameObject g in GameObject.all.Where(g => g.keep).ToList())
                    g.BroadcastMessage("OnLevelWasLoaded", 0, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
