// Stand-in for the Unity engine (namespace UnityEngine): objects, components and scripts. Engine
// runs their lifecycle as Unity does. Only what the game's scripts call is here.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661 // a destroyed object equals null under ==, as in Unity
    public class Object
    {
        public string name = "";
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        internal Object Copy() => (Object)MemberwiseClone();

        /// <summary>
        /// Only a GameObject is queued in Engine.doomed. A component passed here is ignored in this
        /// stub, whereas Unity's Destroy removes that component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go) Engine.doomed.Add(go);
        }

        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

        /// <summary>
        /// Both overloads cast the original to GameObject, so passing a component throws here,
        /// whereas Unity clones the component's object and returns the copied component.
        /// </summary>
        public static Object Instantiate(Object original) =>
            Instantiate(original, ((GameObject)original).transform.position, ((GameObject)original).transform.rotation);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            Engine.Instantiate((GameObject)original, position, rotation);
    }
#pragma warning restore CS0660, CS0661

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, inScene = true, kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this, awoken = true };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        internal bool Live => inScene && !Engine.loading && activeInHierarchy;

        internal List<GameObject> Tree() =>
            new[] { this }.Concat(transform.children.ToArray().SelectMany(child => child.gameObject.Tree())).ToList();

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (Live) Engine.Enable(component);
            return component;
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            var wasActive = Tree().Where(g => g.activeInHierarchy).ToList();
            active = value;
            if (!inScene || Engine.loading) return;
            if (value)
                foreach (var g in Tree().Where(g => g.activeInHierarchy)) Engine.Enable(g);
            else
                foreach (var g in wasActive) Engine.Disable(g);
        }

        public void SendMessage(string methodName) => Send(methodName);

        public void SendMessage(string methodName, object value) => Send(methodName, value);

        void Send(string methodName, params object[] args)
        {
            bool received = false;
            foreach (var component in components.ToArray()) received |= Engine.Call(component, methodName, args);
            if (!received) Engine.Print("error: SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, started;

        public Transform transform => gameObject.transform;
        public GUITexture guiTexture => GetComponent<GUITexture>();
        public Camera camera => GetComponent<Camera>();
        public Renderer renderer => GetComponent<Renderer>();
        public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
        public AudioSource audio => GetComponent<AudioSource>();

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    /// <summary>Position is kept in world space; moving a transform moves its children with it.</summary>
    public class Transform : Component
    {
        Vector3 worldPosition;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// Setting rotation or localScale here does not affect any child, unlike Unity, where
        /// children turn and scale with their parent.
        /// </summary>
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => worldPosition;
            set
            {
                var delta = value - worldPosition;
                worldPosition = value;
                foreach (var child in children) child.position += delta;
            }
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
    }

    public class MonoBehaviour : Component
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public Coroutine StartCoroutine(string methodName) =>
            StartCoroutine((IEnumerator)GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null));

        public void Invoke(string methodName, float time) =>
            Engine.routines.Add(new Coroutine { owner = this, method = methodName, wait = time, frame = Engine.frame });

        public void CancelInvoke(string methodName)
        {
            foreach (var invoke in Engine.routines.Where(r => r.owner == this && r.method == methodName)) invoke.done = true;
        }
    }

    /// <summary>A running coroutine, or, with a method name and no routine, a pending Invoke.</summary>
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        internal float wait;
        internal int frame;
        internal bool done;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
