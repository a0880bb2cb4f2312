// Stand-in for the Unity engine, which can't be had here: it is not Unity. It holds only the
// members that the game's scripts call, and PlayerLoop, the small loop that builds a scene through
// the host (the example, the tests), wakes its scripts and runs frames the way the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
    }

    /// <summary>Holds a rotation as its Euler angles in degrees.</summary>
    public struct Quaternion
    {
        internal Vector3 euler;
    }

    public static class Mathf
    {
        public static int Max(int a, int b) => Math.Max(a, b);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    /// <summary>Keeps ints in memory for the run; a key never set reads 0.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static KeyCode? pressed;

        public static bool GetKeyDown(KeyCode key) => pressed == key;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Material
    {
        public string name;
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal readonly GameObject parent;
        internal readonly List<GameObject> children = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        /// <summary>The host's call: a new object in the loaded scene, under parent if one is given.</summary>
        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
            parent?.children.Add(this);
            transform = new Transform { gameObject = this };
            PlayerLoop.objects.Add(this);
        }

        public GameObject gameObject => this;

        public bool activeInHierarchy => activeSelf && (parent == null || parent.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            PlayerLoop.Awaken();
            return component;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) PlayerLoop.Awaken();
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() =>
            GetComponent<T>() ?? children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        public T GetComponentInParent<T>() => GetComponent<T>() ?? (parent == null ? default : parent.GetComponentInParent<T>());
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        public bool CompareTag(string tag) => gameObject.tag == tag;

        public static void DontDestroyOnLoad(GameObject target) => PlayerLoop.kept.Add(target);

        public static void Destroy(GameObject target) => PlayerLoop.Remove(target);
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;

        public Quaternion rotation
        {
            get => new Quaternion { euler = eulerAngles };
            set => eulerAngles = value.euler;
        }

        /// <summary>Turns to face the target: yaw about y, and pitch about x (positive looks down).</summary>
        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            double yaw = Math.Atan2(d.x, d.z), pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z));
            eulerAngles = new Vector3(Degrees(pitch), Degrees(yaw), 0);
        }

        static float Degrees(double radians) => (float)((radians * 180 / Math.PI + 360) % 360);
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Collider : Component { }

    public class Animator : Component { }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        /// <summary>Unity's log: written to standard error, away from what a player sees.</summary>
        public static void print(object message) => Console.Error.WriteLine(message);

        public void StartCoroutine(IEnumerator routine) => PlayerLoop.Resume(this, routine);

        internal void Call(string message, params object[] args) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    /// <summary>
    /// The engine's loop, driven by the host. Boot builds the first scene; each Frame runs the
    /// host's input, Start where due, FixedUpdate (held while paused), the agents, Update and the
    /// coroutines whose wait is over, then carries out a requested scene load.
    /// </summary>
    public static class PlayerLoop
    {
        public const float step = 0.02f;
        public static int scene { get; private set; }
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines =
            new List<(MonoBehaviour, IEnumerator, float)>();
        static Action<int> build;
        static int? requested;
        static bool building;

        /// <summary>Starts the game anew: empty PlayerPrefs, time 0, and scene first built by builder.</summary>
        public static void Boot(Action<int> builder, int first)
        {
            build = builder;
            PlayerPrefs.ints.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            objects.Clear();
            kept.Clear();
            routines.Clear();
            Load(first);
        }

        internal static void Request(int index) => requested = index;

        static void Load(int index)
        {
            requested = null;
            Drop(o => !kept.Any(k => Within(o, k)));
            scene = index;
            building = true;
            build(index);
            building = false;
            Awaken();
        }

        internal static void Remove(GameObject target) => Drop(o => Within(o, target));

        static void Drop(Predicate<GameObject> gone)
        {
            objects.RemoveAll(gone);
            routines.RemoveAll(r => !objects.Contains(r.owner.gameObject));
        }

        static bool Within(GameObject o, GameObject ancestor) => o == ancestor || (o.parent != null && Within(o.parent, ancestor));

        /// <summary>Wakes each script whose object is active and that has not woken yet.</summary>
        internal static void Awaken()
        {
            if (building) return;
            foreach (var behaviour in Active<MonoBehaviour>())
                if (!behaviour.awoken && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.awoken = true;
                    behaviour.Call("Awake");
                }
        }

        static List<T> Active<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToList();

        static IEnumerable<MonoBehaviour> Woken() => Active<MonoBehaviour>().Where(b => b.awoken);

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        public static void Frame(Action input = null)
        {
            Time.time += step * Time.timeScale;
            input?.Invoke();
            foreach (var behaviour in Woken().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            if (Time.timeScale > 0)
                foreach (var behaviour in Woken()) behaviour.Call("FixedUpdate");
            foreach (var agent in Active<AI.NavMeshAgent>())
                agent.Move(step * Time.timeScale);
            foreach (var behaviour in Woken()) behaviour.Call("Update");
            Input.pressed = null;
            foreach (var due in routines.Where(r => r.at <= Time.time).ToList())
            {
                routines.Remove(due);
                Resume(due.owner, due.routine);
            }
            if (requested is int index) Load(index);
        }

        /// <summary>The host's key press, seen by Input.GetKeyDown for one frame.</summary>
        public static void Press(KeyCode key) => Frame(() => Input.pressed = key);

        /// <summary>What the physics engine does when collider enters target's trigger.</summary>
        public static void Trigger(GameObject target, Collider collider) =>
            Frame(() => target.components.OfType<MonoBehaviour>().ToList().ForEach(b => b.Call("OnTriggerEnter", collider)));
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Carried out after the frame, as the engine does.</summary>
        public static void LoadScene(int sceneBuildIndex) => PlayerLoop.Request(sceneBuildIndex);
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Component
    {
        public float speed = 3.5f;
        public bool isStopped;
        Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        /// <summary>Moves the object straight toward the destination; there is no mesh to path on.</summary>
        internal void Move(float seconds)
        {
            if (isStopped || !(destination is Vector3 to)) return;
            Vector3 from = transform.position, way = to - from;
            float distance = way.magnitude, travel = Math.Min(speed * seconds, distance);
            if (distance > 0)
                transform.position = new Vector3(from.x + way.x / distance * travel, from.y + way.y / distance * travel,
                    from.z + way.z / distance * travel);
        }
    }
}
