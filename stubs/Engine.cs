// Stand-in for the Unity engine's core (UnityEngine), which does not run here: objects, components, the
// frame loop, time, input, logs, settings. Host, its own, lets the host reset the scene and run frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;
using UnitySampleAssets.CrossPlatformInput;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // False when the object is null, as in Unity.
        public static implicit operator bool(Object o)
        {
            return (object)o != null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(Tuple.Create(this, methodName, Host.time + time));
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public void SetActive(bool value)
        {
            active = value;
        }

        // Awake runs here, as in Unity.
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            Host.Call(c, "Awake");
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // Calls the method of that name on every script of this object.
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
            {
                // A method that no script has is skipped silently here, unlike Unity's default,
                // which logs that there is no receiver.
                Host.Call(b, methodName, value);
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        /// <summary>
        /// A plain field: assigning it keeps localPosition and localRotation, so the world pose
        /// moves with the new parent, unlike Unity, where setting parent keeps the world pose.
        /// </summary>
        public Transform parent;

        public Vector3 position
        {
            // No scale is applied here, unlike Unity, which also multiplies by the parent's scale.
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 up { get { return rotation * Vector3.up; } }

        public void LookAt(Transform target)
        {
            rotation = Quaternion.LookRotation(target.position - position);
        }

        // Degrees about the local axes.
        public void Rotate(float x, float y, float z)
        {
            localRotation = localRotation * Quaternion.Euler(x, y, z);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            return Quaternion.Inverse(rotation) * (point - position);
        }
    }

    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Tuple<MonoBehaviour, string, double>> invokes = new List<Tuple<MonoBehaviour, string, double>>();
        internal static double time;
        private static int frame;

        // A clean scene: no objects, time 0, no input, nothing saved or loaded.
        public static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            time = frame = 0;
            Input.held.Clear();
            Input.before.Clear();
            CrossPlatformInputManager.axes.Clear();
            PlayerPrefs.values.Clear();
            Application.loadedLevelName = "";
            Advertisement.isInitialized = false;
            Screen.sleepTimeout = -2;
            Physics.floor = new GameObject("Floor");
        }

        // One frame: Start, FixedUpdate, physics step, Update, LateUpdate, due Invoke calls.
        public static void Frame()
        {
            foreach (MonoBehaviour b in Live().Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            Send("FixedUpdate");
            foreach (Rigidbody body in Active<Rigidbody>())
            {
                body.Step(Time.fixedDeltaTime);
            }
            Send("Update");
            Send("LateUpdate");
            time = ++frame * 0.02;
            foreach (var due in invokes.Where(i => i.Item3 <= time + 1e-9).ToArray())
            {
                invokes.Remove(due);
                Call(due.Item1, due.Item2);
            }
            Input.before = new HashSet<KeyCode>(Input.held);
        }

        // The components of active objects.
        private static T[] Active<T>()
        {
            // Only each object's own active flag counts here: a child of an inactive parent still
            // runs, unlike Unity, where it is inactive in the hierarchy.
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();
        }

        // The enabled scripts of active objects.
        private static MonoBehaviour[] Live()
        {
            return Active<MonoBehaviour>().Where(b => b.enabled).ToArray();
        }

        private static void Send(string methodName)
        {
            foreach (MonoBehaviour b in Live())
            {
                Call(b, methodName);
            }
        }

        // Finds the method by name, private ones too; one without parameters is called without them.
        internal static void Call(Component c, string methodName, params object[] args)
        {
            MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
            {
                m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
            }
        }
    }

    public static class Time
    {
        public static float time { get { return (float)Host.time; } }
        /// <summary>
        /// Fixed at 0.02 here, unlike Unity, where deltaTime is the length of the last frame.
        /// </summary>
        public static float deltaTime { get { return 0.02f; } }
        public static float fixedDeltaTime { get { return 0.02f; } }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        // There is no renderer here: the ray is not drawn.
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout = -2;    // the system's setting
    }

    // Kept in memory.
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static int GetInt(string key) { return values.ContainsKey(key) ? (int)values[key] : 0; }
        public static string GetString(string key) { return values.ContainsKey(key) ? (string)values[key] : ""; }
    }

    public static class Application
    {
        public static string loadedLevelName = "";

        public static void LoadLevel(string name)
        {
            // Only records and logs the name; unlike Unity, no scene is loaded and no object is
            // destroyed.
            loadedLevelName = name;
            Debug.Log("Level loaded: " + name);
        }
    }

    public enum KeyCode
    {
        /// <summary>
        /// Numbered 0 to 9 in this order, unlike Unity, where Space, for one, is 32 and the list is
        /// far longer.
        /// </summary>
        None, Space, LeftShift, W, S, A, D, Q, E, UpArrow
    }

    public static class Input
    {
        // The keys held this frame: the host sets them.
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> before = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        // True in the frame the key went down.
        public static bool GetKeyDown(KeyCode key)
        {
            return held.Contains(key) && !before.Contains(key);
        }
    }

    public class Event
    {
        public KeyCode keyCode;

        // The key that went down this frame, else None.
        public static Event current { get { return new Event { keyCode = Input.held.FirstOrDefault(k => !Input.before.Contains(k)) }; } }
    }
}
