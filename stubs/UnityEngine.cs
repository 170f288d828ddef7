// Stand-in for the Unity engine (UnityEngine): not Unity, only the members that src/, AdsManager and
// host/ call, run the way the engine runs them. There is no rendering and no physics: the host tells
// Engine which objects touch, and Engine runs the frames and calls the scripts' messages by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed, kept;

        /// <summary>
        /// Destroying a component here only marks it: it stays on its object and keeps getting
        /// messages. Unity removes the component at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj) { Engine.doomed.Add(obj); }

        public static void DontDestroyOnLoad(Object target) { target.kept = true; }
    }

    public class GameObject : Object
    {
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !Gone && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool Gone => destroyed || (transform.parent != null && transform.parent.gameObject.Gone);
        internal bool Kept => kept || (transform.parent != null && transform.parent.gameObject.Kept);

        public void SetActive(bool value) { active = value; }

        /// <summary>
        /// Awake here waits for the next Engine.Begin, unlike Unity, which runs Awake inside
        /// AddComponent when the object is active.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this, name = name };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time) { Engine.Later(this, time, () => Engine.Send(this, methodName)); }
    }

    public class Transform : Component
    {
        /// <summary>
        /// Position here is a plain field that does not follow the parent, unlike Unity, where a
        /// child's world position moves with its parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Transform parent;

        public Vector3 localEulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }

        public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
        internal N.Vector3 V => new N.Vector3(x, y, z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.V - b.V);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.V * d);
        public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a.V, b.V);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var to = target.V - current.V;
            float length = to.Length();
            return length <= maxDistanceDelta || length == 0 ? target : new Vector3(current.V + to / length * maxDistanceDelta);
        }

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    /// <summary>Rotations as Unity composes them: Euler angles in degrees, Z first, then X, then Y.</summary>
    public struct Quaternion
    {
        public float x, y, z, w;
        const float Deg = MathF.PI / 180f;
        internal Quaternion(N.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }
        N.Quaternion Q => new N.Quaternion(x, y, z, w);

        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);
        public static Quaternion Euler(Vector3 e) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll(e.y * Deg, e.x * Deg, e.z * Deg));
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.Q * b.Q);
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Slerp(a.Q, b.Q, Math.Clamp(t, 0f, 1f)));

        public static Quaternion LookRotation(Vector3 forward)
        {
            var f = N.Vector3.Normalize(forward.V);
            return Euler(new Vector3(MathF.Asin(-f.Y) / Deg, MathF.Atan2(f.X, f.Z) / Deg, 0));
        }

        public Vector3 eulerAngles
        {
            get
            {
                var f = N.Vector3.Transform(N.Vector3.UnitZ, Q);
                var right = N.Vector3.Transform(N.Vector3.UnitX, Q);
                var up = N.Vector3.Transform(N.Vector3.UnitY, Q);
                return new Vector3(Degrees(MathF.Asin(Math.Clamp(-f.Y, -1f, 1f))), Degrees(MathF.Atan2(f.X, f.Z)), Degrees(MathF.Atan2(right.Y, up.Y)));
            }
        }

        static float Degrees(float radians) { float d = radians / Deg % 360f; return d < 0 ? d + 360f : d + 0f; }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        /// <summary>
        /// Every frame here lasts a fixed 0.02 s times timeScale, unlike Unity, where deltaTime
        /// follows real frame time.
        /// </summary>
        public static float deltaTime => Engine.Step * timeScale;
    }

    public enum KeyCode { O }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) { ints[key] = value; }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(int index) { Engine.pendingLoad = index; }
        /// <summary>
        /// The address is only printed here; Unity opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("open URL " + url); }
        /// <summary>
        /// Quit here only sets the flag that ends the host's command loop.
        /// </summary>
        public static void Quit() { Engine.quit = true; }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject { get; }
        internal Collision(GameObject other) { gameObject = other; }
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    public class Animation : Behaviour { }

    public class Animator : Behaviour { }

    /// <summary>
    /// The stand-in's frame loop, driven by the host: Awake, Start (a coroutine when it returns
    /// IEnumerator), trigger stays, Update, due Invokes and coroutines, then Destroy and LoadLevel at the
    /// end of the frame. Time runs in fixed steps scaled by Time.timeScale.
    /// </summary>
    internal static class Engine
    {
        internal const float Step = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly List<(GameObject zone, GameObject other)> stays = new List<(GameObject, GameObject)>();
        static readonly List<(MonoBehaviour owner, double due, Action action)> timers = new List<(MonoBehaviour, double, Action)>();
        static double time;
        internal static int? pendingLoad;
        internal static bool quit;
        internal static Action<int> buildScene;

        static IEnumerable<MonoBehaviour> Live() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        internal static void Load(int index)
        {
            foreach (var o in objects.Where(o => !o.Kept)) o.destroyed = true;
            Sweep();
            Application.loadedLevel = index;
            buildScene(index);
            Begin();
        }

        /// <summary>Awake on newly active scripts, then Start on those that haven't started.</summary>
        static void Begin()
        {
            foreach (var b in Live().Where(b => !b.awoken)) { b.awoken = true; Send(b, "Awake"); }
            foreach (var b in Live().Where(b => b.enabled && !b.started))
            {
                b.started = true;
                if (Send(b, "Start") is IEnumerator routine) Resume(b, routine);
            }
        }

        internal static void Frame()
        {
            Begin();
            time += Step * Time.timeScale;
            foreach (var (zone, other) in stays.ToList()) Touch(zone, other, "OnTriggerStay");
            foreach (var b in Live().Where(b => b.enabled && b.started)) Send(b, "Update");
            foreach (var t in timers.Where(t => t.due <= time + 1e-6).ToList())
            {
                timers.Remove(t);
                t.action();
            }
            keys.Clear();
            foreach (var o in doomed) o.destroyed = true;
            doomed.Clear();
            Sweep();
            if (pendingLoad is int index) { pendingLoad = null; Load(index); }
        }

        static void Sweep()
        {
            objects.RemoveAll(o => o.Gone);
            stays.RemoveAll(s => s.zone.Gone || s.other.Gone);
            timers.RemoveAll(t => t.owner.gameObject.Gone);
        }

        internal static void Later(MonoBehaviour owner, float seconds, Action action) { timers.Add((owner, time + seconds, action)); }

        static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext()) Later(owner, (routine.Current as WaitForSeconds)?.seconds ?? 0, () => Resume(owner, routine));
            }
            catch (Exception e) { Debug.Log(e); }
        }

        /// <summary>Calls a message by name, private ones too; an exception is logged and play goes on.</summary>
        internal static object Send(MonoBehaviour b, string method, params object[] args)
        {
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return null;
            try { return m.Invoke(b, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); return null; }
        }

        static void SendAll(GameObject target, string method, object arg)
        {
            if (!target.activeInHierarchy) return;
            foreach (var b in target.components.OfType<MonoBehaviour>().ToList()) Send(b, method, arg);
        }

        static void Touch(GameObject zone, GameObject other, string message)
        {
            SendAll(zone, message, other.GetComponent<Collider>());
            SendAll(other, message, zone.GetComponent<Collider>());
        }

        /// <summary>
        /// Any pair of objects gets trigger and collision messages here. In Unity one of the pair
        /// must carry a Rigidbody.
        /// </summary>
        internal static void Enter(GameObject zone, GameObject other) { stays.Add((zone, other)); Touch(zone, other, "OnTriggerEnter"); }

        internal static void Exit(GameObject zone, GameObject other) { stays.Remove((zone, other)); Touch(zone, other, "OnTriggerExit"); }

        internal static void Hit(GameObject target, GameObject other)
        {
            SendAll(target, "OnCollisionEnter", new Collision(other));
            SendAll(other, "OnCollisionEnter", new Collision(target));
        }
    }
}
