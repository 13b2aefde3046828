// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement, UnityEngine.UI): a plain
// player loop, object hierarchy, input, 2D trigger physics and placeholder resources, holding only
// what src/ and player/ call. It draws nothing and plays no sound; Engine is the host's side of it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static void Destroy(Object obj) => Engine.doomed.Add(obj);
        /// <summary>
        /// Only a GameObject is accepted here, so a component throws at the cast. Unity keeps that
        /// component's GameObject instead.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).persistent = true;

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool persistent;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Unlike Unity, no OnEnable or OnDisable is sent.
        /// </summary>
        public void SetActive(bool value) => active = value;

        /// <summary>
        /// The name is matched whole and the first active object in creation order wins. Unity
        /// reads a name containing '/' as a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(need.type.IsInstanceOfType))
                    AddComponent(need.type);
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            // Awake runs at once even on an inactive object, and no OnEnable follows. Unity holds
            // Awake back until the object is activated.
            Engine.Call(component, "Awake");
            return component;
        }

        public void SendMessage(string methodName) => Engine.Send(this, methodName);
        public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, value);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Unlike Unity, setting this sends no OnEnable or OnDisable.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            Engine.Resume(coroutine);
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine) => Engine.coroutines.Remove(routine);

        public void Invoke(string methodName, float time) =>
            Engine.invokes.Add((this, methodName, Engine.now + time));

        public static void print(object message) => Debug.Log(message);
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal double at;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        // Parent rotation and scale are not applied: world and local angles are the same.
        public Quaternion localRotation { get; set; }
        public Quaternion rotation { get => localRotation; set => localRotation = value; }
        public Vector3 eulerAngles => rotation.eulerAngles;
        /// <summary>
        /// Only the z angle is used, so this is the x axis turned in the plane. Unity applies the
        /// whole rotation.
        /// </summary>
        public Vector3 right => new Vector3(MathF.Cos(rotation.eulerAngles.z * MathF.PI / 180), MathF.Sin(rotation.eulerAngles.z * MathF.PI / 180), 0);

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        // Keeps the world position, as Unity does.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        internal List<Transform> Children => children;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => default;
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
        public static Vector3 ClampMagnitude(Vector3 v, float max) => v.magnitude > max ? v * (max / v.magnitude) : v;
        public override string ToString() => FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})");
    }

    // Holds Euler angles; eulerAngles reads them in 0..360.
    public struct Quaternion
    {
        Vector3 euler;
        public Vector3 eulerAngles => new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z));
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { euler = new Vector3(x, y, z) };
        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);
        static float Wrap(float angle) => (angle % 360 + 360) % 360;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public const float Rad2Deg = 180 / MathF.PI;
        public static float Atan2(float y, float x) => MathF.Atan2(y, x);
        public static float DeltaAngle(float current, float target)
        {
            float delta = ((target - current) % 360 + 360) % 360;
            return delta > 180 ? delta - 360 : delta;
        }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => source.Next(minInclusive, maxExclusive);
        public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
    }

    public static class Time
    {
        /// <summary>
        /// Every frame lasts exactly 1/60 s, where Unity measures each frame's length.
        /// </summary>
        public static float deltaTime => 1f / 60;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public enum ScreenOrientation { Landscape, LandscapeLeft }

    public static class Screen
    {
        public static ScreenOrientation orientation { get; set; }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKeyUp(KeyCode key) => Engine.keyUp == key;
    }

    // Maps screen to world one to one.
    public sealed class Camera
    {
        /// <summary>
        /// This is never null, while Unity gives null when no camera is tagged MainCamera.
        /// </summary>
        public static Camera main { get; } = new Camera();
        public float aspect { get; set; } = 1.5f;
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
        public Vector3 WorldToScreenPoint(Vector3 position) => position;
    }

    public class Sprite : Object { }
    public class Texture2D : Object { }
    public class AudioClip : Object { }

    public class SpriteRenderer : Component
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
        public Sprite sprite { get; set; }
        public int sortingOrder { get; set; }
        public Vector2 size { get; set; }
    }

    public class Animator : Behaviour
    {
        public string state { get; private set; }
        public void Rebind() => state = null;
        public void Play(string stateName) => state = stateName;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) { }
    }

    // Mouse events reach an object only through an enabled BoxCollider.
    public class BoxCollider : Component
    {
        public bool enabled { get; set; } = true;
    }

    // A box of this size around the object's world position, for the plain trigger physics.
    public class Collider2D : Behaviour
    {
        /// <summary>
        /// Unity's Collider2D itself has no size; there the box size belongs to BoxCollider2D.
        /// </summary>
        public Vector2 size { get; set; } = new Vector2(1, 1);
    }

    public static class Resources
    {
        // A Sprite named after the file when Resources/<path>.png ships beside the game.
        public static T Load<T>(string path) where T : Object, new() =>
            File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new T { name = Path.GetFileName(path) } : null;
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) => this.type = type;
    }

    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public sealed class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    /// <summary>
    /// The host's side of the engine: scene builders by build index, the player loop and input.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        internal static double now;
        internal static KeyCode keyUp;
        static KeyCode keySent;
        static int frame;
        static int? sceneToLoad;
        static GameObject held;

        public static int LoadedScene { get; private set; } = -1;
        public static event Action<int> SceneLoaded;
        public static IEnumerable<GameObject> Objects => objects;

        public static void Register(int buildIndex, Action build) => builders[buildIndex] = build;

        internal static void RequestLoad(int buildIndex) => sceneToLoad = buildIndex;

        /// <summary>Destroys every scene object now and builds the scene registered for the index.</summary>
        public static void Load(int buildIndex)
        {
            foreach (var root in objects.Where(o => !o.persistent && o.transform.parent == null).ToList())
                Kill(root);
            touching.Clear();
            held = null;
            sceneToLoad = null;
            LoadedScene = buildIndex;
            if (builders.TryGetValue(buildIndex, out var build))
                build();
            SceneLoaded?.Invoke(buildIndex);
        }

        public static void Frame()
        {
            frame++;
            now += Time.deltaTime;
            keyUp = keySent;
            keySent = KeyCode.None;
            var behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in behaviours.Where(Live).ToList())
                if (!b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            Physics();
            foreach (var b in behaviours)
                if (b.started && Live(b))
                    Call(b, "Update");
            // Coroutines stop only when their owner is destroyed. Unity also stops them when the
            // owner's GameObject is deactivated.
            foreach (var c in coroutines.ToList())
                if (c.owner.destroyed)
                    coroutines.Remove(c);
                else if (coroutines.Contains(c) && frame >= c.frame && now >= c.at - 1e-6)
                    Resume(c);
            foreach (var i in invokes.ToList())
                if (i.owner.destroyed || now >= i.at - 1e-6)
                {
                    invokes.Remove(i);
                    if (!i.owner.destroyed)
                        Call(i.owner, i.method);
                }
            keyUp = KeyCode.None;
            while (doomed.Count > 0)
            {
                var list = doomed.ToList();
                doomed.Clear();
                list.ForEach(Kill);
            }
            if (sceneToLoad is int index)
                Load(index);
        }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / Time.deltaTime); n > 0; n--)
                Frame();
        }

        public static void Press(GameObject target, Vector3 at)
        {
            Input.mousePosition = at;
            held = target;
            Mouse("OnMouseDown");
        }

        public static void Move(Vector3 to)
        {
            Input.mousePosition = to;
            Mouse("OnMouseDrag");
        }

        public static void Release()
        {
            Mouse("OnMouseUp");
            held = null;
        }

        public static void Tap(GameObject target)
        {
            Press(target, target.transform.position);
            Frame();
            Release();
            Frame();
        }

        /// <summary>Presses at the object, moves the pointer to the point in ten frames, releases.</summary>
        public static void Drag(GameObject target, Vector3 to)
        {
            var from = target.transform.position;
            Press(target, from);
            Frame();
            for (int i = 1; i <= 10; i++)
            {
                Move(from + (to - from) * (i / 10f));
                Frame();
            }
            Release();
            Frame();
        }

        /// <summary>GetKeyUp answers true for this key during the next frame, which runs now.</summary>
        public static void Key(KeyCode key)
        {
            keySent = key;
            Frame();
        }

        static bool Live(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        /// <summary>
        /// Mouse events go to the object passed to Press, not to one found under the pointer.
        /// OnMouseDrag comes only on Move, while Unity sends it every frame the button is held.
        /// </summary>
        static void Mouse(string message)
        {
            if (held != null && held.activeInHierarchy && held.components.OfType<BoxCollider>().Any(c => c.enabled))
                Send(held, message);
        }

        /// <summary>
        /// Boxes are compared at world positions with sizes that ignore scale and rotation, and no
        /// Rigidbody2D is needed. Only OnTriggerEnter2D is sent, never Stay or Exit. In Unity
        /// collider sizes scale with the transform, and trigger messages need a Rigidbody2D on one
        /// side.
        /// </summary>
        static void Physics()
        {
            var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
            var overlapping = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Vector3 pa = a.transform.position, pb = b.transform.position;
                    if (Math.Abs(pa.x - pb.x) >= (a.size.x + b.size.x) / 2 || Math.Abs(pa.y - pb.y) >= (a.size.y + b.size.y) / 2)
                        continue;
                    overlapping.Add((a, b));
                    if (touching.Contains((a, b)))
                        continue;
                    Send(a.gameObject, "OnTriggerEnter2D", b);
                    Send(b.gameObject, "OnTriggerEnter2D", a);
                }
            touching = overlapping;
        }

        internal static void Resume(Coroutine c)
        {
            if (!c.routine.MoveNext())
            {
                coroutines.Remove(c);
                return;
            }
            c.frame = frame + 1;
            c.at = now + (c.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            if (!coroutines.Contains(c))
                coroutines.Add(c);
        }

        /// <summary>
        /// Unlike Unity, destroyed objects get no OnDisable or OnDestroy.
        /// </summary>
        static void Kill(Object obj)
        {
            if (obj == null)
                return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.Children.ToList())
                    Kill(child.gameObject);
                go.transform.parent = null;
                go.components.ForEach(c => c.destroyed = true);
                objects.Remove(go);
            }
            else
                ((Component)obj).gameObject.components.Remove((Component)obj);
            obj.destroyed = true;
        }

        /// <summary>
        /// A message that no component handles is dropped silently. Unity's SendMessage by default
        /// logs an error when there is no receiver.
        /// </summary>
        internal static void Send(GameObject target, string method, params object[] args)
        {
            foreach (var b in target.components.OfType<MonoBehaviour>().ToList())
                Call(b, method, args);
        }

        /// <summary>Calls a method by name, private ones too; a missing method is skipped.</summary>
        internal static void Call(object target, string name, params object[] args)
        {
            var key = (target.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out var method))
            {
                for (var type = key.Item1; type != null && method == null; type = type.BaseType)
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                methods[key] = method;
            }
            try
            {
                method?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // As in Unity, the scene changes at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) => Engine.RequestLoad(sceneBuildIndex);
    }
}

namespace UnityEngine.UI
{
    // The game only names this namespace in a using.
    internal static class Namespace { }
}
