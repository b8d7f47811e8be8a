// Stand-in for the Unity engine (UnityEngine), which can't be had here: not the engine, only the members
// that the scripts call, and Host, the part of Unity that loads and drives a scene, frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object equals null.
        public static bool operator ==(Object a, Object b) =>
            ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static Object FindObjectOfType(Type type) => Host.Found(type).FirstOrDefault();
        public static T FindObjectOfType<T>() where T : Object => Host.Found(typeof(T)).OfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Host.Found(typeof(T)).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            // Every object gets a RectTransform here, whereas a new GameObject in Unity has a
            // plain Transform.
            transform = new RectTransform { gameObject = this };
            Host.objects.Add(this);
            foreach (var type in components) AddComponent(type);
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy && component is MonoBehaviour behaviour) Host.Enable(behaviour);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() => transform is T t ? t : components.OfType<T>().FirstOrDefault();

        // Awake (the first time) and OnEnable, or OnDisable, on what this turns on or off, children too.
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Switch(value);
        }

        void Switch(bool on)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                if (on) Host.Enable(behaviour); else Host.Send(behaviour, "OnDisable");
            }
            foreach (var child in transform.children.Where(c => c.gameObject.activeSelf).ToList()) child.gameObject.Switch(on);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        /// <summary>
        /// Read back as set: after -90 it gives -90, whereas Unity gives angles normalised to
        /// 0–360, in this case 270.
        /// </summary>
        public Vector3 localEulerAngles;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Transform parent
        {
            get => parentTransform;
            // Only moves the transform between child lists, and local position, scale and rotation
            // stay as they were; Unity's parent setter keeps the world position and changes them.
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
    }

    public class RectTransform : Transform
    {
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        internal virtual void AfterStart()
        {
        }

        public void StartCoroutine(IEnumerator routine) => Host.Step(new Host.Routine { owner = this, routine = routine });
        public void StopAllCoroutines() => Host.routines.RemoveAll(r => ReferenceEquals(r.owner, this));
        public static void print(object message) => Debug.Log(message);
    }

    // What Unity does as the host of a scene: wakes, starts and updates the behaviours, and quits.
    public static class Host
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public float at;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Routine> routines = new List<Routine>();

        internal static IEnumerable<Component> Found(Type type) =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToList();

        static List<MonoBehaviour> Active() => Found(typeof(MonoBehaviour)).Cast<MonoBehaviour>().ToList();

        // Calls a message by name, as Unity does: private ones too, and one declared on a base class.
        internal static void Send(MonoBehaviour behaviour, string message)
        {
            for (var type = behaviour.GetType(); type != null; type = type.BaseType)
            {
                var method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }

        internal static void Enable(MonoBehaviour behaviour)
        {
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            Send(behaviour, "OnEnable");
        }

        internal static void Step(Routine r)
        {
            routines.Remove(r);
            if (r.routine.MoveNext())
            {
                r.at = Time.timeSinceLevelLoad + ((r.routine.Current as WaitForSeconds)?.seconds ?? 0f);
                routines.Add(r);
            }
        }

        // One frame of the given length: pending Starts in the order the objects were made, Updates, coroutines, tweens.
        public static void Frame(float seconds)
        {
            Time.timeSinceLevelLoad += seconds;
            foreach (var behaviour in Active().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
                behaviour.AfterStart();
            }
            foreach (var behaviour in Active().Where(b => b.started)) Send(behaviour, "Update");
            foreach (var r in routines.Where(r => r.at <= Time.timeSinceLevelLoad).ToList()) Step(r);
            DG.Tweening.DOTween.Update(seconds);
        }

        public static void Quit()
        {
            foreach (var behaviour in Active()) Send(behaviour, "OnApplicationQuit");
        }

        // For tests: the scene goes, and nothing of it is found any more.
        public static void Unload()
        {
            foreach (var behaviour in Active()) Send(behaviour, "OnDisable");
            foreach (var o in objects)
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            routines.Clear();
            DG.Tweening.DOTween.tweens.Clear();
            Time.timeSinceLevelLoad = 0f;
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one => new Vector3(1f, 1f, 1f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
        /// <summary>
        /// The maximum is never returned here; Unity's float Range includes it.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Mathf
    {
        public static int Max(int a, int b) => Math.Max(a, b);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MathZoo");

        public static string persistentDataPath
        {
            get => Directory.CreateDirectory(dataPath).FullName;
            set => dataPath = value;
        }

        // No browser here: the URL goes to the console.
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only and lost at exit, whereas Unity saves PlayerPrefs between runs.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class SystemInfo
    {
        /// <summary>
        /// A settable field holding the machine name; in Unity this is a read-only property.
        /// </summary>
        public static string deviceUniqueIdentifier = Environment.MachineName;
    }

    public static class Time
    {
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public class AudioSource : Component
    {
        /// <summary>
        /// Not clamped here; Unity keeps AudioSource.volume between 0 and 1.
        /// </summary>
        public float volume = 1f;
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// Only constructs the object; Unity also calls Awake and OnEnable on a new
        /// ScriptableObject.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName, menuName;
        public int order;
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        /// <summary>
        /// Kept as set, with no range: Unity's Slider clamps value between minValue and maxValue, 0
        /// and 1 by default, and raises onValueChanged.
        /// </summary>
        public float value;
    }
}

namespace UnityEngine.Android
{
    // Stand-in for the device: a request is granted, as a user tapping Allow would.
    public static class Permission
    {
        public const string Microphone = "android.permission.RECORD_AUDIO";
        static readonly HashSet<string> granted = new HashSet<string>();
        public static bool HasUserAuthorizedPermission(string permission) => granted.Contains(permission);

        public static void RequestUserPermission(string permission)
        {
            granted.Add(permission);
            Console.WriteLine("Permission granted: " + permission);
        }
    }
}
