// A plain stand-in for Unity's UnityEngine, not Unity itself: only the types and members that the
// game's scripts and the host call, doing that work small and for real. Engine is the stand-in's
// own part: the host registers its scene builders there and runs frames through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string scene;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static string pending;
        static readonly List<(MonoBehaviour who, string method, float due, float repeat)> invokes = new List<(MonoBehaviour, string, float, float)>();
        static readonly List<(MonoBehaviour who, IEnumerator routine, float due)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static IEnumerable<GameObject> Active(IEnumerable<GameObject> objects = null) =>
            (objects ?? roots.ToList()).Where(g => g.activeSelf)
                .SelectMany(g => Active(g.transform.children.Select(t => t.gameObject).ToList()).Prepend(g));

        internal static void Invoke(MonoBehaviour who, string method, float delay, float repeat) =>
            invokes.Add((who, method, Time.time + delay, repeat));

        internal static void StartCoroutine(MonoBehaviour who, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((who, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        internal static void StopCoroutine(IEnumerator routine) => routines.RemoveAll(r => r.routine == routine);

        /// <summary>One frame of the given seconds, in Unity's order; a scene asked for loads at its end.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var b in StartAll().Where(b => b.gameObject.activeInHierarchy))
            {
                b.Send("Update");
                // OnAnimatorMove goes to each script on an object with an Animator right after
                // that script's Update; Unity sends it in the animation step that follows all
                // Update calls.
                if (b.GetComponent<Animator>() != null)
                    b.Send("OnAnimatorMove");
            }
            foreach (var call in invokes.Where(c => c.due <= Time.time).ToList())
            {
                invokes.Remove(call);
                if (call.repeat >= 0)
                    invokes.Add((call.who, call.method, call.due + call.repeat, call.repeat));
                call.who.Send(call.method);
            }
            foreach (var r in routines.Where(r => r.due <= Time.time).ToList())
            {
                routines.Remove(r);
                StartCoroutine(r.who, r.routine);
            }
            Triggers();
            Input.pressed.Clear();
            if (pending != null)
                Load(pending);
        }

        /// <summary>Start, once, on each active behaviour that has not started; returns them all.</summary>
        static List<MonoBehaviour> StartAll()
        {
            var behaviours = Active().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                b.Send("Start");
            }
            return behaviours;
        }

        /// <summary>
        /// Every pair of active colliders closer than their radii's sum sends OnTriggerEnter both
        /// ways, once per touch, with no Rigidbody or trigger flag needed and no Stay or Exit
        /// message. Unity sends trigger messages only where a trigger meets a body with a
        /// Rigidbody, and in its physics step before Update, not after it as here.
        /// </summary>
        static void Triggers()
        {
            var colliders = Active().Select(g => g.GetComponent<Collider>()).Where(c => c != null).ToList();
            var now = new HashSet<(Collider, Collider)>();
            var entered = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var pair = (colliders[i], colliders[j]);
                    if (Vector3.Distance(pair.Item1.transform.position, pair.Item2.transform.position) >= pair.Item1.radius + pair.Item2.radius)
                        continue;
                    now.Add(pair);
                    if (!touching.Contains(pair) && !touching.Contains((pair.Item2, pair.Item1)))
                        entered.Add(pair);
                }
            touching = now;
            foreach (var (a, b) in entered)
            {
                foreach (var script in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                    script.Send("OnTriggerEnter", b);
                foreach (var script in b.gameObject.components.OfType<MonoBehaviour>().ToList())
                    script.Send("OnTriggerEnter", a);
            }
        }

        /// <summary>Drops the scene's objects, invokes and coroutines, builds the named scene and starts it.</summary>
        public static void Load(string name)
        {
            pending = null;
            roots.Clear();
            invokes.Clear();
            routines.Clear();
            touching.Clear();
            scene = name;
            Console.WriteLine("Scene: " + name);
            scenes[name]();
            StartAll();
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
    }

    public enum Space { Self }
    public enum KeyCode { Escape }

    public static class Mathf
    {
        public static int CeilToInt(float f) => (int)MathF.Ceiling(f);
    }

    public class GameObject
    {
        public string name;
        /// <summary>
        /// Any string can be set as a tag and searched for, and an unknown tag just finds nothing;
        /// Unity throws for a tag the project does not define.
        /// </summary>
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.roots.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake or OnEnable is ever sent in this stub, while Unity calls Awake at once on a
            // new MonoBehaviour of an active object.
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            if (GetComponent<T>() is T found)
                return found;
            foreach (var child in transform.children.Where(t => t.gameObject.activeSelf))
                if (child.gameObject.GetComponentInChildren<T>() is T inChild)
                    return inChild;
            return default;
        }

        public static GameObject FindWithTag(string tag) => Engine.Active().FirstOrDefault(g => g.tag == tag);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal Transform parent;
        public Vector3 position;
        public Vector3 forward = Vector3.forward;

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public void SetParent(Transform newParent)
        {
            if (parent != null) parent.children.Remove(this); else Engine.roots.Remove(gameObject);
            parent = newParent;
            if (parent != null) parent.children.Add(this); else Engine.roots.Add(gameObject);
        }

        public void LookAt(Transform target)
        {
            var to = target.position - position;
            if (to.magnitude > 0)
                forward = to.normalized;
        }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 v, Space relativeTo)
        {
            var right = Vector3.Cross(Vector3.up, forward).normalized;
            if (right.magnitude == 0)
                right = new Vector3(1, 0, 0);
            position += right * v.x + Vector3.Cross(forward, right) * v.y + forward * v.z;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public static void print(object message) => Console.WriteLine(message);
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Invoke(this, methodName, time, repeatRate);
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopCoroutine(IEnumerator routine) => Engine.StopCoroutine(routine);

        /// <summary>Calls a method by name, private ones too, as Unity calls Start, Update and the rest.</summary>
        internal void Send(string method, params object[] args) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        public static float time;
    }

    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();
        static string file;

        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
        public static IEnumerable<string> Lines() => values.Select(p => p.Key + "=" + p.Value);

        public static void Save()
        {
            if (file != null)
                File.WriteAllLines(file, Lines());
        }

        /// <summary>The host's part: reads the prefs from the file that Save() then writes.</summary>
        public static void Load(string path)
        {
            file = path;
            if (File.Exists(path))
                foreach (var line in File.ReadAllLines(path).Select(l => l.Split('=')))
                    values[line[0]] = int.Parse(line[1]);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        /// <summary>The host's part: the key is down for the next frame.</summary>
        public static void Press(KeyCode key) => pressed.Add(key);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    }

    public static class Application
    {
        /// <summary>Set by Quit; the host reads it and stops.</summary>
        public static bool quit;
        public static void OpenURL(string url) => Console.WriteLine("Open URL: " + url);
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);

        public static void Quit()
        {
            quit = true;
            Console.WriteLine("Quit");
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1;
    }

    public class AudioClip
    {
        public string name;
    }

    public class Sprite
    {
        public string name;
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) =>
            Console.WriteLine(AudioListener.pause ? "Sound paused: " + clip?.name : "Sound: " + clip?.name);
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Animator : Component
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public float GetFloat(string name) => floats.TryGetValue(name, out var value) ? value : 0;
        public void SetFloat(string name, float value) => floats[name] = value;
    }

    /// <summary>A sphere of the given radius around the object's position.</summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() => listeners.ToList().ForEach(call => call());
    }
}
