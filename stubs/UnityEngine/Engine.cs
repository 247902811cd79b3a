// Stand-in for the Unity engine's player loop, and the one class that the host (the example and the
// tests) uses: it registers and loads scenes, plays frames, feeds keys, mouse and taps, keeps prefabs
// out of the scene, and records what the stand-ins print and the last frame's GUI draws.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>One frame is a fixed step of 1/30 s.</summary>
        public const float Step = 1f / 30f;

        /// <summary>Every line the stand-ins printed: log, sounds, ads, URLs, loads, errors.</summary>
        public static readonly List<string> Log = new List<string>();

        /// <summary>The last frame's GUI draws: texture name and rect on screen, and camera renders.</summary>
        public static readonly List<string> Draws = new List<string>();

        public static bool Quitted { get; internal set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Action<float>> hooks = new List<Action<float>>();
        internal static bool loading, held;
        internal static string level;
        internal static KeyCode? key;
        internal static Vector3 mouse;
        internal static int frame;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        /// <summary>The active objects of the scene, in the order they were made.</summary>
        public static IEnumerable<GameObject> Scene => objects.Where(g => g.activeInHierarchy).ToList();

        public static void Print(string line)
        {
            Log.Add(line);
            Console.WriteLine(line);
        }

        public static void Register(string name, Action build) => scenes[name] = build;

        /// <summary>Destroys every object but the kept ones and builds the named scene.</summary>
        public static void Load(string name)
        {
            foreach (var go in objects.Where(g => g.transform.parent is null && !g.kept).ToList()) Kill(go);
            Print("load: " + name);
            int first = objects.Count;
            loading = true;
            try { scenes[name](); }
            finally { loading = false; }
            foreach (var go in objects.Skip(first).ToList())
                if (go.activeInHierarchy) Enable(go);
        }

        /// <summary>Takes the object and its children out of the scene, to be copied by Instantiate.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (var g in go.Tree())
            {
                g.inScene = false;
                objects.Remove(g);
            }
            return go;
        }

        public static void Seed(int seed) => Random.source = new System.Random(seed);

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        /// <summary>Ends every object, kept ones too, and forgets input, prefs, logs and time scale.</summary>
        public static void Reset()
        {
            foreach (var go in objects.Where(g => g.transform.parent is null).ToList()) Kill(go);
            doomed.Clear();
            routines.Clear();
            touching.Clear();
            Log.Clear();
            Draws.Clear();
            PlayerPrefs.ints.Clear();
            level = null;
            key = null;
            held = Quitted = AudioListener.pause = false;
            Time.timeScale = 1f;
            SetScreen(480, 800);
            Seed(0);
        }

        public static GameObject Find(string name) => objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public static void Wait(float seconds)
        {
            for (int n = (int)Math.Round(seconds / Step); n > 0 && !Quitted; n--) Frame();
        }

        public static void Press(KeyCode pressed)
        {
            key = pressed;
            Frame();
        }

        /// <summary>Holds the mouse at a screen pixel (origin bottom left) for one frame.</summary>
        public static void Hold(float x, float y)
        {
            mouse = new Vector3(x, y, 0);
            held = true;
            Frame();
        }

        /// <summary>Sends OnMouseDown to the first active object of that name, then plays one frame.</summary>
        public static bool Tap(string name)
        {
            // Only the name is checked: no collider or screen position is needed, unlike Unity,
            // which sends OnMouseDown only for a click that hits the object's collider.
            var go = Find(name);
            bool found = go != null;
            if (found) Message(go, "OnMouseDown");
            Frame();
            return found;
        }

        public static void Frame()
        {
            Time.deltaTime = Step * Time.timeScale;
            Triggers();
            Each("Start");
            foreach (var hook in hooks.ToArray()) hook(Time.deltaTime);
            Each("Update");
            foreach (var co in routines.ToArray())
            {
                if (co.done || co.frame == frame) continue;
                if (co.owner.destroyed) co.done = true;
                else if ((co.wait -= Time.deltaTime) > 1e-4f) continue;
                else if (co.routine != null) Advance(co);
                else
                {
                    co.done = true;
                    Call(co.owner, co.method);
                }
            }
            routines.RemoveAll(co => co.done);
            Draws.Clear();
            Each("OnGUI");
            while (doomed.Count > 0)
            {
                var go = doomed[0];
                doomed.RemoveAt(0);
                Kill(go);
            }
            if (level != null)
            {
                var name = level;
                level = null;
                Load(name);
            }
            key = null;
            held = false;
            frame++;
        }

        static void Each(string method)
        {
            foreach (var go in objects.ToArray())
                foreach (var c in go.components.ToArray())
                {
                    if (c.destroyed || !c.awoken || !go.activeInHierarchy) continue;
                    if (method == "Start" ? c.started : !c.started) continue;
                    c.started = true;
                    Call(c, method);
                }
        }

        static void Triggers()
        {
            var boxes = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider2D>()).ToList();
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            var entered = new List<(BoxCollider2D, BoxCollider2D)>();
            // Every overlapping pair of active BoxCollider2D gets OnTriggerEnter2D, with no
            // isTrigger or Rigidbody2D needed as Unity requires; no exit or stay messages are
            // sent, and boxes ignore scale, rotation and offset.
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (boxes[i].Overlaps(boxes[j]) && now.Add((boxes[i], boxes[j])) && !touching.Contains((boxes[i], boxes[j])))
                        entered.Add((boxes[i], boxes[j]));
            touching = now;
            foreach (var (a, b) in entered)
            {
                Message(a.gameObject, "OnTriggerEnter2D", b);
                Message(b.gameObject, "OnTriggerEnter2D", a);
            }
        }

        static void Message(GameObject go, string method, params object[] args)
        {
            foreach (var c in go.components.ToArray())
                if (!c.destroyed && go.activeInHierarchy) Call(c, method, args);
        }

        /// <summary>Calls the component's method of that name, public or not; false when it has none.</summary>
        internal static bool Call(Component c, string name, params object[] args)
        {
            var key = (c.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
            if (method == null) return false;
            try { method.Invoke(c, args); }
            catch (TargetInvocationException e) { Error(e.InnerException); }
            return true;
        }

        static void Error(Exception e) =>
            Print("error: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());

        internal static void Enable(GameObject go)
        {
            foreach (var c in go.components.ToArray()) Enable(c);
        }

        internal static void Enable(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            if (!c.destroyed && c.gameObject.activeInHierarchy) Call(c, "OnEnable");
        }

        internal static void Disable(GameObject go)
        {
            foreach (var c in go.components.ToArray())
            {
                Call(c, "OnDisable");
                foreach (var co in routines.Where(r => r.owner == c && r.routine != null)) co.done = true;
            }
        }

        static void Kill(GameObject go)
        {
            if (go.destroyed) return;
            var tree = go.Tree();
            foreach (var g in tree.Where(g => g.activeInHierarchy && g.inScene).ToList()) Disable(g);
            foreach (var g in tree)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
                objects.Remove(g);
            }
            go.transform.parent = null;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine, frame = frame };
            routines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e)
            {
                Error(e);
                more = false;
            }
            co.done = !more;
            co.wait = more && co.routine.Current is WaitForSeconds w ? w.seconds : 0f;
        }

        /// <summary>Copies the hierarchy with its components' fields; references into it point at the copies.</summary>
        internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(original, map);
            copy.name = original.name + "(Clone)";
            foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
                for (var type = c.GetType(); type != typeof(Component); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(c) is Object target && map.TryGetValue(target, out var mapped))
                            field.SetValue(c, mapped);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (copy.Live)
                foreach (var g in copy.Tree().Where(g => g.activeInHierarchy)) Enable(g);
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            var go = new GameObject(original.name) { tag = original.tag, layer = original.layer, active = original.active };
            go.transform.position = original.transform.position;
            go.transform.rotation = original.transform.rotation;
            go.transform.localScale = original.transform.localScale;
            map[original] = go;
            map[original.transform] = go.transform;
            foreach (var c in original.components.Skip(1))
            {
                var clone = (Component)c.Copy();
                clone.gameObject = go;
                clone.awoken = clone.started = false;
                go.components.Add(clone);
                map[c] = clone;
            }
            foreach (var child in original.transform.children) Copy(child.gameObject, map).transform.parent = go.transform;
            return go;
        }
    }
}
