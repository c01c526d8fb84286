// Stand-in for the Unity engine (UnityEngine): objects, components and transforms, behaviours with their
// messages and coroutines, time, logging, and the physics, animation, camera, canvas group and audio
// components that the project uses. It renders, simulates and sounds nothing. For the host's part,
// Host.PlayFrame plays one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
    }

    public sealed class GameObject : Object
    {
        private readonly List<Component> _components = new List<Component>();

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            AddComponent<Transform>();
            Host.Objects.Add(this);
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>Awake runs on the components that this makes active for the first time.</summary>
        public void SetActive(bool value)
        {
            // Sends no OnEnable or OnDisable, unlike Unity, which sends them when an object's
            // active state in the hierarchy changes.
            activeSelf = value;
            foreach (var component in GetComponentsInChildren<Component>()) component.AwakeOnce();
        }

        /// <summary>Adds the components that the type requires first, unless it is one of them, as the engine does.</summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!required.m_Type0.IsAssignableFrom(type) && _components.All(c => !required.m_Type0.IsInstanceOfType(c)))
                    AddComponent(required.m_Type0);
            // DisallowMultipleComponent is not checked in this stub, unlike Unity, which refuses a
            // second such component on the same object.
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            _components.Add(component);
            if (component is Transform t) transform = t;
            if (activeInHierarchy) component.AwakeOnce();
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public T GetComponent<T>() => _components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => _components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
            Tree().Where(o => includeInactive || o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToArray();

        public T GetComponentInParent<T>()
        {
            // Inactive parents are searched too in this stub, unlike Unity, whose default skips
            // components on inactive objects.
            for (var t = transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<T>() is T found) return found;
            return default;
        }

        private IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.Children.SelectMany(c => c.gameObject.Tree()));
    }

    public class Component : Object
    {
        private bool _awoken;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

        internal void AwakeOnce()
        {
            if (_awoken) return;
            _awoken = true;
            Host.Send(this, "Awake");
        }
    }

    public class Transform : Component
    {
        private Transform _parent;
        internal readonly List<Transform> Children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;
        /// <summary>
        /// Read-only in this stub, unlike Unity, where it can also be set.
        /// </summary>
        public Vector3 localEulerAngles => localRotation.eulerAngles;

        public Transform parent
        {
            get => _parent;
            // Keeps the local pose, so the world pose follows the new parent, unlike Unity, where
            // setting parent keeps the world pose.
            set
            {
                _parent?.Children.Remove(this);
                _parent = value;
                value?.Children.Add(this);
            }
        }

        /// <summary>World pose through the parents' positions and rotations; the stand-in leaves scale out.</summary>
        public Vector3 position
        {
            get => _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition;
            set => localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
        }

        public Quaternion rotation
        {
            get => _parent == null ? localRotation : _parent.rotation * localRotation;
            set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
        }

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    public class Behaviour : Component
    {
        internal bool started;

        /// <summary>
        /// Only sets the flag, unlike Unity, which sends OnEnable or OnDisable.
        /// </summary>
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Coroutines here belong to no object and keep running when it is made inactive, unlike
        /// Unity, which stops them then.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) => Host.Start(routine);
        public void StopCoroutine(IEnumerator routine) => Host.Coroutines.RemoveAll(c => c.Routine == routine);
    }

    public sealed class Coroutine
    {
        private readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        private float _resumeAt;
        internal readonly IEnumerator Routine;
        internal readonly int StartFrame;

        internal Coroutine(IEnumerator routine, int startFrame)
        {
            Routine = routine;
            StartFrame = startFrame;
            _stack.Push(routine);
        }

        /// <summary>Runs to the next yield: null waits a frame, an IEnumerator runs nested, WaitForSeconds waits its time.</summary>
        internal bool Step()
        {
            if (Time.time < _resumeAt) return true;
            while (_stack.Count > 0)
            {
                var top = _stack.Peek();
                if (!top.MoveNext())
                {
                    _stack.Pop();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    _stack.Push(nested);
                    continue;
                }
                if (top.Current is WaitForSeconds wait) _resumeAt = Time.time + wait.Seconds;
                return true;
            }
            return false;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    /// <summary>Stand-in only: the host's part of the engine's player loop.</summary>
    public static class Host
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
        private static readonly Dictionary<(Type, string), MethodInfo> Messages = new Dictionary<(Type, string), MethodInfo>();
        internal static int Frame;

        /// <summary>
        /// Plays a frame of the given length: Start for behaviours not yet started, FixedUpdate, Update, then a
        /// step of every coroutine that was running before this frame; only enabled behaviours of active objects.
        /// </summary>
        public static void PlayFrame(float seconds)
        {
            Frame++;
            Time.deltaTime = seconds;
            Time.time += seconds;
            var behaviours = Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Behaviour>()).ToList();
            foreach (var b in behaviours.Where(b => b.enabled && !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            // FixedUpdate runs exactly once per played frame, unlike Unity, which runs it on a
            // fixed time step, zero or more times a frame.
            foreach (var b in behaviours.Where(b => b.enabled)) Send(b, "FixedUpdate");
            foreach (var b in behaviours.Where(b => b.enabled)) Send(b, "Update");
            foreach (var c in Coroutines.Where(c => c.StartFrame < Frame).ToList())
                if (Coroutines.Contains(c)) Run(c);
        }

        internal static Coroutine Start(IEnumerator routine)
        {
            var coroutine = new Coroutine(routine, Frame);
            Coroutines.Add(coroutine);
            Run(coroutine);
            return coroutine;
        }

        private static void Run(Coroutine coroutine)
        {
            try
            {
                if (!coroutine.Step()) Coroutines.Remove(coroutine);
            }
            catch (Exception e)
            {
                Coroutines.Remove(coroutine);
                Debug.LogError(e);
            }
        }

        /// <summary>Calls a message, private ones too, as the engine does; an exception is logged.</summary>
        internal static void Send(Component component, string message)
        {
            var key = (component.GetType(), message);
            if (!Messages.TryGetValue(key, out var method))
            {
                for (var t = key.Item1; t != null && method == null; t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                Messages[key] = method;
            }
            try
            {
                method?.Invoke(component, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException, component);
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void LogError(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message, Object context) => Console.Error.WriteLine($"{context?.name}: {message}");
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Joint : Component
    {
        public Vector3 anchor { get; set; }
        public Vector3 connectedAnchor { get; set; }
    }

    public class Animator : Behaviour
    {
    }

    /// <summary>
    /// main ignores tags in this stub, unlike Unity, which returns the first enabled camera tagged
    /// MainCamera.
    /// </summary>
    public class Camera : Behaviour
    {
        /// <summary>The first enabled camera of an active object.</summary>
        public static Camera main => Host.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Camera>()).FirstOrDefault(c => c.enabled);
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
    }

    public sealed class AudioClip : Object
    {
        private AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public float length { get; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip(name, lengthSamples / (float)frequency);
    }

    /// <summary>Plays its clip, once or looped, and one-shot clips over it, in time with the frames.</summary>
    public class AudioSource : Behaviour
    {
        private bool _playing;
        private float _time;
        private float _oneShotTime;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying => _playing || oneShot != null;

        /// <summary>Stand-in only: the clip that PlayOneShot sounds, until it ends.</summary>
        public AudioClip oneShot { get; private set; }

        public void Play()
        {
            _playing = clip != null;
            _time = 0f;
        }

        /// <summary>
        /// Keeps only the latest one-shot clip, unlike Unity, where several one-shots can sound
        /// over each other.
        /// </summary>
        public void PlayOneShot(AudioClip oneShotClip)
        {
            oneShot = oneShotClip;
            _oneShotTime = 0f;
        }

        public void Stop()
        {
            _playing = false;
            oneShot = null;
        }

        private void Update()
        {
            if (oneShot != null && (_oneShotTime += Time.deltaTime) >= oneShot.length) oneShot = null;
            if (_playing && (_time += Time.deltaTime) >= clip.length)
            {
                _time -= clip.length;
                _playing = loop;
            }
        }
    }

    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// Holds a single type, unlike Unity, whose attribute also has m_Type1 and m_Type2 and
        /// constructors for up to three types.
        /// </summary>
        public readonly Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }

    public sealed class DisallowMultipleComponent : Attribute
    {
    }

    public sealed class HelpURLAttribute : Attribute
    {
        public HelpURLAttribute(string url)
        {
        }
    }

    public sealed class SerializeField : Attribute
    {
    }
}
