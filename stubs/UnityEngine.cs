// Stand-in for the Unity engine (UnityEngine and UnityEngine.UI): only what the game's scripts call, plus
// what the start and tests need to play the engine's part (Engine). Rendering, physics solving and audio
// output are not rebuilt: a Rigidbody only moves by its velocity, an AudioSource is only on or off.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        bool destroyed;

        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        /// <summary>
        /// Destruction takes effect at once here; Unity defers it to the end of the frame.
        /// </summary>
        public static void Destroy(Object o)
        {
            o.destroyed = true;
            if (o is Component c) c.gameObject.components.Remove(c);
            if (o is GameObject g)
            {
                foreach (var child in g.transform.children.ToArray()) Destroy(child.gameObject);
                Engine.objects.Remove(g);
                foreach (var component in g.components.ToArray()) Destroy(component);
            }
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var g = new GameObject(original.name) { tag = original.tag };
            g.transform.position = position;
            g.transform.rotation = rotation;
            foreach (var c in original.components)
            {
                // Fields are copied shallowly, so a reference to an object inside the original
                // still points there. Unity points such references at the copies.
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = g;
                g.components.Add(clone);
            }
            foreach (var child in original.transform.children.ToArray())
            {
                var copy = Instantiate(child.gameObject, child.position, child.rotation);
                copy.transform.parent = g.transform;
                copy.SetActive(child.gameObject.activeSelf);
            }
            return g;
        }

        public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() =>
            Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToArray();
    }

    public class GameObject : Object
    {
        public string name, tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Only the object's own flag is set here. Unity also treats every child of an inactive
        /// parent as inactive, but in this stub such a child still runs frames and is found.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToArray()) Engine.Call(b, methodName, value);
        }

        /// <summary>
        /// Any tag string is accepted here and an unknown one gives null; Unity throws for a tag
        /// that isn't defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeSelf);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position, localScale = new Vector3(1, 1, 1);
        public Quaternion rotation;
        public Transform parent;
        internal IEnumerable<Transform> children => Engine.objects.Select(g => g.transform).Where(t => t.parent == this);

        public Transform GetChild(int index) => children.ElementAt(index);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((Time.time + time, this, methodName));
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>
        /// Mass is taken as 1, and no gravity or drag acts, unlike Unity's physics step.
        /// </summary>
        public void AddForce(Vector3 force) => velocity = velocity + force * Time.deltaTime;
    }

    public class AudioSource : Behaviour { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }

    public class Collider : Component { }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static float Distance(Vector3 a, Vector3 b) =>
            MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
    }

    public struct Quaternion { }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Time
    {
        /// <summary>
        /// A fixed step; Unity's deltaTime varies outside FixedUpdate.
        /// </summary>
        public const float deltaTime = 0.02f;
        public static float time { get; internal set; }
    }

    // Stand-in only: runs the scene's frames.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(float time, MonoBehaviour behaviour, string method)> invokes =
            new List<(float, MonoBehaviour, string)>();

        public static void Frame()
        {
            var live = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (var b in live.Where(b => !b.started)) b.started = Call(b, "Start");
            foreach (var b in live) Call(b, "FixedUpdate");
            foreach (var r in Object.FindObjectsOfType<Rigidbody>())
                r.transform.position = r.transform.position + r.velocity * Time.deltaTime;
            foreach (var b in live) Call(b, "Update");
            foreach (var b in live) Call(b, "LateUpdate");
            Time.time += Time.deltaTime;
            while (invokes.Count > 0)
            {
                var due = invokes.MinBy(i => i.time);
                if (due.time > Time.time) break;
                invokes.Remove(due);
                Call(due.behaviour, due.method);
            }
        }

        // Calls the named method of a live behaviour; an exception is printed, as Unity does.
        internal static bool Call(MonoBehaviour b, string method, object arg = null)
        {
            if (!b || !b.enabled || !b.gameObject.activeSelf) return false;
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                m?.Invoke(b, m.GetParameters().Length > 0 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
            return true;
        }

        public static void Clear()
        {
            objects.Clear();
            invokes.Clear();
            Time.time = 0;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}
