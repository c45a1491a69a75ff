// Stand-in for the Unity engine, which is not here: a plain host that lets the scripts run.
// It keeps a scene of objects and runs frames, coroutines, messages and scene loads; nothing
// is rendered, and physics, sound and particles are only the values the scripts set.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed, kept;

        public static implicit operator bool(Object o) => o != null && !((o as Component)?.gameObject ?? o).destroyed;

        /// <summary>
        /// Only a GameObject is destroyed here, at once and with its children, and a component
        /// passed in is left in place. Unity removes a component passed to Destroy, and it destroys
        /// at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!(obj is GameObject g)) return;
            g.destroyed = true;
            GameObject.scene.Remove(g);
            foreach (var child in g.Children()) Destroy(child);
        }

        public static void DontDestroyOnLoad(Object target) => target.kept = true;

        // Prefabs are inactive objects. The copy is active, its children are copied with it, and
        // what its components point to within the original points to the copies.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<Object, Object>();
            var copy = Copy(original, original.name + "(Clone)", copies);
            foreach (var c in copies.Values.OfType<Component>())
                foreach (var field in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (field.GetValue(c) is Object o && copies.TryGetValue(o, out var mapped)) field.SetValue(c, mapped);
            copy.transform.parentTransform = null;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        static GameObject Copy(GameObject original, string name, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(name) { tag = original.tag };
            copy.components.Clear();
            foreach (var c in original.components) copies[c] = copy.Add((Component)c.MemberwiseClone());
            copy.transform = (Transform)copy.components[0];
            copies[original] = copy;
            foreach (var child in original.Children()) Copy(child, child.name, copies);
            return copy;
        }

        public static T[] FindObjectsOfType<T>() where T : Component =>
            GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToArray();
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = Add(new Transform());
            scene.Add(this);
        }

        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.activeSelf && g.name == name);

        internal GameObject[] Children() => scene.Where(g => g.transform.parentTransform == transform).ToArray();

        /// <summary>
        /// Only sets the flag, unlike Unity, which also sends OnEnable or OnDisable to the object's
        /// scripts and stops their coroutines when the object is deactivated.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var required = typeof(T).GetCustomAttribute<RequireComponent>()?.type;
            if (required != null && !components.Any(required.IsInstanceOfType)) Add((Component)Activator.CreateInstance(required));
            return Add(new T());
        }

        internal T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            return component;
        }

        // Calls the method on each component, whatever its access: taps, contacts, Start and Update.
        public void SendMessage(string methodName, object value = null)
        {
            // A name that no component has is ignored here, unlike Unity, which by default logs an
            // error that the message had no receiver.
            foreach (var c in components.ToArray()) Call(c, methodName, value);
        }

        internal static void Call(Component c, string methodName, object value = null)
        {
            var method = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal Vector3 local;
        internal Transform parentTransform;
        public Quaternion rotation;

        public Vector3 position
        {
            // Only the parent's position is added; Unity also applies the parent's rotation and
            // scale.
            get => parent ? parent.position + local : local;
            set => local = parent ? value - parent.position : value;
        }

        // A new parent keeps the world position, as in the engine.
        public Transform parent
        {
            get => parentTransform;
            set { var world = position; parentTransform = value; position = world; }
        }

        // Rotations are not modelled, so the object's own axes are the world's.
        public void Translate(float x, float y, float z) => position += new Vector3(x, y, z);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        class Routine { public MonoBehaviour owner; public IEnumerator steps; public float wait; }
        static List<Routine> routines = new List<Routine>();
        bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            var r = new Routine { owner = this, steps = routine };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            if (r.steps.MoveNext()) r.wait = (r.steps.Current as WaitForSeconds)?.seconds ?? 0;
            else routines.Remove(r);
        }

        static MonoBehaviour[] Running() => FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToArray();

        static void StartNew()
        {
            foreach (var b in Running().Where(b => !b.started))
            {
                b.started = true;
                GameObject.Call(b, "Start");
            }
        }

        // One frame at 64 frames a second: Start, Update, then coroutines on scaled time;
        // what a frame loaded or placed starts before the frame ends.
        internal static void Frame()
        {
            // Every frame here lasts exactly 1/64 s times timeScale, while Unity's deltaTime
            // follows the real frame time.
            Time.deltaTime = Time.timeScale / 64;
            StartNew();
            foreach (var b in Running()) if (b && b.started) GameObject.Call(b, "Update");
            foreach (var r in routines.ToArray())
            {
                if (!r.owner) routines.Remove(r);
                else if ((r.wait -= Time.deltaTime) <= 0) Step(r);
            }
            StartNew();
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type type) => this.type = type;
    }

    public static class Application
    {
        public static string loadedLevelName;
        public static bool hasQuit;
        // The host builds the named scene's objects.
        public static Action<string> sceneBuilder;

        // The host's frame call: runs that many seconds of frames, unless the game quits.
        public static void Run(float seconds)
        {
            for (int frame = (int)Math.Round(seconds * 64); frame > 0 && !hasQuit; frame--) MonoBehaviour.Frame();
        }

        public static void LoadLevel(string name)
        {
            // The old scene is destroyed and the new one built within this call; in Unity the load
            // completes on a later frame.
            foreach (var g in GameObject.scene.Where(g => !g.kept).ToArray()) Object.Destroy(g);
            loadedLevelName = name;
            sceneBuilder?.Invoke(name);
        }

        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void Quit() => hasQuit = true;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Quaternion { }

    public static class Mathf
    {
        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
    }

    public static class Time
    {
        public static float deltaTime, timeScale = 1;
    }

    public class Random
    {
        static System.Random rng = new System.Random();
        public static int Range(int min, int max) => rng.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();
        /// <summary>
        /// Values live only in memory for this run, unlike Unity, which keeps them between runs.
        /// </summary>
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying;
        /// <summary>
        /// isPlaying stays true once set, while in Unity it turns false when a clip that does not
        /// loop ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class ParticleSystem : Component
    {
        public float emissionRate = 10;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component { }

    public class Sprite : Object { }

    public class TextAsset : Object
    {
        public string text;
        public TextAsset(string text) => this.text = text;
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    public class AnimationCurve
    {
        Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) => this.keys = keys;

        // Cubic Hermite between neighbouring keys; keys made from (time, value) have flat
        // tangents, so the curve eases in and out of each key. Held outside the keys.
        public float Evaluate(float time)
        {
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
            {
                if (time > keys[i].time) continue;
                float s = (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
                return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * s * s * (3 - 2 * s);
            }
            return keys[keys.Length - 1].value;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
