// Stand-in for the Unity engine, not the engine itself: objects, components, the scene's life
// cycle, coroutines on virtual time and scene loads, with only the members the game's scripts call.
// The player (stubs/Player) builds the scenes and runs the frames through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object equals null and converts to false, as in Unity
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!a && !b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        // Copies a prefab's components into a new object of the scene and wakes it
        public static T Instantiate<T>(T original) where T : Object
        {
            // Unlike Unity, which clones the whole hierarchy, only the prefab's own components are
            // copied, shallowly, and the clone is sent Awake but never Start.
            GameObject prefab = original as GameObject, g = new GameObject(prefab.name + "(Clone)");
            g.activeSelf = prefab.activeSelf;
            g.components.Clear();
            foreach (Component c in prefab.components)
                g.add(c.copy());
            Engine.call(g, "Awake");
            return g as T;
        }

        /// <summary>
        /// Unlike Unity, which destroys at the end of the frame and takes the children along, this
        /// acts at once and leaves children in the scene; a destroyed component also stays in its
        /// object's list.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject g)
            {
                Engine.scene.Remove(g);
                Engine.routines.RemoveAll(c => c.owner.gameObject == g);
                Engine.call(g, "OnDestroy");
                g.components.ForEach(c => c.destroyed = true);
            }
            o.destroyed = true;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public Transform transform => GetComponent<Transform>();
        public bool activeInHierarchy => activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy);
        public static GameObject Find(string name) => Engine.scene.Find(g => g.name == name && g.activeInHierarchy);
        /// <summary>
        /// Unlike Unity, deactivating here stops no coroutines and sends no OnEnable or OnDisable.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            add(c);
            return c;
        }

        internal void add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal Component copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.start(this, routine);
        public void StopCoroutine(IEnumerator routine) => Engine.routines.RemoveAll(c => c.root == routine);
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;

        /// <summary>
        /// Unlike Unity, the parent's rotation and scale are ignored; positions are simply added.
        /// </summary>
        public Vector3 position
        {
            get => parent ? parent.position + localPosition : localPosition;
            set => localPosition = parent ? value - parent.position : value;
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 world = position;
            parent = p;
            if (worldPositionStays)
                position = world;
        }

        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers);
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal float wakeAt;
        internal Coroutine waitFor;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.All)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.All)]
    public class HideInInspector : Attribute { }

    // The player's side of the engine: scene loads, frames, and what is pending
    public static class Engine
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal static List<Coroutine> routines = new List<Coroutine>();

        // The active objects of the loaded scene, in the order they were made
        public static IEnumerable<GameObject> objects => scene.Where(g => g.activeInHierarchy).ToList();
        public static bool busy => routines.Count > 0 || SceneManager.pending != null;

        // A prefab: an object kept outside the scene, to be instantiated
        public static GameObject asset(string name)
        {
            GameObject g = new GameObject(name);
            scene.Remove(g);
            return g;
        }

        // Destroys the loaded scene, builds the next, then runs every Awake and then every Start
        public static void load(Action build)
        {
            scene.ToList().ForEach(Object.Destroy);
            routines.Clear();
            SceneManager.pending = null;
            build();
            List<GameObject> built = scene.ToList();
            built.ForEach(g => call(g, "Awake"));
            built.ForEach(g => call(g, "Start"));
        }

        // One frame of virtual time: every routine whose wait is over runs to its next yield
        public static void frame()
        {
            Time.time += Time.deltaTime;
            foreach (Coroutine c in routines.ToList())
                if (routines.Contains(c) && (c.waitFor == null || c.waitFor.done) && c.wakeAt <= Time.time)
                    step(c);
        }

        internal static Coroutine start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, root = routine };
            c.stack.Push(routine);
            routines.Add(c);
            step(c);
            return c;
        }

        static void step(Coroutine c)
        {
            c.waitFor = null;
            while (c.stack.Count > 0)
            {
                IEnumerator top = c.stack.Peek();
                if (!top.MoveNext())
                {
                    c.stack.Pop();
                    continue;
                }
                // A yielded value of any other type resumes the routine at once, where Unity waits
                // one frame.
                switch (top.Current)
                {
                    case IEnumerator nested:
                        c.stack.Push(nested);
                        break;
                    case Coroutine other when !other.done:
                        c.waitFor = other;
                        return;
                    case WaitForSeconds wait:
                        c.wakeAt = Time.time + wait.seconds;
                        return;
                    case null:
                        c.wakeAt = Time.time;
                        return;
                }
            }
            c.done = true;
            routines.Remove(c);
        }

        internal static void call(GameObject g, string method)
        {
            // Unlike Unity, this also reaches inactive objects, and a Start that returns an
            // IEnumerator is not run as a coroutine.
            foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList())
                m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(m, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene asked for; the player loads it once the current frame is over
        public static string pending;
        public static void LoadScene(string sceneName) => pending = sceneName;
    }
}
