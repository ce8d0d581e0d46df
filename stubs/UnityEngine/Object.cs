// Stand-in for the Unity engine's scene objects (Object, GameObject, Component, MonoBehaviour, Transform,
// RectTransform): only what src/ calls and the player needs. Unity itself is not rebuilt.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object compares equal to null and is false as a bool, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => o is Object b ? this == b : o == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();

        // Builds a fresh copy of a prefab from Resources.Load; its scripts wake at once.
        public static Object Instantiate(Object original)
        {
            // Works only on a GameObject returned by Resources.Load, whose builder makes a new
            // object; Unity clones any object passed in.
            GameObject go = ((GameObject)original).prefab();
            go.Live();
            return go;
        }

        // A GameObject and its children leave at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go && obj != null) GameObject.dying.Add(go);
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<GameObject> dying = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal Func<GameObject> prefab;
        internal bool live;
        bool active = true;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            // Every object here gets a RectTransform, whereas a new GameObject in Unity gets a
            // plain Transform.
            transform = (Transform)AddComponent(typeof(RectTransform));
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            if (value && live) Wake();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        internal Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (live && activeInHierarchy && c is MonoBehaviour m) m.Call("Awake", ref m.awoken);
            return c;
        }

        public T GetComponent<T>() where T : Component => (T)components.FirstOrDefault(c => c is T);
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.ToList().SelectMany(t => t.gameObject.Tree()));

        internal void Live()
        {
            // An object joins the scene, and so gets Start and Update, only when its tree is
            // instantiated; in Unity a new GameObject is in the scene at once.
            foreach (var g in Tree()) if (!g.live) { g.live = true; scene.Add(g); }
            Wake();
        }

        // Awake runs once, when an object is first active in the hierarchy.
        void Wake()
        {
            foreach (var g in Tree().ToList())
                if (g.activeInHierarchy)
                    foreach (var m in g.components.OfType<MonoBehaviour>().ToList()) m.Call("Awake", ref m.awoken);
        }

        internal static void EndFrame()
        {
            foreach (var go in dying.ToList())
            {
                foreach (var g in go.Tree().ToList())
                {
                    g.destroyed = true;
                    g.live = false;
                    scene.Remove(g);
                    foreach (var c in g.components) c.destroyed = true;
                }
                go.transform.parent = null;
            }
            dying.Clear();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    // Awake, Start and Update are found by name, as the engine does.
    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        internal void Call(string method, ref bool done)
        {
            if (done) return;
            done = true;
            Call(method);
        }

        internal void Call(string method)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            // A Start written as a coroutine returns an iterator that nothing here steps, so its
            // body never runs; Unity runs it as a coroutine.
            try { m?.Invoke(this, null); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }
    }

    public class Transform : Component
    {
        Transform up;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 position;
        public Quaternion rotation = Quaternion.Euler(0, 0, 0);

        public Transform parent
        {
            get => up;
            set { up?.children.Remove(this); up = value; value?.children.Add(this); }
        }
    }

    public class RectTransform : Transform
    {
        public Vector3 localPosition;
    }
}
