// The host's side of the Unity engine stand-in, called only by example/ and tests/: scene builders,
// scene loads, the frame loop (fixed frames of 0.02 s), trigger and collision events handed over by
// the host (there is no physics solver), the ad networks' empty-load setting, and a fresh start.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>(), routines = new List<Pending>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<Tuple<Type, string, int>, MethodInfo> methods = new Dictionary<Tuple<Type, string, int>, MethodInfo>();
        internal static bool building, quit;
        internal static string pendingScene;
        internal static AsyncOperation pendingAsync;
        static float fixedTime;

        /// <summary>Every line the game and the stand-ins printed since the fresh start.</summary>
        public static readonly List<string> Log = new List<string>();
        /// <summary>Ad networks ("admob", "applovin", "unityads") whose loads come back empty.</summary>
        public static readonly HashSet<string> NoFill = new HashSet<string>();
        /// <summary>Exceptions thrown by the game's code, logged and passed over as Unity does.</summary>
        public static int Errors { get; private set; }
        public static string Scene { get; private set; }
        public static bool HasQuit { get { return quit; } }

        internal class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
            public IEnumerator routine;
            public object wait;

            public Pending(MonoBehaviour owner, string method, float due) { this.owner = owner; this.method = method; this.due = due; }
            public Pending(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }
        }

        public static void Print(string line)
        {
            Log.Add(line);
            Console.WriteLine(line);
        }

        public static void Register(string scene, Action build) { scenes[scene] = build; }

        /// <summary>Objects of the scene, active or not.</summary>
        public static GameObject Find(string name) { return objects.FirstOrDefault(g => g.name == name); }

        internal static IEnumerable<GameObject> Active() { return objects.Where(g => g.activeInHierarchy); }

        /// <summary>Destroys every root not kept by DontDestroyOnLoad, builds the scene, then wakes it.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.transform.parent == null && !g.keep) DestroyObject(g);
            Scene = name;
            building = true;
            try { scenes[name](); }
            finally { building = false; }
            Print("Scene loaded: " + name);
            foreach (GameObject g in objects.ToArray())
                if (g.transform.parent == null) g.Refresh();
        }

        /// <summary>Runs the game for that many seconds of frames, or until it quits.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Time.frame) && !quit; i++)
                Frame();
        }

        public static void Frame()
        {
            Time.delta = Time.frame * Time.scale;
            Time.now += Time.delta;
            StartAll();
            for (fixedTime += Time.delta; fixedTime >= Time.fixedDeltaTime - 1e-5f; fixedTime -= Time.fixedDeltaTime)
            {
                Time.delta = Time.fixedDeltaTime;
                Each("FixedUpdate");
                foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
                    if (!body.isKinematic) body.transform.position += body.velocity * Time.fixedDeltaTime;
                Time.delta = Time.frame * Time.scale;
            }
            StartAll();
            Each("Update");
            foreach (Pending p in invokes.ToArray())
                if (p.due <= Time.now + 1e-4f && invokes.Remove(p) && p.owner) Send(p.owner, p.method);
            foreach (Pending p in routines.ToArray())
            {
                CustomYieldInstruction custom = p.wait as CustomYieldInstruction;
                if (!p.owner || !p.owner.gameObject.activeInHierarchy) routines.Remove(p);
                else if (p.due <= Time.now + 1e-4f && (custom == null || !custom.keepWaiting) && routines.Remove(p)) Step(p);
            }
            string next = pendingScene;
            if (pendingAsync != null)
            {
                pendingAsync.progress = 0.9f;
                if (pendingAsync.allowSceneActivation) next = pendingAsync.scene;
            }
            if (next != null)
            {
                pendingScene = null;
                pendingAsync = null;
                LoadScene(next);
            }
        }

        static void StartAll()
        {
            foreach (MonoBehaviour m in Scripts())
                if (!m.started) { m.started = true; Send(m, "Start"); }
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour m in Scripts())
                if (m.started && m.live) Send(m, message);
        }

        static List<MonoBehaviour> Scripts()
        {
            return Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.live).ToList();
        }

        internal static void Step(Pending p)
        {
            Safe(() =>
            {
                if (!p.routine.MoveNext()) return;
                p.wait = p.routine.Current;
                WaitForSeconds seconds = p.wait as WaitForSeconds;
                p.due = seconds != null ? Time.now + seconds.seconds : 0;
                routines.Add(p);
            });
        }

        /// <summary>Calls the script's method of that name, whatever its access, if it has one.</summary>
        internal static void Send(Behaviour b, string name, params object[] args)
        {
            Tuple<Type, string, int> key = Tuple.Create(b.GetType(), name, args.Length);
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                for (Type t = b.GetType(); method == null && t != null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                methods[key] = method;
            }
            if (method != null) Safe(() => method.Invoke(b, args));
        }

        /// <summary>Runs a piece of the game's code; an exception is logged and the game goes on.</summary>
        public static void Safe(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Errors++;
                // Only the first line of the stack trace is kept, whereas Unity's console shows
                // the whole trace.
                Print("Exception: " + inner.GetType().Name + ": " + inner.Message + " " + (inner.StackTrace ?? "").Split('\n')[0].Trim());
            }
        }

        internal static void DestroyObject(GameObject g)
        {
            if (g.destroyed) return;
            foreach (Transform child in g.transform.children.ToArray())
                DestroyObject(child.gameObject);
            foreach (Behaviour b in g.components.OfType<Behaviour>().Where(b => b.live).ToArray())
            {
                b.live = false;
                // Only OnDisable is sent; Unity also sends OnDestroy to the scripts of a destroyed
                // object.
                Send(b, "OnDisable");
            }
            g.destroyed = true;
            g.components.ForEach(c => c.destroyed = true);
            if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
            objects.Remove(g);
        }

        /// <summary>OTHER's first enabled collider enters the trigger: OnTriggerEnter on its scripts.</summary>
        public static bool Enter(GameObject trigger, GameObject other)
        {
            Collider c = Touching(trigger, other);
            if (c != null)
                foreach (MonoBehaviour m in trigger.GetComponents<MonoBehaviour>())
                    Send(m, "OnTriggerEnter", c);
            return c != null;
        }

        /// <summary>OTHER collides with the object: OnCollisionEnter on its scripts.</summary>
        public static bool Hit(GameObject target, GameObject other)
        {
            Collider c = Touching(target, other);
            if (c != null)
                foreach (MonoBehaviour m in target.GetComponents<MonoBehaviour>())
                    Send(m, "OnCollisionEnter", new Collision { gameObject = other });
            return c != null;
        }

        static Collider Touching(GameObject a, GameObject b)
        {
            if (!a.activeInHierarchy || !b.activeInHierarchy || !a.GetComponents<Collider>().Any(c => c.enabled)) return null;
            return b.GetComponents<Collider>().FirstOrDefault(c => c.enabled);
        }

        /// <summary>A fresh start: no objects, time 0, empty PlayerPrefs, and the static fields of
        /// every script back to their defaults, as when the program starts.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            Log.Clear();
            NoFill.Clear();
            pendingScene = null;
            pendingAsync = null;
            quit = false;
            Errors = 0;
            Time.scale = 1;
            Time.now = fixedTime = 0;
            PlayerPrefs.ints.Clear();
            // Seeding with 1 repeats the same sequence after every reset, while Unity's Random
            // starts from a different seed on each run.
            Random.rng = new System.Random(1);
            RenderSettings.skybox = null;
            AudioListener.pause = false;
            ControlFreak2.CF2Input.axes.Clear();
            AppLovin.Reset();
            Advertisements.Advertisement.Reset();
            foreach (Type t in typeof(Host).Assembly.GetTypes().Where(t => typeof(MonoBehaviour).IsAssignableFrom(t)))
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly)
                        f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        }
    }
}
