// Stand-in for the Unity engine, Unity UI and TextMesh Pro, which no registry serves outside Unity:
// only the members that src/ calls, plus Engine, which does the engine's part (scenes, frames,
// trigger events). It is not Unity and renders nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        // As in Unity, a vector too short to have a direction normalizes to zero.
        public Vector3 normalized
        {
            get
            {
                float length = (float)Math.Sqrt(x * x + y * y + z * z);
                return length > 1e-5f ? this * (1 / length) : new Vector3();
            }
        }
    }

    // Only the identity rotation is used: a new copy faces +z.
    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the life of the process, unlike Unity, which saves
        /// PlayerPrefs between runs.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static float GetFloat(string key) => values.TryGetValue(key, out object value) && value is float f ? f : 0;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public class Object
    {
        public string name { get; set; }

        // Copies the original's tag and components, fields as they stand, and makes the copy live.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)Activator.CreateInstance(component.GetType());
                for (Type t = component.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        field.SetValue(clone, field.GetValue(component));
                copy.Attach(clone);
            }
            Engine.live.Add(copy);
            return copy;
        }

        // The object leaves at the end of the frame.
        public static void Destroy(Object obj) => Engine.destroyed.Add(obj);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }
        Vector3 forward = new Vector3(0, 0, 1);

        public void LookAt(Vector3 worldPosition) => forward = (worldPosition - position).normalized;

        // Moves along the object's own axes: z toward what it looks at, x to its right, y up.
        public void Translate(Vector3 translation)
        {
            Vector3 right = new Vector3(forward.z, 0, -forward.x).normalized;
            Vector3 up = new Vector3(forward.y * right.z - forward.z * right.y, forward.z * right.x - forward.x * right.z, forward.x * right.y - forward.y * right.x);
            position = position + right * translation.x + up * translation.y + forward * translation.z;
        }
    }

    public class MonoBehaviour : Component { }

    public class Light : Component
    {
        public Color color;
    }

    public class Camera : Component { }

    // A box one unit a side, centred on its object, with no rotation.
    public class Collider : Component
    {
        internal bool Overlaps(Collider other)
        {
            Vector3 d = other.transform.position - transform.position;
            return Math.Abs(d.x) < 1 && Math.Abs(d.y) < 1 && Math.Abs(d.z) < 1;
        }

        internal float Distance(Vector3 point)
        {
            Vector3 d = point - transform.position;
            float x = Math.Max(Math.Abs(d.x) - 0.5f, 0), y = Math.Max(Math.Abs(d.y) - 0.5f, 0), z = Math.Max(Math.Abs(d.z) - 0.5f, 0);
            return (float)Math.Sqrt(x * x + y * y + z * z);
        }
    }

    public static class Physics
    {
        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Engine.Colliders().Where(c => c.Distance(position) <= radius).ToArray();
    }

    // The engine's part, not Unity API: scenes built by registered builders, and frames.
    public static class Engine
    {
        static readonly Dictionary<string, Func<IEnumerable<GameObject>>> scenes = new Dictionary<string, Func<IEnumerable<GameObject>>>();
        internal static List<GameObject> live = new List<GameObject>();
        internal static readonly HashSet<Object> destroyed = new HashSet<Object>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static string pending;

        public static string Scene { get; private set; }
        // Whether the last frame loaded a scene.
        public static bool Loaded { get; private set; }
        public static IReadOnlyList<GameObject> Objects => live;

        public static void Register(string name, Func<IEnumerable<GameObject>> build) => scenes[name] = build;

        public static void Load(string name)
        {
            live = scenes[name]().ToList();
            Scene = name;
            destroyed.Clear();
            started.Clear();
            touching.Clear();
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour b in live.SelectMany(Behaviours).Where(started.Add).ToList())
                Send(b, "Start");

            List<Collider> colliders = Colliders().ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].Overlaps(colliders[j]))
                        now.Add((colliders[i], colliders[j]));
            // OnTriggerEnter is sent for any two overlapping colliders, with no trigger flag or
            // Rigidbody needed, unlike Unity, which requires both; this stub also never sends
            // OnTriggerStay or OnTriggerExit.
            foreach ((Collider a, Collider b) in now.Except(touching).ToList())
            {
                foreach (MonoBehaviour m in Behaviours(a.gameObject)) Send(m, "OnTriggerEnter", b);
                foreach (MonoBehaviour m in Behaviours(b.gameObject)) Send(m, "OnTriggerEnter", a);
            }
            touching = now;

            foreach (MonoBehaviour b in live.SelectMany(Behaviours).Where(started.Contains).ToList())
                Send(b, "Update");

            live.RemoveAll(destroyed.Contains);
            destroyed.Clear();
            Loaded = pending != null;
            if (Loaded)
            {
                Load(pending);
                pending = null;
            }
        }

        internal static IEnumerable<Collider> Colliders() => live.Select(o => o.GetComponent<Collider>()).Where(c => c != null);

        static IEnumerable<MonoBehaviour> Behaviours(GameObject o) => o.components.OfType<MonoBehaviour>();

        // Messages are found by name, private ones included; an exception is printed and the frame goes on.
        static void Send(MonoBehaviour b, string message, params object[] arguments)
        {
            try
            {
                b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, arguments);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene loads at the end of the current frame, after the Updates still due in it.
        public static void LoadScene(string sceneName) => Engine.pending = sceneName;
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            Action calls;

            public void AddListener(Action call) => calls += call;
            public void Invoke() => calls?.Invoke();
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
